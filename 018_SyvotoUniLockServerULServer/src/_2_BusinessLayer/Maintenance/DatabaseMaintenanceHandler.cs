/*
 * Runs the pending update steps of the data database and then of the log database, one step at a
 * time. Each success is recorded in the DatabaseMaintenance table, when that table exists, and in
 * the MachineInfo row, so a later run resumes after the last good step. Every run writes a
 * maintenance log file through the log file write handler and sends progress messages to the
 * clients. A separate background thread converts old log rows in batches of
 * LOG_CONVERSION_BATCH_SIZE, pausing between batches until m_StopLogConversion is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Transactions;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.ConvertLogDatabase;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    /// <summary>
    /// Brings the data and log databases up to the newest revision by running their pending update
    /// steps in revision order, and converts the log entries kept in the old log format in the
    /// background.
    /// </summary>
    public class DatabaseMaintenanceHandler : DatabaseMaintenanceBase, IDatabaseMaintenanceHandler
    {
        private const int LOG_CONVERSION_BATCH_SIZE = 100;
        /// <summary>
        /// The wait comes before every batch, the first included; it is also the longest a stop
        /// request can go unnoticed between batches.
        /// </summary>
        private static readonly TimeSpan LogConversionPause = TimeSpan.FromSeconds(1);

        private readonly object m_ExecuteLock = new object();
        /// <summary>
        /// Set by StopLogConversion; the conversion loop waits on it, so a stop ends the pause at
        /// once.
        /// </summary>
        private readonly ManualResetEvent m_StopLogConversion = new ManualResetEvent(false);
        private Thread m_LogConversionThread;

        public DatabaseMaintenanceHandler(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        public event Action<bool> Done;

        public bool IsExecuting { get; private set; }

        public bool Execute(bool startedByOperator)
        {
            // The lock covers only the check and set of IsExecuting, so a second caller gets false
            // immediately instead of waiting for the running maintenance.
            lock (m_ExecuteLock)
            {
                if (IsExecuting)
                {
                    return false;
                }

                IsExecuting = true;
            }

            bool result;
            try
            {
                result = ExecuteMaintenance(startedByOperator);
            }
            catch (Exception ex)
            {
                // A database that cannot be reached fails the run like a failed step.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Database maintenance failed: {ex}");
                result = false;
            }
            finally
            {
                IsExecuting = false;
            }

            // Raised after IsExecuting is cleared, so a handler may start another run; a run that
            // ended in an exception also raises it, with false.
            Done?.Invoke(result);
            return result;
        }

        public bool IsDatabaseRevisionOld()
        {
            var factory = new DatabaseMaintenanceFactory(BizLayerFactory);
            // Builds the full plan for each database, database reads included, on every call; Any
            // stops at the first database that has a pending step.
            return MaintainedDatabases.Any(databaseType => factory.Get(databaseType).PendingUpdates.Any());
        }

        public void StartLogConversion()
        {
            // Only one conversion thread runs at a time; a call while it is alive does nothing.
            if (m_LogConversionThread != null && m_LogConversionThread.IsAlive)
            {
                return;
            }

            // Cleared before the start, because a stop left set by an earlier StopLogConversion
            // would end the new loop on its first wait.
            m_StopLogConversion.Reset();
            // A background thread, so it does not keep the process alive on shutdown.
            m_LogConversionThread = new Thread(ConvertLogEntries) { Name = "LogConversion", IsBackground = true };
            m_LogConversionThread.Start();
        }

        public void StopLogConversion()
        {
            m_StopLogConversion.Set();
            // Blocks until the current batch finishes; a thread that was never started (null) is
            // skipped.
            m_LogConversionThread?.Join();
            m_LogConversionThread = null;
        }

        /// <summary>
        /// Order matters: the data database is maintained first, and a failure there leaves the log
        /// database untouched for this run.
        /// </summary>
        private static IEnumerable<DatabaseType> MaintainedDatabases => new[] { DatabaseType.Data, DatabaseType.Log };

        private bool ExecuteMaintenance(bool startedByOperator)
        {
            var logFileHandler = BizLayerFactory.GetLogFileWriteHandler();
            var logFileSetup = new LogFileSetupMaintenance();
            logFileHandler.StartNew(out LogFileToken token, logFileSetup);
            logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceStart(DateTime.Now, startedByOperator));

            bool result = true;
            var factory = new DatabaseMaintenanceFactory(BizLayerFactory);
            // Numbers the per-step log entries (no change, ok, error) across both databases; the
            // start and end entries carry no number.
            int index = 0;

            try
            {
                foreach (DatabaseType databaseType in MaintainedDatabases)
                {
                    DatabaseMaintenance maintenance = factory.Get(databaseType);
                    List<IDatabaseUpdate> pendingUpdates = maintenance.PendingUpdates.ToList();

                    if (!pendingUpdates.Any())
                    {
                        logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceNoChangedRequired(++index, DateTime.Now, maintenance.Name));
                        continue;
                    }

                    logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceDatabaseStart(
                        DateTime.Now, maintenance.Name, 1, ConfigUtils.GetProgramBuildNumber(), ConfigUtils.GetProgramRevision(), maintenance.CurrentRevision));

                    // Tracks the last step that succeeded, starting from the stored revision;
                    // MachineInfo is set to this value at the end.
                    DateTime revision = maintenance.CurrentRevision;
                    foreach (IDatabaseUpdate update in pendingUpdates)
                    {
                        BizLayerFactory.GetServerToClientMessageHandler().SendDatabaseMiaintenanceProgress(
                            new DatabaseMaintenanceProgress($"{maintenance.Name} {update.Revision:yyyy-MM-dd}"));

                        try
                        {
                            ExecuteUpdate(update);
                            revision = update.Revision;
                            // Saved right after each step: if step 2019-07-29 fails after
                            // 2019-01-01 succeeded, MachineInfo holds 2019-01-01 and the next run
                            // offers 2019-07-29 again.
                            SaveExecutedUpdate(databaseType, update.Revision);
                            logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceOk(++index, DateTime.Now, maintenance.Name, update.Revision));
                        }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Update {update.GetType().Name} of {maintenance.Name} failed: {ex}");
                            logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceError(++index, DateTime.Now, maintenance.Name, ex.GetType().Name, ex.Message));
                            logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceDatabaseEndError(DateTime.Now, maintenance.Name, 1, ex.GetType().Name));
                            result = false;
                            // Skips the remaining steps of this database; the check below then
                            // skips the remaining databases.
                            break;
                        }
                    }

                    if (!result)
                    {
                        break;
                    }

                    // Writes the final revision again once every step of this database has
                    // succeeded; this line is not reached for a database without pending steps or
                    // after a failure.
                    SaveMachineInfo(databaseType, revision);
                    logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceDatabaseEnd(
                        DateTime.Now, maintenance.Name, 1, ConfigUtils.GetProgramBuildNumber(), ConfigUtils.GetProgramRevision(), revision));
                }
            }
            finally
            {
                // Also runs when building a plan throws, so the log file is always ended and
                // finished before the exception reaches Execute.
                logFileHandler.Write(logFileSetup, token, LogFileItemData.MaintenanceEnd(DateTime.Now));
                logFileHandler.Finish(logFileSetup, token);
            }

            SyvotoTrace.Tracer.TraceInformation($"DatabaseMaintenanceHandler::ExecuteMaintenance  result={result}  duration={DurationMeasurement.Elapsed}");
            return result;
        }

        private static void ExecuteUpdate(IDatabaseUpdate update)
        {
            if (update.UseTransactionScope)
            {
                // Complete is reached only when Execute returns normally; disposing the scope
                // without it rolls the step back, so a failed step inside a scope keeps none of
                // its changes. A step without a scope runs directly and keeps whatever it did
                // before it failed.
                using (TransactionScope scope = TransactionScopeFactory.Instance.Get(IsolationLevel.ReadCommitted, update.TransactionTimeout))
                {
                    update.Execute();
                    scope.Complete();
                }
            }
            else
            {
                update.Execute();
            }
        }

        /// <summary>
        /// Records the step in the DatabaseMaintenance table, which the 2019-07-29 steps create;
        /// before that the stored revision alone tells which steps have run.
        /// </summary>
        private void SaveExecutedUpdate(DatabaseType databaseType, DateTime revision)
        {
            var schemaManipulator = BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetMaintenanceFactory().GetSchemaManipulator();
            // Checked for every step, since an earlier step in the same run may be the one that
            // creates the table.
            if (schemaManipulator.ExistingTable(databaseType, "DatabaseMaintenance"))
            {
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().MaintenanceManipulator.SaveExecutedUpdate(
                    databaseType,
                    new DatabaseMaintenanceScriptInfo
                    {
                        ScriptDate = revision,
                        ExecutionDate = DateTime.Now,
                        ProgramBuildNumber = ConfigUtils.GetProgramBuildNumber(),
                        ProgramRevisionDate = ConfigUtils.GetProgramRevision()
                    });
            }

            SaveMachineInfo(databaseType, revision);
        }

        private void SaveMachineInfo(DatabaseType databaseType, DateTime revision)
        {
            // Stores the revision together with the running program's revision, version and build
            // number, under the same object type and table that LoadDatabaseRevision reads.
            IRawBaseTypeObject machineInfo = new RawBaseTypeObject(
                DatabaseMaintenanceFactory.OBJECT_TYPE_MACHINE_INFO,
                new Dictionary<string, object>
                {
                    { Strings.LogDb.MachineInfo.DatabaseRevision, revision },
                    { Strings.LogDb.MachineInfo.ProgramRevision, ConfigUtils.GetProgramRevision() },
                    { Strings.LogDb.MachineInfo.ProgramVersion, ConfigUtils.GetProgramVersionForDatabase() },
                    { Strings.LogDb.MachineInfo.ProgramBuildNumber, ConfigUtils.GetProgramBuildNumber() }
                });

            RawDataLayerWrapped.SaveBaseTypeObject(ref machineInfo, databaseType, DatabaseMaintenanceFactory.TABLE_MACHINE_INFO, string.Empty);
        }

        /// <summary>
        /// Converts the rows of LogEntriesOld, newest first, into the placeholder rows the
        /// 2018-04-16 log step made for them, until all are converted or the conversion is stopped.
        /// </summary>
        private void ConvertLogEntries()
        {
            try
            {
                var schemaManipulator = BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetMaintenanceFactory().GetSchemaManipulator();
                // Without the cross-reference table there is nothing to convert, and the thread
                // ends quietly.
                if (!schemaManipulator.ExistingTable(DatabaseType.Log, Strings.LogDb.NewAndOldLogEntryXRef.TableName))
                {
                    return;
                }

                var logEntryManipulator = BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().LogEntry;

                // WaitOne returns true once the stop event is set, which ends the loop; otherwise
                // it times out after the pause and the next batch runs.
                while (!m_StopLogConversion.WaitOne(LogConversionPause))
                {
                    // A failed load or an empty batch ends the conversion; an empty batch means no
                    // unconverted rows are left.
                    if (!logEntryManipulator.LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefs, LOG_CONVERSION_BATCH_SIZE).IsOk || !xRefs.Any())
                    {
                        return;
                    }

                    var convertedLogs = new List<ILogEntry>();
                    foreach (NewAndOldXRef xRef in xRefs)
                    {
                        IRawBaseTypeObject oldRow;
                        // Looks up the old row by its ID, which is the old oid held by the
                        // cross-reference.
                        string whereClause = SqlCompareCondition.Equals(Strings.LogDb.LogEntry.ID, xRef.LogEntryOidOld).ToString();
                        // An old row that cannot be loaded is left out of the save, but its
                        // cross-reference is still among those passed to
                        // SetxRefLogEntryAsConverted below.
                        if (RawDataLayer.LoadBaseTypeObject(out oldRow, (uint)UniLockObjectType.Log, DatabaseType.Log, Strings.LogDb.TableNameOld, whereClause).IsOk && oldRow != null)
                        {
                            ILogEntry logEntry = ConvertLogEntry.ConvertLog(ReadOldLogEntry(oldRow));
                            // Takes the oid of the placeholder row, so the save fills that row
                            // rather than adding a new one.
                            logEntry.Oid = xRef.LogEntryOidNew;
                            convertedLogs.Add(logEntry);
                        }
                    }

                    // Saved before marking: if the save fails, the batch stays unmarked and the
                    // conversion ends, so a later StartLogConversion picks the batch up again.
                    if (!logEntryManipulator.Save(convertedLogs, LOG_CONVERSION_BATCH_SIZE).IsOk ||
                        !logEntryManipulator.SetxRefLogEntryAsConverted(xRefs).IsOk)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Log conversion stopped: {ex}");
            }
        }

        /// <summary>
        /// Reads a row of the old LogEntries table; the columns are named as the old format's
        /// fields, with PC_Tid and KPunkt_Tid for the two times.
        /// </summary>
        internal static LogEntryOldFormat ReadOldLogEntry(IDictionary<string, object> row)
        {
            T Get<T>(string column)
            {
                // Missing, null and DBNull values give default(T): null for nullable types and
                // strings, 0 for LogNumber and DateTime.MinValue for PcDateTime.
                return row.TryGetValue(column, out object value) && value != null && !(value is DBNull)
                    ? (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T))
                    : default(T);
            }

            return new LogEntryOldFormat
            {
                LogNumber = Get<ushort>(Strings.LogDb.LogEntry.LogNumber),
                PcDateTime = Get<DateTime>(Strings.LogDb.LogEntry.PCTid),
                KPunktDateTime = Get<DateTime?>("KPunkt_Tid"),
                Flags = Get<uint?>("Flags"),
                Uint1 = Get<uint?>("Uint1"),
                Uint2 = Get<uint?>("Uint2"),
                Uint3 = Get<uint?>("Uint3"),
                Uint4 = Get<uint?>("Uint4"),
                Uint5 = Get<uint?>("Uint5"),
                Uint6 = Get<uint?>("Uint6"),
                String1 = Get<string>("String1"),
                String2 = Get<string>("String2"),
                String3 = Get<string>("String3"),
                String4 = Get<string>(Strings.LogDb.LogEntry.String4),
                SecurityLevel = Get<byte?>(Strings.LogDb.LogEntry.SecurityLevel),
                IsAlarm = Get<bool?>(Strings.LogDb.LogEntry.IsAlarm),
                OperatorDisarmOID = Get<uint?>(Strings.LogDb.LogEntry.OperatorDisarmOID),
                OperatorDisarmName = Get<string>(Strings.LogDb.LogEntry.OperatorDisarmName),
                OperatorDisarmTime = Get<DateTime?>(Strings.LogDb.LogEntry.OperatorDisarmTime)
            };
        }
    }
}
