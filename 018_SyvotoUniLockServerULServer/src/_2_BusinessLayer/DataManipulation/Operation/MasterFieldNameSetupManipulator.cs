/*
 * Saves and loads the full set of field display names. Save writes the whole list in one
 * data-layer call and logs an operator action inside a single transaction, then after commit tells
 * clients that all field-display objects changed so they reload. Load fetches the collection for
 * one culture. The helpers turn a non-OK data-layer result into a DataManipulationException, which
 * the public methods catch and return, so callers get only a UniLockDBResult.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Transactions;

using Syvoto.SharedLibrary.Diagnostics;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;

using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class MasterFieldNameSetupManipulator : DataManipulatorBase, IMasterFieldNameSetupManipulator
    {
        public MasterFieldNameSetupManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
        }

        #region IMasterFieldNameSetup Members
        /// <summary>
        /// Returns OK or the data layer's result. A failure inside the transaction rolls back the
        /// names and the log entry together and sends no change message.
        /// </summary>
        public UniLockDBResult Save(List<dbFeltVisningsNavn> setup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                  
                    SaveMasterFieldNameSetup(setup);

                    // The log entry names the object type rather than a single OID, matching a
                    // save of the whole setup at once.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.FELTVISES18, UniLockObjectType.FELTVISNING),
                                                                                                                            sessionInfo,
                                                                                                                            saveToLog,
                                                                                                                            showLog);
                    // Only after this commit is the all-objects-changed message sent; a throw
                    // above skips both.
                    scope.Complete();
                }

                // inform others, like UniLockCore: they must refrech setup
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.FELTVISNING, ObjectChangedEvent.Modified);
            }
            catch (DataManipulationException gex)
            {
                result = gex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, gex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic error tagged with the field-display object
                // type.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ERR_GENERIC, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.FELTVISNING));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the display names for the given culture. On failure, setup may still be the empty
        /// default or hold whatever the data layer assigned.
        /// </summary>
        public UniLockDBResult Load(out dbFeltVisningsNavnCollection setup, FieldNameCulture culture)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            // Assigned first so the out value is set even if loading throws.
            setup = new dbFeltVisningsNavnCollection();

            try
            {
                LoadMasterFieldNameSetup(ref setup, culture);
            }

            catch (DataManipulationException gex)
            {
                result = gex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, gex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ERR_GENERIC, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.FELTVISNING));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }
        #endregion

        #region Save helper methods
        /// <summary>
        /// save complete fieldnames setup (6.2.3 dev doc)
        /// </summary>
        private void SaveMasterFieldNameSetup(List<dbFeltVisningsNavn> setup)
        {
            // The full list goes to the data layer in one call; a non-OK result throws below, so
            // the caller's transaction is never completed.
            var result = DataLayer.SaveAllFeltVisningsNavne(setup);

            var persistence1 = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.FELTVISNING),
                                    PersistFactories.MessageInfo.Get("SaveMasterFieldNameSetup"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistence1);
        }
        #endregion

        #region Load helper methods
        /// <summary>
        /// Takes setup by ref so the data layer's out assignment replaces the caller's default
        /// collection directly; a non-OK result throws with that result attached.
        /// </summary>
        private void LoadMasterFieldNameSetup(ref dbFeltVisningsNavnCollection setup, FieldNameCulture culture)
        {
            var result = DataLayer.LoadAllFeltVisningsNavne(out setup, culture);

            var persistence1 = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.FELTVISNING),
                                    PersistFactories.MessageInfo.Get("LoadMasterFieldNameSetup"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistence1);
        }
        #endregion
    }
}
