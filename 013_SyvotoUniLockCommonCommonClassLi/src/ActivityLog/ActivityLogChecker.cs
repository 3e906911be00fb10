/*
 * Decides how activity log entries relate to each other as alarms and clearing entries. The static
 * checks test a single entry or a pair of entries by their own fields. The instance checks also
 * consult the table passed to the constructor, which maps each clearable alarm log number to the
 * log number that clears it. Every check returns false for a null entry rather than throwing. A
 * pair check returns false as soon as one condition fails.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    public class ActivityLogChecker : IActivityLogChecker
    {
        /// <summary>
        /// Keyed by alarm log number, with the clearing log number as the value. Because SortedList
        /// keys are unique, each alarm number has at most one clearing number, while one clearing
        /// number may clear several alarm numbers.
        /// </summary>
        private readonly SortedList<PollingLogNumber, PollingLogNumber> m_ClearableAlarmLogs = null;

        public ActivityLogChecker(
            SortedList<PollingLogNumber, PollingLogNumber> clearableAlarmLogs)
        {
            this.m_ClearableAlarmLogs = clearableAlarmLogs;
        }

        /// <summary>
        /// True only for an entry flagged to be saved whose Oid is positive; an Oid of 0 or below
        /// fails.
        /// </summary>
        public static bool IsSavedLog(dbLogEntry log)
        {
            if (IsNull(log))
                return false;

            if (!log.SaveLog)
                return false;

            if (log.Oid <= 0)
                return false;

            return true;
        }

        public static bool IsAlarmLog(dbLogEntry log)
        {
            if (IsNull(log))
                return false;

            if (!log.IsAlarm)
                return false;

            return true;
        }

        /// <summary>
        /// Argument order matters, because logA's Oid must not exceed logB's. For example, Oids 5
        /// and 7, both alarms with the same type, object and category, give true; swapping them
        /// gives false, and equal Oids pass.
        /// </summary>
        public static bool IsIdenticalAlarmLog(dbLogEntry logA, dbLogEntry logB)
        {
            if (IsNull(logA, logB))
                return false;

            if (!IsNewerLog(logA, logB))
                return false;

            if (!logA.IsAlarm || !logB.IsAlarm)
                return false;

            if (!IsSameLogType(logA, logB))
                return false;

            if (!IsSameObjectOid(logA, logB))
                return false;

            if (!IsSameLogCategory(logA, logB))
                return false;

            return true;
        }

        /// <summary>
        /// A non-alarm entry counts as clearing when its log number appears as a value anywhere in
        /// the table.
        /// </summary>
        public bool IsClearingLog(dbLogEntry log)
        {
            if (IsNull(log))
                return false;

            if (log.IsAlarm)
                return false;

            if (!IsClearingLogNumber(log.LogNumber))
                return false;

            return true;
        }

        /// <summary>
        /// The table must hold exactly this alarm-to-clearing pair. The alarm entry must be an
        /// alarm, the clearing entry must not be, and the alarm's Oid must not exceed the clearing
        /// entry's. Unlike the identical-alarm check, the category is not compared.
        /// </summary>
        public bool IsClearingSpecifiedAlarmLog(dbLogEntry alarmLog, dbLogEntry clearingLog)
        {
            if (IsNull(alarmLog, clearingLog))
                return false;

            if (!IsClearingSpecifiedAlarmLogNumber(alarmLog.LogNumber, clearingLog.LogNumber))
                return false;

            if (!IsNewerLog(alarmLog, clearingLog))
                return false;

            if (!alarmLog.IsAlarm || clearingLog.IsAlarm)
                return false;

            if (!IsSameLogType(alarmLog, clearingLog))
                return false;

            if (!IsSameObjectOid(alarmLog, clearingLog))
                return false;

            return true;
        }

        public IEnumerable<PollingLogNumber> GetClearableAlarmLogNumbers(PollingLogNumber clearingLogNumber)
        {
            // Yields every alarm number mapped to this clearing number, in key order. ToList fixes
            // the result at call time, and a number not in the table gives an empty list.
            return m_ClearableAlarmLogs.Where((clearableAlarmLog) => (clearableAlarmLog.Value == clearingLogNumber)).Select((clearableAlarmLog) => clearableAlarmLog.Key).ToList();
        }


        private static bool IsNull(dbLogEntry log)
        {
            return (null == log);
        }

        private static bool IsNull(dbLogEntry logA, dbLogEntry logB)
        {
            return IsNull(logA) || IsNull(logB);
        }

        private static bool IsNewerLog(dbLogEntry logA, dbLogEntry logB)
        {
            // Holds when logA.Oid <= logB.Oid, so equal Oids also pass.
            return logA.Oid <= logB.Oid;
        }

        private static bool IsSameLogType(dbLogEntry logA, dbLogEntry logB)
        {
            return logA.Logtype == logB.Logtype;
        }

        private static bool IsSameLogCategory(dbLogEntry logA, dbLogEntry logB)
        {
            PollingLogCategory categoryA = ActivityLogUtils.GetPollingLogCategory(logA.LogNumber);
            PollingLogCategory categoryB = ActivityLogUtils.GetPollingLogCategory(logB.LogNumber);
            return categoryA == categoryB;
        }

        private static bool IsSameObjectOid(dbLogEntry logA, dbLogEntry logB)
        {
            return LogEntryFormatter.ObjectOidFromLog(logA) == LogEntryFormatter.ObjectOidFromLog(logB);
        }

        private bool IsClearingLogNumber(PollingLogNumber clearingLogNumber)
        {
            return m_ClearableAlarmLogs.Any((l) => (l.Value == clearingLogNumber));
        }

        private bool IsClearingSpecifiedAlarmLogNumber(PollingLogNumber alarmLogNumber, PollingLogNumber clearingLogNumber)
        {
            // Both key and value must match, so a clearing number paired with a different alarm
            // number does not count.
            return m_ClearableAlarmLogs.Any((l) => (l.Key == alarmLogNumber && l.Value == clearingLogNumber));
        }
    }
}
