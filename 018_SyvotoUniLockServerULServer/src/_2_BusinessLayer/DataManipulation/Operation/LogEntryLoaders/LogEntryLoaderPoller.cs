/*
 * Builds a LINQ filter over LogEntries for a poller log search and hands it to the base loader,
 * which fetches at most maxRecordsToGet entries. LoadLogs ANDs together five sub-filters for date
 * range, log type, time of day, control point and person. Each sub-filter reads its own field from
 * the inherited SearchParams through LogUtils.GetLogParameter, so SearchParams must be filled in
 * before LoadLogs runs. Each builder starts from PredicateBuilder.True, so a search field that is
 * not active adds a condition that every entry passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.LogDb;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
    public class LogEntryLoaderPoller : LogEntryLoader
    {
        /// <summary>
        /// Log Loader for Poller logs
        /// </summary>
        public LogEntryLoaderPoller(IDatabaseFactory databaseProvider) : base(databaseProvider)
        {
        }

        #region LOG loads with pagination

        /// <summary>
        /// The order of the And calls does not change which entries match. Only the log-type filter
        /// always narrows the result: if no log type is selected, nothing is returned.
        /// </summary>
        public override List<dbLogEntry> LoadLogs(int maxRecordsToGet, int? commandTimeout = null)
        {
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();

            predicate = PredicateBuilder.And(predicate, AddDateFiltering());
            predicate = PredicateBuilder.And(predicate, IncludeLogNumbers());
            predicate = PredicateBuilder.And(predicate, AddDailyPeriod());

            predicate = PredicateBuilder.And(predicate, AddControlPointFiltering());
            predicate = PredicateBuilder.And(predicate, AddPersonFiltering());

            // The page size and the optional timeout pass straight through to the base class,
            // which runs the combined expression.
            return LoadlogsFromPredicate(predicate, maxRecordsToGet, commandTimeout);
        }

        #endregion

        #region Load parameter based log filtering building methods

        /// <summary>
        /// Include selected log numbers
        /// </summary>
        /// <returns></returns>
        private Expression<Func<LogEntries, bool>> IncludeLogNumbers()
        {
            // Unlike the other builders, this one always ends with a real condition, a membership
            // test against the collected log numbers.
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();

            // The HashSet removes duplicate numbers when two selected log types map to the same
            // log number. The lambda captures the set, so it must be fully built before the
            // expression is used.
            HashSet<int> selectedLogNumbers = new HashSet<int>();
            // Long1 holds the selected log types as a 64-bit mask, one bit per value of
            // PollerLogTypeSearchNames.
            LogSearchSetupParameter logParam = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterLogType);

            // Bit 1-64
            for (int i = 0; i < 64; i++)
            {
                // The bit index that equals StateMachine is never turned into log numbers, even
                // when that bit is set.
                if (i == (int)LogUtils.PollerLogTypeSearchNames.StateMachine)
                    continue;

                // If Long1 is null, no number is ever added, so the set stays empty and the final
                // Contains condition matches no entry.
                if (logParam.Long1.HasValue)
                {
                    if (BitMask.IsBitSet(logParam.Long1.Value, i))
                    {
                        // Each set bit is cast to its search name, and every log number that
                        // LogUtils maps to that name is collected.
                        foreach (ushort logNr in LogUtils.GetLogNrListForPollerSearch((LogUtils.PollerLogTypeSearchNames)i))
                        {
                            selectedLogNumbers.Add(logNr);
                        }
                    }
                }
            }

            // An entry passes only if its LogNumber is among the numbers collected from the
            // selected bits.
            predicate = PredicateBuilder.And(predicate, p => selectedLogNumbers.Contains(p.LogNumber));

            return predicate;
        }



        /// <summary>
        /// Add time period filter, if any
        /// </summary>
        private Expression<Func<LogEntries, bool>> AddDateFiltering()
        {
            // Default time constraints
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();
            // The search kind picks which pair of search fields holds the from and to dates for
            // polled logs.
            LogSearchKind logSearchKind = LogSearchKind.LogsFromPolled;

            LogSearchFieldKind logSearchFieldKind_FromDate;
            LogSearchFieldKind logSearchFieldKind_ToDate;
            GetDateParamTypes(logSearchKind, out logSearchFieldKind_FromDate, out logSearchFieldKind_ToDate);

            LogSearchSetupParameter logparamFrom = LogUtils.GetLogParameter(this.SearchParams, logSearchFieldKind_FromDate);
            LogSearchSetupParameter logparamTo = LogUtils.GetLogParameter(this.SearchParams, logSearchFieldKind_ToDate);

            // DateTime.MinValue marks "no bound". A bound is only added when the date ends up
            // different from MinValue.
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            // An inactive field leaves its bound at MinValue. An active field with a null
            // Datetime1 also starts from MinValue.
            if (logparamFrom.Active)
            {
                // Long1 == 0 is false when Long1 is null, so the day adjustment only runs when the
                // field explicitly holds 0.
                if (logparamFrom.Datetime1 != null)
                    fromDate = logparamFrom.Datetime1.Value;

                // Check timezone - 0 is local - send from/to date times in local time
                if (logparamFrom.Long1 == 0)
                {
                    // When Long1 is 0, the from date goes through SetTimeToStartOfDay before use.
                    // For any other value, the date and time are used exactly as sent.
                    fromDate = fromDate.SetTimeToStartOfDay();
                }
            }

            if (logparamTo.Active)
            {
                if (logparamTo.Datetime1 != null)
                    toDate = logparamTo.Datetime1.Value;

                // Check timezone - 0 is local - send from/to date times in local time
                if (logparamTo.Long1 == 0)
                {
                    // When Long1 is 0, the to date goes through SetTimeToEndOfDay, which mirrors
                    // the from-date handling.
                    toDate = toDate.SetTimeToEndOfDay();
                }
            }


            // Add filter for from date
            if (fromDate != DateTime.MinValue)
            {
                // Both bounds are inclusive and are compared against SearchDateTime.
                predicate = PredicateBuilder.And(predicate,
                    q => q.SearchDateTime >= fromDate);
            }

            if (toDate != DateTime.MinValue)
            {
                predicate = PredicateBuilder.And(predicate,
                    q => q.SearchDateTime <= toDate);
            }

            return predicate;
        }

        /// <summary>
        /// Add daily period filtering, if any
        /// </summary>
        private Expression<Func<LogEntries, bool>> AddDailyPeriod()
        {
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();

            // This filter restricts the time of day on any date, independent of the date range.
            // Only the hour and minute of each parameter are used.
            LogSearchSetupParameter logParamSince = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterLogTimeFrom);
            LogSearchSetupParameter logParamUntil = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterLogTimeTo);

            if (logParamSince.Active)
            {
                // If the time is not null, add it to the filter
                if (logParamSince.Datetime1 != null)
                {
                    // Seconds are ignored. For a start time of 08:30, an entry at 09:05 passes
                    // because 9 > 8, one at 08:15 fails because 15 < 30, and one at 08:30:59
                    // passes.
                    TimeSpan logparamFromTimeOfDay = logParamSince.Datetime1.Value.TimeOfDay;

                    // The hour/minute pair is compared by hand: either a later hour, or the same
                    // hour with an equal or later minute.
                    predicate = PredicateBuilder.And(predicate,
                        q => q.SearchDateTime.Hour > logparamFromTimeOfDay.Hours
                        || (q.SearchDateTime.Hour == logparamFromTimeOfDay.Hours
                            && q.SearchDateTime.Minute >= logparamFromTimeOfDay.Minutes));
                }
            }

            if (logParamUntil.Active)
            {
                // If the time is not null, add it to the filter
                if (logParamUntil.Datetime1 != null)
                {
                    // The local variable reuses the name from the start-time branch but holds the
                    // end time. For an end time of 17:45, an entry at 17:45:59 passes and one at
                    // 18:00 fails.
                    TimeSpan logparamFromTimeOfDay = logParamUntil.Datetime1.Value.TimeOfDay;

                    predicate = PredicateBuilder.And(predicate,
                        q => q.SearchDateTime.Hour < logparamFromTimeOfDay.Hours
                        || (q.SearchDateTime.Hour == logparamFromTimeOfDay.Hours
                            && q.SearchDateTime.Minute <= logparamFromTimeOfDay.Minutes));
                }
            }

            return predicate;
        }



        /// <summary>
        /// Add ControlPoint filter, if any
        /// </summary>
        private Expression<Func<LogEntries, bool>> AddControlPointFiltering()
        {
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();

            bool controlPointAddedToLog;

            long? controlPointOid;
            string controlPointName;

            // When the "added to log" flag is active, entries that carry no ControlPoint oid
            // element are also accepted.
            controlPointAddedToLog = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterControlPointAdded).Active;
            {
                LogSearchSetupParameter logparamControlPoint = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterControlPoint);
                controlPointOid = logparamControlPoint.Long1;
                // A '*' typed by the user becomes the LIKE wildcard '%', and trailing spaces are
                // removed. For example, "Door*" becomes "Door%".
                controlPointName = logparamControlPoint.String1.Replace('*', '%').TrimEnd();
            }

            // All ControlPoint oids and names
            if (IsDefaultAll(UniLockObjectType.ControlPoint, controlPointOid))
            {
                // 'All'
                if (!controlPointAddedToLog)
                    predicate = PredicateBuilder.And(predicate,
                        q => q.LogEntryOidElements.Any(oe => oe.ItemType == (int)UniLockObjectType.ControlPoint));
            }
            else
            {
                // Specific ControlPoint name (unique log uses the loaded name before renaming)
                {
                    // The text-element match comes first. The following Or wraps it, so the result
                    // is (name matches) OR (oid matches), not ANDed with the True seed.
                    predicate = PredicateBuilder.And(predicate,
                        q => q.UniqueLogTextElements.Any(te => te.ItemType == (int)ElementStringValues.ControlPointName && te.CIValue.Like(controlPointName)));

                    // Also include logs with a controlPoint oid element matching the name
                    predicate = PredicateBuilder.Or(predicate,
                        q => q.LogEntryOidElements.Any(id => id.ItemType == (int)UniLockObjectType.ControlPoint && id.Value == controlPointOid));
                }

                // Added to log
                if (controlPointAddedToLog)
                {
                    // Added to log (OR condition uses other unique log types than the specific)
                    predicate = PredicateBuilder.Or(predicate,
                        q => q.LogEntryOidElements.All(oe => oe.ItemType != (int)UniLockObjectType.ControlPoint));
                }
            }

            return predicate;
        }

        /// <summary>
        /// Add Person (Nr) filter, if any
        /// </summary>
        private Expression<Func<LogEntries, bool>> AddPersonFiltering()
        {
            Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();

            bool personAddedToLog;

            long? personOid;
            string personName;

            // Same structure as the control point filter, but it works on the person name text
            // element and ElementOidValues.Person oid elements.
            personAddedToLog = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterPersonAdded).Active;
            {
                LogSearchSetupParameter logparamPerson = LogUtils.GetLogParameter(this.SearchParams, LogSearchFieldKind.FilterPersonName);
                personOid = logparamPerson.Long1;
                // '*' becomes '%' for LIKE, and trailing spaces are trimmed. For example, "Ann*"
                // becomes "Ann%".
                personName = logparamPerson.String1.Replace('*', '%').TrimEnd();
            }


            // All Person oids and names
            if (IsDefaultAll(UniLockObjectType.Person, personOid))
            {
                // 'All'
                if (!personAddedToLog)
                    predicate = PredicateBuilder.And(predicate,
                        q => q.LogEntryOidElements.Any(oe => oe.ItemType == (int)ElementOidValues.Person));
            }
            else
            {
                // Specific Person name (unique log uses the loaded name before renaming)
                {
                    // The name match is later ORed with the oid match and, if the flag is set,
                    // with "has no person oid element".
                    predicate = PredicateBuilder.And(predicate,
                        q => q.UniqueLogTextElements.Any(te => te.ItemType == (int)ElementStringValues.PersonName && te.CIValue.Like(personName)));

                    // Also include logs with a person oid element matching the name
                    predicate = PredicateBuilder.Or(predicate,
                        q => q.LogEntryOidElements.Any(id => id.ItemType == (int)ElementOidValues.Person && id.Value == personOid));
                }

                // Added to log
                if (personAddedToLog)
                {
                    // Added to log (OR condition uses other unique log types than the specific)
                    predicate = PredicateBuilder.Or(predicate,
                        q => q.LogEntryOidElements.All(oe => oe.ItemType != (int)ElementOidValues.Person));
                }
            }

            return predicate;
        }

        #endregion
    }
}
