/*
 * Manages the log database cleanup setting and runs the cleanup itself. Save stores the setting
 * and an operator-action log entry in one transaction scope, then broadcasts a change message,
 * while Load returns the stored setup and last-executed elements or defaults. GetLogDbInfo reports
 * database figures but skips measuring while the timed cleanup task runs. CleanupExecute deletes
 * entries older than a month-based cut-off in batches of up to 1000 and re-reads
 * DataLayer.LogDbCleanupExecuting on each pass to decide whether to continue. Failures are traced
 * and turned into UniLockDBResult values instead of being thrown to callers.
 */
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Reads and writes the cleanup settings as general elements and performs the batched deletion
    /// against the log database context.
    /// </summary>
    public class LogDBCleanupManipulator : DataManipulatorBase, ILogDBCleanupManipulator
    {
        public LogDBCleanupManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
        }

        /// <summary>
        /// Returns OK on success, the exception's own result for a DataManipulationException, or a
        /// built Error result for anything else.
        /// </summary>
        public UniLockDBResult Save(DomGeneralElement setup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;
            try
            {
                // The setting and the operator-action entry share one scope; if either throws,
                // Complete is skipped and both are rolled back.
                using (var scope = TransactionScopeFactory.Get())
                {
                    SaveLogDbCleanupSetup(setup);

                    // save operator action in log
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.LogDB_Settings_Changed, UniLockObjectType.LogDBCleanupSetup), sessionInfo, saveToLog, showLog);

                    scope.Complete();
                }

                // Sent only after the scope is disposed, so clients are told of a change that has
                // already committed.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.LogDBCleanupSetup, ObjectChangedEvent.Saved);
            }
            catch (DataManipulationException exception)
            {
                // Carries the result built in SaveLogDbCleanupSetup when the general-element save
                // was not OK.
                result = exception.Result;
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::Save  DataManipulationException  {0}", exception);
            }
            catch (Exception exception)
            {
                result = PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.Error, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.LogDBCleanupSetup), FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::Save  Exception  {0}", exception);
            }

            return result;
        }

        public UniLockDBResult Load(out DomGeneralElement setup, out DomGeneralElement executed)
        {
            var result = UniLockDBResult.OK;

            // Defaults used when nothing is stored: twelve months for the setup, and an executed
            // element with no value set.
            setup = new DomGeneralElement { ElementType = GeneralElementType.LogDbAutoCleanMonths, NumberValue = 12 };
            executed = new DomGeneralElement { ElementType = GeneralElementType.LogDbCleanupExecuted };
            try
            {
                // LoadGeneralElement replaces a default only when its load succeeds, so a failed
                // load still yields the default.
                LoadGeneralElement(ref setup, GeneralElementType.LogDbAutoCleanMonths);
                LoadGeneralElement(ref executed, GeneralElementType.LogDbCleanupExecuted);
            }
            catch (DataManipulationException exception)
            {
                result = exception.Result;
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::Load  DataManipulationException  {0}", exception);
            }
            catch (Exception exception)
            {
                result = PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.Error, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.LogDBCleanupSetup), FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::Load  Exception  {0}", exception);
            }

            return result;
        }

        public UniLockDBResult GetLogDbInfo(out string productName, out double databaseSizeLimit, out double databaseSize, out long logCount, out DateTime oldestLog)
        {
            // Stays None when the engine is unavailable, letting callers tell that no size or
            // count figures were gathered.
            var result = UniLockDBResult.None;
            productName = string.Empty;
            databaseSizeLimit = 0;
            databaseSize = 0;
            logCount = 0;
            oldestLog = DateTime.MinValue;

            try
            {
                // Product name and size limit are read before the engine check, so they are filled
                // even when the other figures are not.
                UTDatabase.Instance.GetProductName(out productName);
                UTDatabase.Instance.GetDatabaseSizeLimit(out databaseSizeLimit);

                if (IsEngineAvailable)
                {
                    // Measuring while the cleanup task deletes rows is skipped; databaseSize -1
                    // marks the size as unavailable and logCount stays 0.
                    if (TimedTaskHandler.IsExecuting(TimedTaskToken.CleanupLog))
                    {
                        result = UniLockDBResult.None;

                        databaseSize = -1;
                    }
                    else
                    {
                        UTDatabase.Instance.GetDatabaseSize(DatabaseType.UniLock, out databaseSize);
                        UTDatabase.Instance.GetRowCount(DatabaseType.UniLock, UniLockObjectType.LogEntry, out logCount);
                        // With no entries there is no oldest date to read, so oldestLog stays
                        // DateTime.MinValue.
                        if (logCount > 0)
                        {
                            DataLayer.OldestLogEntry(out oldestLog);
                        }

                        result = UniLockDBResult.OK;
                    }
                }
            }
            catch (Exception exception)
            {
                result = PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.Error, PersistenceAction.Load, PersistFactories.MessageInfo.Get(UnilockResources.LOG_DB_INFO), FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::GetLogDbInfo  Exception  {0}", exception);
            }

            return result;
        }

        public UniLockDBResult GetCleanupAffected(uint cachedPeriod, out int logsAffected)
        {
            var result = UniLockDBResult.OK;
            logsAffected = 0;
            try
            {
                // The cut-off is midnight today moved back cachedPeriod months; with 12, only
                // entries from before this calendar day one year ago count.
                var cutOffDate = DateTime.Today.AddMonths(-(int)cachedPeriod);

                var logs = new LogEntryLoaderCleanupAffectedCount(BizLayerFactory.GetDatabaseFactory());

                // Only counts; nothing is deleted here, which lets a caller preview the effect
                // before running CleanupExecute.
                logsAffected = logs.LoadLogCountBeforeDate(cutOffDate);
            }
            catch (Exception exception)
            {
                result = UniLockDBResult.Error;
                result.Exception = exception;

                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::GetCleanupAffected  Exception  {0}", exception);
            }

            return result;
        }

        /// <summary>
        /// logsAffected is reset and then accumulates the rows deleted across all batches.
        /// </summary>
        public UniLockDBResult CleanupExecute(uint cachedPeriod, ref int logsAffected)
        {
            var result = UniLockDBResult.None;
            try
            {
                logsAffected = 0;
                // Raising this flag keeps the do-while loop running; each batch, the end of the
                // data, or the tenth failure decides when it is cleared.
                DataLayer.LogDbCleanupExecuting = true;

                //  find log entries to cleanup
                var cutOffDate = DateTime.Today.AddMonths(-(int)cachedPeriod);
                // Counts failed batches over the whole run and is never reset, so ten failures in
                // total end the cleanup, not ten in a row.
                var count = 0;
                var stopwatch = new Stopwatch();
                do
                {
                    try
                    {
                        // If the flag was cleared, this pass does nothing and the loop condition
                        // ends the run.
                        if (DataLayer.LogDbCleanupExecuting)
                        {
                            stopwatch.Restart();
                            var batchAffected = 0;

                            // Each batch gets its own context and transaction, keeping each commit
                            // and its locks limited to at most 1000 rows.
                            using (var logDbContext = BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
                            using (var scope = logDbContext.Database.BeginTransaction())
                            {
                                // Picks up to 1000 IDs of entries older than the cut-off, leaving
                                // out entries whose LogNumber is -1.
                                var logIds = logDbContext.LogEntries.Where(l => (l.PCDateTime < cutOffDate) && (l.LogNumber != -1)).Take(1000).Select(l => l.ID).ToList();
                                if (logIds.Any())
                                {
                                    // The Z.EntityFramework.Plus Delete runs as a set-based
                                    // statement in the database without loading the entities, and
                                    // returns the row count.
                                    batchAffected = logDbContext.LogEntries.Where(l => logIds.Contains(l.ID)).Delete();
                                    // The same IDs are passed to the data layer's old-table
                                    // deletion; its result decides whether this batch commits.
                                    result = DataLayer.LogDbCleanupDeleteLogEntriesOld(logIds);
                                }

                                // With no IDs, result keeps its previous value, so an empty first
                                // batch still commits and the method returns None.
                                if (result != UniLockDBResultEnums.Error)
                                {
                                    scope.Commit();
                                }
                                else
                                {
                                    // On Error the transaction is disposed without Commit and
                                    // rolls back, so nothing from this batch is counted, and the
                                    // zero then ends the loop.
                                    batchAffected = 0;
                                }
                            }

                            SyvotoTrace.Tracer.TraceVerbose("LogDBCleanupManipulator::CleanupExecute  while  Elapsed  {0}", stopwatch.Elapsed);

                            //  if we have all logs deleted exit loop
                            if (batchAffected < 1000)
                            {
                                // Fewer than 1000 rows means the backlog is exhausted; for 2500
                                // eligible entries the batches delete 1000, 1000 and 500, then
                                // stop with logsAffected 2500.
                                DataLayer.LogDbCleanupExecuting = false;
                            }
                            //  if not, give the DB a break
                            else
                            {
                                // Pauses 200 ms between full batches before the next query.
                                Thread.Sleep(200);
                            }

                            logsAffected += batchAffected;
                        }
                    }
                    catch (Exception exception)
                    {
                        //  retry up to 10 times
                        if (++count < 10)
                        {
                            // The flag is still set, so the loop retries; the failed batch's
                            // transaction was not committed.
                            SyvotoTrace.Tracer.TraceWarning("LogDBCleanupManipulator::CleanupExecute  while  Exception  {0}  Count  {1}", exception, count);
                        }
                        else
                        {
                            // On the tenth failure the result becomes Error with the exception
                            // attached and the flag is cleared to leave the loop.
                            SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::CleanupExecute  while  Exception  {0}", exception);
                            result = UniLockDBResult.Error;
                            result.Exception = exception;
                            DataLayer.LogDbCleanupExecuting = false;
                        }
                    }
                } while (DataLayer.LogDbCleanupExecuting);
            }
            catch (Exception exception)
            {
                // Only traces; the method returns whatever result the loop had reached.
                SyvotoTrace.Tracer.TraceError("LogDBCleanupManipulator::CleanupExecute  Exception  {0}", exception);
            }

            return result;
        }

        #region Helpers

        /// <summary>
        /// Throws a DataManipulationException when the general-element save is not OK, which Save
        /// catches after the scope has rolled back.
        /// </summary>
        private void SaveLogDbCleanupSetup(DomGeneralElement setup)
        {
            var generalManipulator = DataManipulation.GeneralElement;
            var result = generalManipulator.Save(setup);

            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.LogDBCleanupSetup), PersistFactories.MessageInfo.Get("SaveLogDbCleanupSetup"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Leaves the caller's element untouched unless the load reports OK.
        /// </summary>
        private void LoadGeneralElement(ref DomGeneralElement generalElement, GeneralElementType elementType)
        {
            if (DataManipulation.GeneralElement.Load(out var domGeneralElement, elementType).IsOk)
            {
                generalElement = domGeneralElement;
            }
        }

        #endregion

        /// <summary>
        /// Resolved through the factory on every access rather than cached.
        /// </summary>
        private ITimedTaskHandler TimedTaskHandler => BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler();

    }
}
