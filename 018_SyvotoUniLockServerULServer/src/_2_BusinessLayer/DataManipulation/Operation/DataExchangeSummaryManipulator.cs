/*
 * Keeps one summary record per data exchange, holding the next and last execution times, the last
 * resource change time and the last summary text. Save gets a working record from LoadCreate,
 * which removes rows already stored for that exchange, copies in only the values that were
 * supplied, writes the record inside a transaction scope and then tells clients that summaries
 * changed. Load reads the record by the exchange OID and returns EmptyResultSet when the loaded
 * object carries another OID. Both methods trace failures and turn them into a UniLockDBResult
 * instead of throwing.
 */
using System;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class DataExchangeSummaryManipulator : DataManipulatorBase, IDataExchangeSummaryManipulator {

        /// <summary>
        /// Column name used both to load a summary and to build the delete condition in LoadCreate.
        /// </summary>
        private const string OID_FIELD = "DataExchange_OID";

        public DataExchangeSummaryManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
        }

        public UniLockDBResult Save(long dataExchangeOid, DateTime? nextExecutionTime = null, DateTime? lastExecutionTime = null, string lastSummary = null, DateTime? lastRessourceChangedTime=null)
        {
            UniLockDBResult myResult = UniLockDBResult.OK;
            try
            {
                using (var scope = TransactionScopeFactory.Get())
                {
                    // Called inside the scope, before Complete, so the delete it may issue and the
                    // save below are part of the same scope.
                    dbDataExchangeSummary dataExchangeSummary = LoadCreate(dataExchangeOid);

                    // modify as required
                    if (nextExecutionTime.HasValue)
                    {
                        // A parameter left null keeps the loaded value, so a caller can update
                        // just one field and keep the rest.
                        dataExchangeSummary.NextExecutionTime = nextExecutionTime.Value;
                    }
                    if (lastExecutionTime.HasValue)
                    {
                        dataExchangeSummary.LastExecutionTime = lastExecutionTime.Value;
                    }

                    if (lastRessourceChangedTime.HasValue)
                    {
                        dataExchangeSummary.LastRessourceChangedTime = lastRessourceChangedTime.Value;
                    }

                    // An empty string is treated like null, so the stored summary text cannot be
                    // cleared through Save.
                    if (!String.IsNullOrEmpty(lastSummary)) { 
                        dataExchangeSummary.LastSummary = lastSummary;
                    }
                    // AddOrUpdate
                    DataLayerWrapped.SaveBaseTypeObject(dataExchangeSummary, false);

                    // Without Complete the scope rolls back when it is disposed.
                    scope.Complete();
                }

                // Reached only when the scope finished without an exception, so clients are not
                // notified about a save that failed.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.DataExchangeSummary, ObjectChangedEvent.CHEVT_UPDATED);
            }
            catch (DataManipulationException ex)
            {
                myResult = ex.Result;
                SyvotoTrace.Tracer.TraceError("DataExchangeSummaryManipulator::SaveLastExecution  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                // Any other exception becomes a QueryFailed result at Error severity.
                myResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.QueryFailed, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchangeSummary), FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("DataExchangeSummaryManipulator::SaveLastExecution  Exception  {0}", ex.ToString());
            }
            return myResult;
        }

        public UniLockDBResult Load(out dbDataExchangeSummary summary, long dataExchangeOid)
        {
            UniLockDBResult myResult = UniLockDBResult.OK;
            // Preset so the caller still gets a usable object if the load throws before assigning
            // summary.
            summary = new dbDataExchangeSummary();
            try
            {
                DataLayerWrapped.LoadBaseTypeObject(out summary, OID_FIELD, dataExchangeOid);
                // A loaded OID that differs from the requested one means no row was found, e.g.
                // asking for 42 and getting back an object whose DataExchangeOid is not 42.
                if (summary.DataExchangeOid != dataExchangeOid)
                {
                    myResult = UniLockDBResult.EmptyResultSet;
                }
            }
            catch (DataManipulationException ex)
            {
                myResult = ex.Result;
                SyvotoTrace.Tracer.TraceError("DataExchangeSummaryManipulator::Load  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                myResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.QueryFailed, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchangeSummary), FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("DataExchangeSummaryManipulator::Load  Exception  {0}", ex.ToString());
            }
            return myResult;
        }

        /// <summary>
        /// Returns a dbDataExchangeSummary object to use for calling Save. If object has not been persisted
        /// before then create one. If it has just delete the existing ones. This ensures that there is only one
        /// dbDataExchangeSummary per DataExchangeOid
        /// </summary>
        private dbDataExchangeSummary LoadCreate(long dataExchangeOid)
        {
            dbDataExchangeSummary myResult;

            DataLayerWrapped.LoadBaseTypeObject(out myResult, OID_FIELD, dataExchangeOid);

            // With no stored row, stamping the OID lets the save create one. Otherwise the
            // existing rows are deleted, and the loaded values become the base for the merge in
            // Save.
            if (myResult.DataExchangeOid != dataExchangeOid)
                myResult.DataExchangeOid = dataExchangeOid;
            else
            {
                ISqlCondition condition = SqlCompareCondition.Equals(OID_FIELD, dataExchangeOid);
                DataLayerWrapped.DeleteBaseTypeObjects(DatabaseType.UTDatabase, UniLockObjectType.DataExchangeSummary, condition.ToString());
            }
            return myResult;
        }
    }
}
