/*
 * Turns modem setup repository calls (load one, load all, save, and delete by a set of used OIDs)
 * into UniLockDBResult status codes rather than exceptions. Each public method makes one
 * repository call inside a try block. A DataManipulationException passes its own Result through,
 * while any other exception becomes a fatal SQL result built by PersistFactories, and both kinds
 * are traced. The delete method instead maps every exception to a plain Error. The only state is
 * the repository handed to the constructor, which all four methods share.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ModemSetup;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Types = Syvoto.UniLock.Common.Types;
using DataContracts = Syvoto.UniLock.Common.Types.DataContracts;
using Diagnostics = Syvoto.SharedLibrary.Diagnostics;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class ModemSettingManipulator : DataManipulatorBase
                                           ,Common.CommonClassLib.DataManipulation.IModemSettingManipulator
    {
        #region CONSTRUCTORS
        /// <summary>
        /// The factory goes to the base class; only the repository is kept here.
        /// </summary>
        public ModemSettingManipulator(IBusinessLayerFactory bizLayerFactory, IModemSetupRepository modemRepository) : base(bizLayerFactory)
		{
            m_ModemRepository = modemRepository;
		}
		#endregion


        #region PUBLIC METHODS
        public UniLockDBResult Load(out Types.DataContracts.DAO.ModemSetup modemSetting, long oid)
        {
            Types.UniLockDBResult functionResult = UniLockDBResult.OK;
            // The out parameter is set to an empty ModemSetup first, so if the repository throws,
            // the caller gets that empty object rather than null alongside the failure code.
            modemSetting = new DataContracts.DAO.ModemSetup();

            try
            {
                // Replaces the placeholder only when the repository call returns normally.
                modemSetting = m_ModemRepository.Load(oid);
            }
            catch (Exceptions.DataManipulationException optExp)
            {
                // Keeps the result code the exception already carries instead of building a new
                // one, so the lower layer's classification reaches the caller unchanged.
                functionResult = optExp.Result;
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, optExp.ToString()));
            }
            catch (Exception exp)
            {
                // Any exception that is not a DataManipulationException is reported as
                // ERR_SQL_FATAL with Fatal severity, tagged as a Load on a ModemSetting object.
                functionResult = PersistFactories.UniLockDbResult.Get(exp, Types.DataContracts.Enums.UniLockDBResultEnums.ERR_SQL_FATAL, PersistenceInfo.PersistenceAction.Load,
                                                PersistFactories.ObjectInfo.Get(Types.DataContracts.Enums.UniLockObjectType.ModemSetting), 
                                                Types.DataContracts.Enums.FunctionFailSeverity.Fatal);
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }

            return functionResult;
        }
    
        public UniLockDBResult LoadAll(out List<ModemSetup> modemSetupList)
        {            
            Types.UniLockDBResult functionResult = UniLockDBResult.OK;
            // As in Load, the caller receives an empty list rather than null when the repository
            // throws.
            modemSetupList = new List<Types.DataContracts.DAO.ModemSetup>();

            try
            {
                modemSetupList = m_ModemRepository.LoadAll();
            }
            catch (Exceptions.DataManipulationException optExp)
            {
                functionResult = optExp.Result;
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, optExp.ToString()));
            }
            catch (Exception exp)
            {
                // Mapped the same way as in Load, with the same object type and severity.
                functionResult = PersistFactories.UniLockDbResult.Get(exp, Types.DataContracts.Enums.UniLockDBResultEnums.ERR_SQL_FATAL, PersistenceInfo.PersistenceAction.Load,
                                        PersistFactories.ObjectInfo.Get(Types.DataContracts.Enums.UniLockObjectType.ModemSetting),Types.DataContracts.Enums.FunctionFailSeverity.Fatal);
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }

            return functionResult;
        }
                
        public UniLockDBResult Save(ModemSetup setting,Types.DataContracts.DAO.GatewayConnector localityConnection)
        {

            Types.UniLockDBResult functionResult = UniLockDBResult.OK;
            try
            {
                // Passes the setting and the gateway connector straight to the repository without
                // checking either of them here.
                m_ModemRepository.Save(setting, localityConnection);
            }
            catch (Exceptions.DataManipulationException optExp)
            {
                functionResult = optExp.Result;
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, optExp.ToString()));
            }
            catch (System.Exception exp)
            {
                // Uses the same fatal mapping as the load methods, including the Load persistence
                // action.
                functionResult = PersistFactories.UniLockDbResult.Get(exp, Types.DataContracts.Enums.UniLockDBResultEnums.ERR_SQL_FATAL,
                                                PersistenceInfo.PersistenceAction.Load,
                                                PersistFactories.ObjectInfo.Get(Types.DataContracts.Enums.UniLockObjectType.ModemSetting), 
                                                Types.DataContracts.Enums.FunctionFailSeverity.Fatal);
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }

            return functionResult;
        }

        public UniLockDBResult DeleteUnusedModemOids(HashSet<long> usedModemSetupOids)
        {
            Types.UniLockDBResult functionResult = UniLockDBResult.OK;
            try
            {
                // The set of OIDs still in use is handed to the repository unchanged.
                m_ModemRepository.DeleteUnusedModemOids(usedModemSetupOids);
            }
            catch
            {
                functionResult = Types.UniLockDBResult.Error;
            }
            return functionResult;
        }

        #endregion

        #region MEMBERS

        /// <summary>
        /// Set once in the constructor and shared by every method.
        /// </summary>
        private readonly IModemSetupRepository m_ModemRepository;

        #endregion

    }
}
