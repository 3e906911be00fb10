/*
 * Saves and loads the search name setup, a set of dbNavnefeltUdfyldning records numbered by field.
 * Save writes each record on its own, with OID validation, inside a transaction scope and logs an
 * operator action in the same scope. After the scope closes, Save sends an all-objects-changed
 * message for SearchNameSetup. Load uses the stored records only when exactly four come back;
 * otherwise it returns four default records built in memory. Exceptions become results: a
 * DataManipulationException gives its own result, anything else a DBAlfRoutinesFileError result,
 * and each is traced.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class SearchNameSetupManipulator : DataManipulatorBase, ISearchNameSetupManipulator
    {
        #region Public Members

        public UniLockDBResult Save(List<dbNavnefeltUdfyldning> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var ts = TransactionScopeFactory.Get())
                {
                    // Save to the repository
                    SaveSearchNameSetup(searchNameSetup);

                    var log = new dbOperatorAction(PollingLogNumber.UserChangedSearchNameSetup, UniLockObjectType.SearchNameSetup);
                    // The log entry is written before Complete, so a logging failure also leaves
                    // the scope uncompleted.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(log, sessionInfo, saveToLog, showLog);

                    // Complete transaction
                    ts.Complete();
                }

                // Sent only when the save and the log both succeeded and the scope has closed.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.SearchNameSetup, ObjectChangedEvent.Changed);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.SearchNameSetup));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out List<dbNavnefeltUdfyldning> searchNameSetup)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Starts as an empty list, so the out value is set even when loading throws before it
            // is assigned.
            searchNameSetup = new List<dbNavnefeltUdfyldning>();

            try
            {
                LoadSearchNameSetup(out searchNameSetup);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.SearchNameSetup));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        #endregion Public Members

        #region Private Methodes

        private void SaveSearchNameSetup(List<dbNavnefeltUdfyldning> searchNameSetup)
        {
            // No delete runs first. If one record throws, the loop stops and Complete is skipped
            // for the records saved before it as well.
            foreach (dbNavnefeltUdfyldning searchName in searchNameSetup)
            {
                // Each record's own OID is passed along so the data layer can validate it.
                DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(searchName, UniLockObjectType.SearchNameSetup, searchName.OID);
            }
        }

        private void LoadSearchNameSetup(out List<dbNavnefeltUdfyldning> searchNameSetup)
        {
            // The returned status is not read here; only the number of records decides whether the
            // stored data is used.
            DataLayerWrapped.LoadBaseTypeDomObjects(out searchNameSetup, UniLockObjectType.SearchNameSetup);

            // Exactly four records are needed. For example, null, three stored records or five
            // stored records are all replaced by the defaults.
            if ((searchNameSetup == null) || (searchNameSetup.Count != 4))
            {
                // The defaults are returned to the caller but not saved here.
                DefaultSearchNameSetup(out searchNameSetup);
            }
        }

        /// <summary>
        /// Builds entries for field numbers 0 to 3, each with StamdataFeltNr set to -1.
        /// </summary>
        private void DefaultSearchNameSetup(out List<dbNavnefeltUdfyldning> searchNameSetup)
        {
            searchNameSetup = new List<dbNavnefeltUdfyldning>()
            {
                new dbNavnefeltUdfyldning() { FeltNr = 0, StamdataFeltNr = -1},
                new dbNavnefeltUdfyldning() { FeltNr = 1, StamdataFeltNr = -1},
                new dbNavnefeltUdfyldning() { FeltNr = 2, StamdataFeltNr = -1},
                new dbNavnefeltUdfyldning() { FeltNr = 3, StamdataFeltNr = -1},
             };
        }

        #endregion Private Methodes

        #region Constructor

        public SearchNameSetupManipulator(IBusinessLayerFactory bizLayerFactory) :
            base(bizLayerFactory)
        {

        }

        #endregion Constructor
    }
}
