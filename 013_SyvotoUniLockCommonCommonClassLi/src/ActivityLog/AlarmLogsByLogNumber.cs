using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Every public member takes a lock on m_LogsBySource, so the derived counters are always
    /// recomputed under the same lock as the list change.
    /// </summary>
    public class AlarmLogsByLogNumber : IAlarmLogsByLogNumber
    {
        public AlarmLogsByLogNumber(IActivityLogComparer activityLogComparer, PollingLogNumber logNumber)
        {
            this.m_ActivityLogComparer = activityLogComparer;
            LogNumber = logNumber;
            m_LogsBySource = new SortedList<long, LDAlarmLogsBySource>();
        }

        readonly IActivityLogComparer m_ActivityLogComparer;
        /// <summary>
        /// Keyed by the original alarm log oid, so a second group with the same original oid would
        /// make SortedList.Add throw.
        /// </summary>
        readonly SortedList<long, LDAlarmLogsBySource> m_LogsBySource;

        public PollingLogNumber LogNumber { get; private set; }

        public int SourceCount { get; private set; }
        public int AlarmCount { get; private set; }
        public bool IsAlarmCleared { get; private set; }
        public long MaxAlarmLogId { get; private set; }

        /// <summary>
        /// Adds the specified alarm or clearing log
        /// If log.Value.IsAlarm, the best suiting source alarm log is found or a new one is created, and the given alarm's ActivityLogPolling is registered with it.
        /// Else the alarm log corresponding with the given ActivityLogPolling is searched for, and the ActivityLogPolling is stored as IsClearing with it.
        /// </summary>
        /// <param name="logsBySource">The LDAlarmLogsBySource to which this ActivityLogPolling was added</param>
        /// <returns>If true, the log was added. If false, it was a clearing log for which no uncleared alarm log was found</returns>
        public bool Add(out LDAlarmLogsBySource logsBySource, LDLogEntryId log)
        {
            lock (m_LogsBySource)
            {
                return log.Value.IsAlarm
                    ? AddOrUpdateAlarmLog(out logsBySource, log)
                    : AddClearingLog(out logsBySource, log);
            }
        }

        /// <summary>
        /// Removes the specified LDAlarmLogsBySource
        /// </summary>
        /// <returns>If false, the requested logs was not found nor removed</returns>
        public bool Remove(LDAlarmLogsBySource logsBySource)
        {
            lock (m_LogsBySource)
            {
                // Groups are found by their original alarm log oid, so a group instance that was
                // never added or was already removed returns false and leaves the counters
                // untouched.
                if (!m_LogsBySource.Remove(logsBySource.OriginalAlarmLog.Value.Oid))
                    return false;

                // All three derived values are recomputed because removing a group changes the
                // source count, the sub-log total and whether every remaining group is cleared.
                SetSourceCount();
                SetAlarmCount();
                SetAlarmCleared();
                return true;
            }
        }

        /// <summary>
        /// Gets all registered LDAlarmLogsBySource
        /// If logsBySourceIds is not specified/null, all sources are returned
        /// </summary>
        public IEnumerable<LDAlarmLogsBySource> Get(IList<long> logsBySourceIds = null)
        {
            // The lock is held across each yield, so callers keep the list locked until
            // enumeration ends or the enumerator is disposed.
            lock (m_LogsBySource)
                foreach (LDAlarmLogsBySource item in m_LogsBySource.Values)
                    if (logsBySourceIds == null || logsBySourceIds.Contains(item.OriginalAlarmLog.Value.Oid))
                        yield return item;
        }


        bool AddOrUpdateAlarmLog(out LDAlarmLogsBySource logsBySource, LDLogEntryId log)
        {
            // Only the original alarm log of each group is compared, so the first group in oid
            // order whose original matches takes the log.
            logsBySource = m_LogsBySource.Values.FirstOrDefault(
                lc => m_ActivityLogComparer.IsIdenticalAlarmLog(lc.OriginalAlarmLog.Value, log.Value));

            if (logsBySource != null) // gruppe found
                logsBySource.Add(log);
            else // no gruppe found -> Create new one
            {
                // The new group is built from this log, so this log's oid becomes its key.
                logsBySource = new LDAlarmLogsBySource(log);
                m_LogsBySource.Add(logsBySource.OriginalAlarmLog.Value.Oid, logsBySource);
                SetSourceCount();
            }

            // Recomputed on both paths because the new log adds to the sub-log total and may
            // reopen a group that was cleared.
            SetAlarmCount();
            SetAlarmCleared();
            // Only alarm logs advance MaxAlarmLogId; clearing logs never do.
            SetMaxAlarmLogId(log);
            return true;
        }

        bool AddClearingLog(out LDAlarmLogsBySource logsBySource, LDLogEntryId log)
        {
            // if its a clearingLog, search for its alarmLog by comparing their details
            logsBySource = m_ActivityLogComparer.IsClearingLog(log.Value)
                ? m_LogsBySource.Values.FirstOrDefault(lc => !lc.IsCleared && m_ActivityLogComparer.IsClearingSpecifiedAlarmLog(lc.NewestAlarmLog.Value, log.Value))
                : null;

            // A clearing log matches only uncleared groups, compared against each group's newest
            // alarm log, so an already cleared alarm cannot be cleared twice.
            if (logsBySource != null) // if we got this far, an activityLog was found and could be cleared!
            {
                logsBySource.Add(log);
                // SourceCount and MaxAlarmLogId stay unchanged for a clearing log; AlarmCount is
                // not recomputed here.
                SetAlarmCleared();
                return true;
            }
            return false;
        }

        void SetSourceCount()
        {
            SourceCount = m_LogsBySource.Count;
        }

        void SetAlarmCount()
        {
            // Counts sub-log ids over all groups, e.g. groups holding 2 and 3 ids give 5.
            AlarmCount = m_LogsBySource.Sum(l => l.Value.SubLogIds.Count);
        }

        /// <summary>
        /// Checks if all loggroups are cleared (including if there are no groups)
        /// </summary>
        void SetAlarmCleared()
        {
            // The seed is true, so an empty list reports cleared; a single uncleared group makes
            // the result false.
            IsAlarmCleared = m_LogsBySource.Aggregate(true, (current, l) => current & l.Value.IsCleared);
        }

        void SetMaxAlarmLogId(LDLogEntryId log)
        {
            // Only ever grows; it starts at 0 and removals never lower it.
            if (MaxAlarmLogId < log.Value.Oid)
                MaxAlarmLogId = log.Value.Oid;
        }
    }
}
