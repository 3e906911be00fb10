/*
 * Loads and saves the person search-name setup list through an injected repository. Save writes
 * the setup and an operator log entry inside one transaction, then tells all clients that
 * search-name setup objects changed. Load returns the stored list. A repository failure comes back
 * as a rebuilt result rather than an exception, and the catch blocks in both Save and Load trace
 * any exception and turn it into a result.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonSearchNameSetup;
using PersistInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PersonSearchNameSetupManipulator : DataManipulatorBase, IPersonSearchNameSetupManipulator
    {
        #region Data Members

        /// <summary>
        /// Set once by the constructor, which rejects null; Save and Load reach storage only
        /// through this field.
        /// </summary>
        readonly IPersonSearchNameSetupRepository m_Repository;

        #endregion
        #region Constructors

        public PersonSearchNameSetupManipulator(IBusinessLayerFactory bizLayerFactory, IPersonSearchNameSetupRepository repository)
            : base(bizLayerFactory)
        {
            if (repository == null)
                throw new ArgumentNullException(nameof(repository));
            m_Repository = repository;
        }
        #endregion

        #region Overrided methods

        public UniLockDBResult Save(List<DomPersonMasterFieldSetup> searchNameSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // Every path that reaches the final return has set this from SaveSearchNameSetup
            // inside the using block.
            UniLockDBResult result;
            try
            {
                //Create transaction scoper for atomic Update.
                using (TransactionScope transactionScope = TransactionScopeFactory.Get())
                {
                    //Update search name setup
                    if (!(result = SaveSearchNameSetup(searchNameSetups)).IsOk)
                        return result;

                    //Save log
                    dbOperatorAction log = new dbOperatorAction(PollingLogNumber.LOG_IDEN_A_DFLT_IS_CHANGE_STRING, UniLockObjectType.SEARCH_NAME_SETUP);
                    // The log entry is saved in the same transaction scope, so it and the setup
                    // change commit together or not at all.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(log, sessionInfo, saveToLog, showLog);

                    // Complete marks the transaction to commit when the scope is disposed. The
                    // early return above skips it, so disposal rolls the setup write back and no
                    // client message is sent.
                    transactionScope.Complete();
                }

                //Message of Succes Update to clients
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.SEARCH_NAME_SETUP,
                                                                    ObjectChangedEvent.OBJECT_MODIFIED);
            }
            catch (DataManipulationException dataManException)
            {
                // An exception thrown inside the scope leaves it without Complete, so nothing
                // written there is committed and clients are not notified.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataManException.ToString()));

                return dataManException.Result;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception.ToString()));

                // Any other exception becomes a GeneralError SAVE result for the search-name setup
                // type.
                return PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError,
                                               PersistInfo.PersistenceAction.SAVE,
                                               ObjectInfo.Get(UniLockObjectType.SEARCH_NAME_SETUP),
                                               FunctionFailSeverity.ERROR);
            }

            // Reached only after the commit and the change notification, so this holds the
            // successful repository result.
            return result;
        }

        public UniLockDBResult Load(out List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            // The out parameter must be set on the catch paths too, so it is set here first.
            // LoadSearchNameSetup then passes it by reference to the repository, which can replace
            // it.
            searchNameSetups = new List<DomPersonMasterFieldSetup>();
            try
            {
                return LoadSearchNameSetup(out searchNameSetups);
            }
            catch (DataManipulationException dataManException)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataManException.ToString()));

                return dataManException.Result;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception.ToString()));

                return PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError,
                                              PersistInfo.PersistenceAction.LOAD,
                                              ObjectInfo.Get(UniLockObjectType.SEARCH_NAME_SETUP),
                                              FunctionFailSeverity.ERROR);
            }
        }


        #endregion

        #region Private methods
        /// <summary>
        /// Does not throw on failure. A non-OK repository result is rebuilt with the SAVE action
        /// and the search-name setup object info, keeping only its Result code.
        /// </summary>
        private UniLockDBResult SaveSearchNameSetup(List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            UniLockDBResult result = m_Repository.Save(searchNameSetups);

            if (!result.IsOk)
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistInfo.PersistenceAction.SAVE,
                    ObjectInfo.Get(UniLockObjectType.SEARCH_NAME_SETUP), FunctionFailSeverity.ERROR);
            return result;
        }

        private UniLockDBResult LoadSearchNameSetup(out List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            UniLockDBResult result = m_Repository.Load(out searchNameSetups);

            // Any result that is not IsOk is rebuilt with the LOAD action, while the list the
            // repository wrote still returns through the out parameter.
            if (!result.IsOk)
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistInfo.PersistenceAction.LOAD,
                    ObjectInfo.Get(UniLockObjectType.SEARCH_NAME_SETUP), FunctionFailSeverity.ERROR);

            return result;
        }



        #endregion

    }
}
