/*
 * Contracts for grouping the alarm and clearing entries of one polling log number into per-source
 * groups, and for the comparer that decides which entries belong together. The implementation asks
 * the comparer to match each added alarm with an existing group, and each clearing entry with a
 * group that is not yet cleared.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    public interface IAlarmLogsByLogNumber
    {
        PollingLogNumber LogNumber { get; }

        int SourceCount { get; }
        int AlarmCount { get; }
        /// <summary>
        /// Also true when there are no groups, because the implementation folds IsCleared over all
        /// groups starting from true.
        /// </summary>
        bool IsAlarmCleared { get; }
        long MaxAlarmLogId { get; }

        bool Add(out LDAlarmLogsBySource logsBySource, LDLogEntryId log);
        bool Remove(LDAlarmLogsBySource logsBySource);
        IEnumerable<LDAlarmLogsBySource> Get(IList<long> logsBySourceIds = null);
    }

    public interface IActivityLogComparer
    {
        bool IsIdenticalAlarmLog(dbLogEntry logA, dbLogEntry logB);
        bool IsClearingLog(dbLogEntry log);
        bool IsClearingSpecifiedAlarmLog(dbLogEntry alarmLog, dbLogEntry clearingLog);
        IEnumerable<PollingLogNumber> GetClearableAlarmLogNumbers(PollingLogNumber clearingLogNumber);
    }
}
