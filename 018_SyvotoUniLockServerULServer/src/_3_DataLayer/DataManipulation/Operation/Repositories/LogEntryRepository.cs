/*
 * Stores and reads log entries through Entity Framework log contexts that the data layer factory
 * creates, one context per call. Saves are cut into batches, and each batch runs inside a private
 * retry strategy that reruns the whole batch on listed SQL errors or timeouts. Before a batch is
 * saved, its string elements are resolved through a unique string cache and attached as existing
 * rows. Alarm reset works in chunks of 100 IDs, and reads eager-load every element collection
 * before converting results back to dbLogEntry objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Common.CommonClassLib;
using EntityException = System.Data.Entity.Core.EntityException;
using UpdateException = System.Data.Entity.Core.UpdateException;
using static Syvoto.UniLock.Common.CommonClassLib.LogUtils;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories
{
    /// <summary>
    /// Each public method opens and disposes its own LogDbContext from the factory, so tracked
    /// entities never outlive a call; only the string cache lives as long as the repository.
    /// </summary>
    public class LogEntryRepository : ILogEntryRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// Used by saves and alarm resets to supply the unique text entity for an element type and
        /// value; those entities are attached as existing rows rather than added.
        /// </summary>
        private readonly UniqueLogStringCache m_UniqueLogStringCache;

        public LogEntryRepository(IDataLayerOperationFactory databaseProvider)
        {
            if (databaseProvider == null)
            {
                throw new ArgumentNullException("databaseProvider");
            }
            m_DatabaseProvider = databaseProvider;
            m_UniqueLogStringCache = new UniqueLogStringCache(databaseProvider);
        }

        /// <summary>
        /// Example with 250 logs and maxBatchSize 100: batches of 100, 100 and 50 are saved, and
        /// the loop stops once skip reaches 300. Each batch commits on its own, so a failing batch
        /// returns its error while earlier batches stay saved.
        /// </summary>
        public UniLockDBResult SaveLogs(List<ILogEntry> logs, int maxBatchSize = 100)
        {
            var skip = 0;
            do
            {
                var splitList = logs.Skip(skip).Take(maxBatchSize).ToList();
                skip += maxBatchSize;

                // OfType keeps only dbLogEntry instances; any other ILogEntry in the batch is left
                // out of the save.
                var result = SaveLogsInternal(splitList.OfType<dbLogEntry>().ToList());
                if (!result.IsOk)
                {
                    return result;
                }
            } while (skip < logs.Count);
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Same chunking as SaveLogs with a fixed size of 100, which keeps each ID list given to
        /// Contains at 100 values or fewer. Chunks already reset stay reset if a later one fails.
        /// </summary>
        public UniLockDBResult ResetAlarms(List<long> logIds, long operatorOid, string operatorName)
        {
            var skip = 0;
            const int splitNumber = 100;
            do
            {
                var splittedList = logIds.Skip(skip).Take(splitNumber).ToList();
                skip += splitNumber;

                var result = ResetAlarmsInternal(splittedList, operatorOid, operatorName);
                if (!result.IsOk)
                {
                    return result;
                }
            } while (skip < logIds.Count);
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Only EntityException becomes an Error result; other exceptions propagate. The out list
        /// is created before the query, so it is always assigned.
        /// </summary>
        public UniLockDBResult LoadAlarmsNotReset(out List<dbLogEntry> logs)
        {
            var result = UniLockDBResult.OK;
            logs = new List<dbLogEntry>();
            try
            {
                using (var efContext = m_DatabaseProvider.GetLogDbContext())
                {
                    var efLogs = FullLogEntries(efContext).Where(l => l.AlarmDisarmed == false).ToList();
                    logs.AddRange(efLogs.Select(EfLogToDbLog.ConvertLog));
                }
            }
            catch (EntityException e)
            {
                SyvotoTrace.Tracer.TraceError(string.Format("LogEntryRepository::LoadAlarmsNotReset: EntityException  {0}", e));
                result = UniLockDBResult.Error;
            }
            return result;
        }

        public void GetLastLogId(out long logId)
        {
            using (var efContext = m_DatabaseProvider.GetLogDbContext())
            {
                // Sorting descending and taking one gives the highest ID; on an empty table
                // FirstOrDefault yields 0.
                logId = efContext.LogEntries.Select(l => l.ID).OrderByDescending(p => p).Take(1).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a lookup from person Oid to the SearchDateTime of each matching lock or unlock
        /// log; both date bounds are optional and inclusive. Query failures surface as exceptions
        /// rather than an Error result.
        /// </summary>
        public UniLockDBResult LoadKeyUsage(out ILookup<long, DateTime> rarelyUsedKeys,
                                            DateTime? fromDate, DateTime? toDate, int keyCount, int? commandTimeout)
        {
            var result = UniLockDBResult.OK;
            // Read-uncommitted isolation lets the query read without waiting on writers' locks, at
            // the cost of possibly seeing uncommitted rows.
            using (var suppressedScope = TransactionScopeFactory.Instance.Get(System.Transactions.IsolationLevel.ReadUncommitted))
            {
                using (var efContext = m_DatabaseProvider.GetLogDbContext())
                {
                    if (commandTimeout != null)
                    {
                        efContext.Database.CommandTimeout = commandTimeout;
                    }
                    var logNumbers = GetLogNumbers();
                    var pulledLogs = efContext.LogEntries.AsNoTracking().Where(log => logNumbers.Contains(log.LogNumber));
                    // Keeping only logs with a Person Oid element also guarantees that the
                    // FirstOrDefault below finds one.
                    pulledLogs = pulledLogs.Where(l => l.LogEntryOidElements.Any(oid => oid.ItemType == (ushort)ElementOidValues.Person));
                    if (fromDate != null)
                    {
                        pulledLogs = pulledLogs.Where(log => log.SearchDateTime >= fromDate);
                    }
                    if (toDate != null)
                    {
                        pulledLogs = pulledLogs.Where(log => log.SearchDateTime <= toDate);
                    }
                    // Nothing runs against the database until ToLookup enumerates this query; when
                    // a log has several Person elements, only the first counts.
                    var pulledOids = pulledLogs.Select(l => new
                        {
                            l.SearchDateTime,
                            PersonOid = l.LogEntryOidElements.FirstOrDefault(
                                oid => oid.ItemType == (ushort)ElementOidValues.Person).Value
                        });
                    // A person with three matching logs maps to three DateTimes; an Oid with no
                    // logs is simply absent from the lookup.
                    rarelyUsedKeys = pulledOids.ToLookup(g => g.PersonOid,
                        e => e.SearchDateTime);
                }
                // Disposing the scope without Complete would roll its transaction back.
                suppressedScope.Complete();
                return result;
            }
        }

        /// <summary>
        /// A negative limit, the default -1, loads all matches; otherwise the newest limitNumber
        /// logs by ID are kept and returned in ascending order. Example: IDs 1 to 10 with limit 3
        /// yield 8, 9, 10; a limit of 0 yields an empty list.
        /// </summary>
        protected List<dbLogEntry> LoadlogsFromPredicate(System.Linq.Expressions.Expression<Func<LogEntries, bool>> predicate, int limitNumber = -1)
        {
            var dbLogs = new List<dbLogEntry>();
            using (var efContext = m_DatabaseProvider.GetLogDbContext())
            {
                var efLogs = FullLogEntries(efContext).Where(predicate);
                if (limitNumber >= 0)
                {
                    efLogs = efLogs.OrderByDescending(p => p.ID).Take(limitNumber);
                }
                var loaded = efLogs.OrderBy(l => l.ID).ToList();
                dbLogs.AddRange(loaded.Select(EfLogToDbLog.ConvertLog));
            }
            return dbLogs;
        }

        /// <summary>
        /// Eager-loads all six element collections, so the converters get complete entities from
        /// one query and never touch the context after it is disposed.
        /// </summary>
        private static IQueryable<LogEntries> FullLogEntries(LogDbContext context)
        {
            return context.LogEntries.Include(l => l.LogEntryOidElements)
                          .Include(l => l.LogEntryNumberElements)
                          .Include(l => l.UniqueLogTextElements)
                          .Include(l => l.LogEntryDatetimeElements)
                          .Include(l => l.LogEntryBoolElements)
                          .Include(l => l.LogEntryGuidElements);
        }

        /// <summary>
        /// A new strategy per batch gives each batch its own retry count and delays.
        /// RetryLimitExceededException and the EF update exceptions derive from DataException, so
        /// they become an Error result after the static string cache is reset. Other exceptions
        /// propagate.
        /// </summary>
        private UniLockDBResult SaveLogsInternal(List<dbLogEntry> logs)
        {
            if (logs == null)
            {
                throw new ArgumentNullException("logs");
            }
            var result = UniLockDBResult.OK;
            try
            {
                var ExecutionStrategy = new ActivityLogExecutionStrategy();
                ExecutionStrategy.Execute(GetSaveLogsOperation(logs));
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(string.Format("LogEntryRepository::SaveLogsInternal: DataException  {0}", e));
                UniqueLogStringCache.ResetCache();
                result = UniLockDBResult.Error;
            }
            return result;
        }

        /// <summary>
        /// Returned as a closure so that the strategy can rerun the whole unit; each attempt opens
        /// a new context and resolves strings, loads rows and saves again from the start.
        /// </summary>
        private Action GetSaveLogsOperation(List<dbLogEntry> logs)
        {
            return () =>
            {
                using (var context = m_DatabaseProvider.GetLogDbContext())
                {
                    context.Database.CommandTimeout = 30;
                    var uniqueEfLogStrings = LoadAndAttachUniqueStrings(logs, context);
                    // Oid 0 marks a new log; any other Oid is looked up as an existing row. A
                    // nonzero Oid with no matching row falls through to the insert branch.
                    var logIds = logs.Where(l => l.Oid != 0).Select(l => l.Oid).ToList();
                    var existingEfEntriesDict = new Dictionary<long, LogEntries>();
                    if (logIds.Any())
                    {
                        existingEfEntriesDict = FullLogEntries(context).Where(l => logIds.Contains(l.ID)).ToDictionary(l => l.ID);
                    }
                    var savedLogs = new List<(dbLogEntry dbLogEntry, LogEntries efLogEntry)>();
                    foreach (var log in logs)
                    {
                        if (log == null)
                        {
                            continue;
                        }
                        LogEntries efLog;
                        if (existingEfEntriesDict.ContainsKey(log.Oid))
                        {
                            efLog = existingEfEntriesDict[log.Oid];
                            DbLogToEfLog.ModifyLog(efLog, log, uniqueEfLogStrings);
                            efLog.ID = log.Oid;
                        }
                        else
                        {
                            efLog = DbLogToEfLog.ConvertLog(log, uniqueEfLogStrings);
                            context.LogEntries.Add(efLog);
                        }
                        savedLogs.Add((log, efLog));
                    }

                    // One SaveChanges commits the whole batch. IDs are copied back into
                    // dbLogEntry.Oid only afterwards, so a failed attempt leaves every Oid as it
                    // was and a retry still treats new logs as new.
                    context.SaveChanges();
                    foreach (var indexedLog in savedLogs)
                    {
                        indexedLog.dbLogEntry.Oid = indexedLog.efLogEntry.ID;
                    }
                }
            };
        }

        /// <summary>
        /// Returns the batch's unique text entities keyed by BuildUniqueStringKey. The dictionary
        /// makes sure each key is attached only once, since attaching a second instance with an
        /// already tracked entity key throws.
        /// </summary>
        private Dictionary<string, efUniqueLogTextElements> LoadAndAttachUniqueStrings(List<dbLogEntry> logs, LogDbContext context)
        {
            var uniqueEfLogStrings = new Dictionary<string, efUniqueLogTextElements>();
            try
            {
                var stringElementsToSave = logs.SelectMany(l => l.Elements.Elements).
                                            Where(e => e is LogEntryElementString).Cast<LogEntryElementString>();

                // Attach would otherwise run change detection on every call. Detection is turned
                // back on before the save so that SaveChanges sees the later edits; if an
                // exception escapes, the context is discarded with the failed attempt anyway.
                context.Configuration.AutoDetectChangesEnabled = false;
                foreach (var ele in stringElementsToSave)
                {
                    var logString = m_UniqueLogStringCache.EnsureUniqueStringExistsInDatabase(ele.ElementType.TypeValue, ele.Value);

                    // The key comes from the returned entity, not the element, so elements that
                    // resolve to the same stored string share one entry.
                    var key = UniqueLogStringCache.BuildUniqueStringKey(logString.ItemType, logString.CSValue);
                    if (!uniqueEfLogStrings.ContainsKey(key))
                    {
                        uniqueEfLogStrings[key] = logString;
                        context.UniqueLogTextElements.Attach(logString);
                    }
                }
                context.Configuration.AutoDetectChangesEnabled = true;
            }
            catch (InvalidOperationException e)
            {
                SyvotoTrace.Tracer.TraceError(string.Format("LogEntryRepository::LoadAndAttachUniqueStrings: InvalidOperationException  {0}", e));
                UniqueLogStringCache.ResetCache();
                throw;
            }
            return uniqueEfLogStrings;
        }

        /// <summary>
        /// One timestamp serves the whole chunk. Each disarm element is added only when the alarm
        /// has none of that type, so resetting an alarm again keeps the first operator, name and
        /// time. Errors surface as exceptions, never as an Error result.
        /// </summary>
        private UniLockDBResult ResetAlarmsInternal(IEnumerable<long> logIds, long operatorOid, string operatorName)
        {
            var result = UniLockDBResult.OK;
            var currentTime = DateTime.Now;

            using (var efContext = m_DatabaseProvider.GetLogDbContext())
            {
                // The operator name is resolved and attached once, so every alarm in the chunk
                // links to the same text entity.
                var newUniqueLogString = m_UniqueLogStringCache.EnsureUniqueStringExistsInDatabase((ushort)ElementStringValues.AlarmDisarmOperatorName, operatorName);
                efContext.UniqueLogTextElements.Attach(newUniqueLogString);

                var efAlarmEntries = FullLogEntries(efContext).Where(l => logIds.Contains(l.ID)).ToList();
                foreach (var efAlarm in efAlarmEntries)
                {
                    if (efAlarm.AlarmDisarmed == false)
                    {
                        efAlarm.AlarmDisarmed = true;
                    }
                    if (efAlarm.LogEntryOidElements.All(i => i.ItemType != (ushort)ElementOidValues.AlarmDisarmOperator))
                    {
                        efAlarm.LogEntryOidElements.Add(new LogEntryOidElements
                        {
                            ItemType = (ushort)ElementOidValues.AlarmDisarmOperator,
                            Value = operatorOid
                        });
                    }
                    if (efAlarm.UniqueLogTextElements.All(i => i.ItemType != (ushort)ElementStringValues.AlarmDisarmOperatorName))
                    {
                        efAlarm.UniqueLogTextElements.Add(newUniqueLogString);
                    }
                    if (efAlarm.LogEntryDatetimeElements.All(i => i.ItemType != (ushort)ElementDatetimeValues.OperatorDisarmTime))
                    {
                        efAlarm.LogEntryDatetimeElements.Add(new LogEntryDatetimeElements
                        {
                            ItemType = (ushort)ElementDatetimeValues.OperatorDisarmTime,
                            Value = currentTime
                        });
                    }
                }
                efContext.SaveChanges();
            }
            return result;
        }

        private HashSet<int> GetLogNumbers()
        {
            // The union of log numbers from the poller search types of a key (or pin) opening or
            // locking a door; the HashSet removes overlaps between them.
            var logsFilter = new[]
            {
                PollerLogTypeSearchNames.DoorLockedByKeyOrPin,
                PollerLogTypeSearchNames.DoorUnlockedByKeyOrPin
            };
            var logNumbers = new HashSet<int>();

            foreach (var filter in logsFilter)
            {
                var logNums = LogUtils.GetLogNrListForPollerSearch(filter);
                foreach (var num in logNums)
                {
                    logNumbers.Add(num);
                }
            }
            return logNumbers;
        }

        /// <summary>
        /// Reruns an operation after transient SQL errors and timeouts, with growing delays that
        /// carry random jitter. By default it allows five retries after the first attempt and caps
        /// each delay at 30 seconds. Its exception history belongs to the instance, so one instance
        /// serves one batch.
        /// </summary>
        private class ActivityLogExecutionStrategy
        {
            private const uint DEFAULT_MAX_RETRY_COUNT = 5;
            private const double DEFAULT_RANDOM_FACTOR = 1.1;
            private const double DEFAULT_EXPONENTIAL_BASE = 2;

            private readonly uint m_MaxRetryCount;
            private readonly TimeSpan m_MaxDelay;

            private static readonly TimeSpan m_DefaultCoefficient = TimeSpan.FromSeconds(1);
            private static readonly TimeSpan m_DefaultMaxDelay = TimeSpan.FromSeconds(30);

            /// <summary>
            /// A SqlException is retried if any of its errors carries one of these numbers.
            /// </summary>
            private enum MsSqlErrorsHandled
            {
                TimeoutExpired = -2,
                OpenConnectionFailed = 53,
                TransactionDeadlock = 1205,
                LoginFailed = 18456
            }

            public ActivityLogExecutionStrategy() : this(DEFAULT_MAX_RETRY_COUNT, m_DefaultMaxDelay)
            {
            }

            private ActivityLogExecutionStrategy(uint maxRetryCount, TimeSpan maxDelay)
            {
                if (maxDelay.TotalMilliseconds < 0)
                {
                    throw new ArgumentOutOfRangeException("maxDelay");
                }
                m_MaxRetryCount = maxRetryCount;
                m_MaxDelay = maxDelay;
            }

            private readonly List<Exception> m_ExceptionsEncountered = new List<Exception>();

            private readonly Random m_Random = new Random();

            /// <summary>
            /// Blocks the calling thread between attempts. A non-retriable exception is rethrown
            /// unchanged; once retries run out, a RetryLimitExceededException wraps the last
            /// exception.
            /// </summary>
            public void Execute(Action operation)
            {
                while (true)
                {
                    TimeSpan? delay;
                    try
                    {
                        operation();
                        return;
                    }
                    catch (Exception exception)
                    {
                        if (!UnwrapAndHandleException(exception, ShouldRetryOn))
                        {
                            throw;
                        }
                        delay = GetNextDelay(exception);
                        if (!delay.HasValue)
                        {
                            throw new RetryLimitExceededException(string.Format("Max retry count: {0} Type: {1}", m_MaxRetryCount, GetType().Name), exception);
                        }
                    }
                    if (delay < TimeSpan.Zero)
                    {
                        throw new InvalidOperationException(string.Format("Negative delay: {0}", delay));
                    }
                    Thread.Sleep(delay.Value);
                }
            }

            /// <summary>
            /// Wrappers are peeled recursively down to the inner cause. Example: a
            /// DbUpdateException that holds an UpdateException that holds a deadlock SqlException
            /// is judged on the SqlException. A wrapper with no inner exception passes null, which
            /// ShouldRetryOn rejects.
            /// </summary>
            private static T UnwrapAndHandleException<T>(Exception exception,
                Func<Exception, T> exceptionHandler)
            {
                var entityException = exception as EntityException;
                if (entityException != null)
                {
                    return UnwrapAndHandleException(entityException.InnerException, exceptionHandler);
                }
                var dbUpdateException = exception as DbUpdateException;
                if (dbUpdateException != null)
                {
                    return UnwrapAndHandleException(dbUpdateException.InnerException, exceptionHandler);
                }
                var updateException = exception as UpdateException;
                if (updateException != null)
                {
                    return UnwrapAndHandleException(updateException.InnerException, exceptionHandler);
                }
                return exceptionHandler(exception);
            }

            /// <summary>
            /// Worked delays: failure 1 gives 2^0-1 = 0 ms, an immediate retry; failures 2 to 5
            /// give 1, 3, 7 and 15 seconds, each scaled by a random factor from 1 up to 1.1. At the
            /// sixth failure exceptionCount is 5, which is not below 5, so null ends the retries.
            /// </summary>
            private TimeSpan? GetNextDelay(Exception lastException)
            {
                m_ExceptionsEncountered.Add(lastException);
                var exceptionCount = m_ExceptionsEncountered.Count - 1;
                if (exceptionCount < m_MaxRetryCount)
                {
                    double coefficient = (Math.Pow(DEFAULT_EXPONENTIAL_BASE, exceptionCount) - 1) *
                                         (1 + (m_Random.NextDouble() * 0.10000000000000009));

                    var next = TimeSpan.FromMilliseconds(
                        Math.Min(m_DefaultCoefficient.TotalMilliseconds * coefficient,
                            m_MaxDelay.TotalMilliseconds));
                    return next;
                }
                return null;
            }

            /// <summary>
            /// Every decision, whether it retries or not, is traced together with its exception.
            /// </summary>
            private bool ShouldRetryOn(Exception exception)
            {
                var doRetry = false;
                if (exception is SqlException)
                {
                    var sqlException = exception as SqlException;

                    var msSqlErrorsHandled = Enum.GetValues(typeof(MsSqlErrorsHandled)).Cast<int>();
                    if (sqlException.Errors.Cast<SqlError>().Any(e => msSqlErrorsHandled.Contains(e.Number)))
                    {
                        doRetry = true;
                    }
                }
                if (exception is TimeoutException)
                {
                    doRetry = true;
                }
                SyvotoTrace.Tracer.TraceError(string.Format("ActivityLogExecutionStrategy::ShouldRetryOn  Retry: {0}  Exception: {1}", doRetry, exception));
                return doRetry;
            }
        }
    }
}
