/*
 * Loads log entries from the log database for a web API, either a single entry by id or a
 * filtered, paged list. Both loaders open a read-uncommitted transaction scope and a log context,
 * run a no-tracking query that eagerly includes six element collections, complete the scope, and
 * convert the entity rows to dbLogEntry after both are disposed. The filter is an expression tree
 * that starts from PredicateBuilder.True and is ANDed with log number, object, text, date and
 * time-of-day conditions. A DataException is traced and logged, and the caller gets null or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.LogDb;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
    public class LogEntryLoaderWebAPI : LogEntryLoader, ILogEntryLoaderWebAPI
    {
        private static readonly Logger m_Logger = LogManager.GetCurrentClassLogger();

        public LogEntryLoaderWebAPI(IDatabaseFactory databaseProvider)
            : base(databaseProvider)
        {
        }
        /// <summary>
        /// Returns null both when no row has this ID and when a DataException occurs, so callers
        /// cannot tell the two apart.
        /// </summary>
        public async Task<dbLogEntry> LoadSpecificLog(long logId, CancellationToken cancellationToken = default)
        {
            try
            {
                LogEntries efLog;
                // The scope is opened before the context and completed before either is disposed.
                using (var scope = new TransactionScopeFactory().Get(System.Transactions.IsolationLevel.ReadUncommitted, null, true))
                using (var context = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
                {
                    efLog = await FullLogEntriesQuery(context).FirstOrDefaultAsync(x => x.ID == logId, cancellationToken);

                    scope.Complete();
                }

                // Conversion runs after the context is gone, which works because the Include calls
                // loaded every element collection with the row.
                return efLog == null ? null : EfLogToDbLog.ConvertLog(efLog);
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false));
                m_Logger.Error(e);
                return null;
            }
        }

        public async Task<List<dbLogEntry>> LoadFilteredLogEntries(WebAPILogFilterParams filterParams, int maxFullObject, CancellationToken cancellationToken = default)
        {
            // Starts as an empty list so that a DataException returns empty rather than null.
            var logs = new List<dbLogEntry>();
            try
            {
                var queryEx = BuildFilter(filterParams);
                List<LogEntries> concatLogs;

                using (var scope = new TransactionScopeFactory().Get(System.Transactions.IsolationLevel.ReadUncommitted, null, true))
                using (var context = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
                {
                    // Descending ID puts the highest IDs first and gives Skip/Take a fixed order
                    // to page over.
                    var dOrderedLogsQuery = FullLogEntriesQuery(context).Where(queryEx).OrderByDescending(p => p.ID);

                    // This clamps the caller's own filterParams object, e.g. Take 500 with
                    // maxFullObject 200 becomes 200 and stays 200 after the call.
                    if (filterParams.Take > maxFullObject)
                        filterParams.Take = maxFullObject;

                    concatLogs = await dOrderedLogsQuery.Skip(filterParams.Skip).Take(filterParams.Take).ToListAsync(cancellationToken);

                    if (concatLogs.Count > maxFullObject)
                        concatLogs = concatLogs.Take(maxFullObject).ToList();

                    scope.Complete();
                }

                logs = concatLogs.Select(EfLogToDbLog.ConvertLog).ToList();
            }
            catch (DataException e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}", false));
                m_Logger.Error(e);
            }

            return logs;
        }

        private Expression<Func<LogEntries, bool>> BuildFilter(WebAPILogFilterParams filterParams)
        {
            Expression<Func<LogEntries, bool>> fullPredicate = PredicateBuilder.True<LogEntries>();

            // An empty LogTypes list adds no condition, so every log number passes; otherwise an
            // entry must match one of the listed types.
            if (filterParams.LogTypes.Any())
                fullPredicate = fullPredicate.MatchLogNumber(filterParams.LogTypes.Cast<int>());

            // Each object and text reference adds its own AND condition, so an entry must satisfy
            // all of them; empty lists add nothing.
            fullPredicate = fullPredicate.MatchObjectQuery(filterParams.ObjectReferences).MatchTextQuery(filterParams.TextReferences);

            // Both date bounds are inclusive and independent, so either may be given alone.
            if (filterParams.FromDate != null)
                fullPredicate = fullPredicate.And(log => log.SearchDateTime >= (DateTime)filterParams.FromDate);


            if (filterParams.ToDate != null)
                fullPredicate = fullPredicate.And(log => log.SearchDateTime <= (DateTime)filterParams.ToDate);

            // A start time of 00:00 is treated as no bound. Hour is compared first, then minute,
            // and seconds are ignored, e.g. from 08:30 keeps 08:30 and 09:05 but drops 08:29.
            if (filterParams.FromTimeOfDay != null && !(filterParams.FromTimeOfDay.Value.Hour == 0 && filterParams.FromTimeOfDay.Value.Minute == 0))
                fullPredicate = fullPredicate.And(q => q.SearchDateTime.Hour > filterParams.FromTimeOfDay.Value.Hour || (q.SearchDateTime.Hour == filterParams.FromTimeOfDay.Value.Hour && q.SearchDateTime.Minute >= filterParams.FromTimeOfDay.Value.Minute));

            // Mirrors the start check: 00:00 means no upper bound, and to 17:00 keeps 17:00:59
            // because seconds are not compared.
            if (filterParams.ToTimeOfDay != null && !(filterParams.ToTimeOfDay.Value.Hour == 0 && filterParams.ToTimeOfDay.Value.Minute == 0))
                fullPredicate = fullPredicate.And(q => q.SearchDateTime.Hour < filterParams.ToTimeOfDay.Value.Hour || (q.SearchDateTime.Hour == filterParams.ToTimeOfDay.Value.Hour && q.SearchDateTime.Minute <= filterParams.ToTimeOfDay.Value.Minute));

            return fullPredicate;
        }

        /// <summary>
        /// Shared by both loaders so a single entry and a list carry the same element collections.
        /// </summary>
        private IQueryable<LogEntries> FullLogEntriesQuery(LogDbContext context)
        {
            return context.LogEntries.AsNoTracking()
                .Include(l => l.LogEntryOidElements)
                .Include(l => l.LogEntryNumberElements)
                .Include(l => l.UniqueLogTextElements)
                .Include(l => l.LogEntryDatetimeElements)
                .Include(l => l.LogEntryBoolElements)
                .Include(l => l.LogEntryGuidElements);
        }
    }

    static class APIExpressionExtentions
    {
        internal static Expression<Func<LogEntries, bool>> MatchLogNumber(this Expression<Func<LogEntries, bool>> expr, IEnumerable<int> logNumbers)
        {
            // logNumbers is captured in the expression and is matched against LogNumber for each
            // entry.
            return expr.And(log => logNumbers.Contains(log.LogNumber));
        }

        internal static Expression<Func<LogEntries, bool>> MatchId(Guid id, long objectType)
        {
            // An entry matches when at least one of its Guid elements has both the given value and
            // the given object type.
            return log =>
                    log.LogEntryGuidElements.Any(x => x.Value == id && x.ObjectType == objectType);
        }

        internal static Expression<Func<LogEntries, bool>> MatchObjectQuery(this Expression<Func<LogEntries, bool>> objrefExpr, List<KeyValuePair<Guid, UniLockObjectType>> objectFilters)
        {
            foreach (KeyValuePair<Guid, UniLockObjectType> objectFilter in objectFilters)
            {
                // Each pair is ANDed separately, so two filters may be satisfied by two different
                // Guid elements of the same entry.
                objrefExpr = objrefExpr.And(MatchId(objectFilter.Key, (int)objectFilter.Value));
            }
            return objrefExpr;
        }

        internal static Expression<Func<LogEntries, bool>> MatchText(int itemType, string value)
        {
            // value goes to Like unchanged, so any pattern characters in it come from the caller.
            return log =>
                    log.UniqueLogTextElements.Any(x => x.ItemType == itemType && x.CIValue.Like(value));
        }

        internal static Expression<Func<LogEntries, bool>> MatchTextQuery(this Expression<Func<LogEntries, bool>> textExpr, List<KeyValuePair<ElementStringValues, string>> textquery)
        {
            foreach (KeyValuePair<ElementStringValues, string> textQ in textquery)
            {
                // The ElementStringValues key is cast to its int value and compared with the text
                // element's ItemType.
                textExpr = textExpr.And(MatchText((int)textQ.Key, textQ.Value));
            }

            return textExpr;
        }

    }
}
