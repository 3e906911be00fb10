/*
 * A client-side store of alarm log entries and their groupings. Initialize loads lists of logs and
 * logs-by-source, and Update and Remove then change the store. Getters read entries and groupings
 * back. Events report updates, removals and changes to reset state, both per category and per
 * grouping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IAlarmLogContainer
    {
        event Action<LDLogEntry, LDLogEntryGrouping> Updated;
        event Action<int> Removed;

        /// <summary>
        /// A category's reset state is a CheckState, which has three values, unlike the bool passed
        /// to UpdateReset.
        /// </summary>
        event Action<PollingLogCategory, CheckState> UpdatedStatisticsReset;
        event Action<LDLogEntryGrouping> UpdatedGroupingReset;

        int Count { get; }

        void Initialize(IList<LDLogEntryId> logs, IList<LDAlarmLogsBySource> logsBySources);
        void Update(LDLogEntryId log, LDAlarmLogsBySource logsBySource);
        void Remove(IList<long> logGroupingIds);

        IList<LDLogEntry> GetAllLogs();
        /// <summary>
        /// Single lookups take uint ids, while Remove and GetLogIdsForReset work with long ids.
        /// </summary>
        LDLogEntry GetLog(uint logId);
        IList<LDLogEntryGrouping> GetAllLogGroupings();
        LDLogEntryGrouping GetLogGrouping(uint logGroupingId);

        void UpdateReset(PollingLogCategory logCategory, bool reset);
        void UpdateReset(uint logGroupingId, bool reset);
        CheckState GetReset(PollingLogCategory logCategory);
        IList<long> GetLogIdsForReset();
    }
}
