using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Compares activity logs for significance. 
    /// </summary>
    public class ActivityLogComparer : IActivityLogComparer
    {
        /// <summary>
        /// Maps each alarm log number to the log number that clears it. Keys are unique, but one
        /// clearing number may clear several alarms.
        /// </summary>
        private readonly SortedList<PollingLogNumber, PollingLogNumber> m_ClearableAlarmLogs;

        /// <summary>
        /// The list is kept by reference, so later changes by the caller affect every check.
        /// </summary>
        public ActivityLogComparer(SortedList<PollingLogNumber, PollingLogNumber> clearableAlarmLogs)
        {
            m_ClearableAlarmLogs = clearableAlarmLogs;
        }

        /// <summary>
        /// Null logs give false before any member is read. Equal Oid values pass the order check,
        /// so a log compared with itself counts as identical.
        /// </summary>
        public bool IsIdenticalAlarmLog(dbLogEntry logA, dbLogEntry logB)
        {
            if (!IsNotNull(logA, logB)) return false;
            // logA is older or equal
            if (!IsNewerLog(logA, logB)) return false;
            // types 
            if (!logA.IsAlarm || !logB.IsAlarm) return false;
            // logs present
            if (!IsSameLogType(logA, logB)) return false;
            // lognumbers present
            if (!IsSameLogNumber(logA, logB)) return false;
            // local unique id's are same
            if (!IsSameObjectOid(logA, logB)) return false;
            return true;
        }

        /// <summary>
        /// True for a non-alarm log whose number appears as a clearing number anywhere in the map,
        /// whichever alarm it clears.
        /// </summary>
        public bool IsClearingLog(dbLogEntry log)
        {
            if (!IsNotNull(log)) return false;
            // not an alarm
            if (log.IsAlarm) return false;
            // cleared log number
            if (!IsClearingLogNumber(log.LogNumber)) return false;
            return true;
        }

        /// <summary>
        /// Needs the exact alarm-to-clearing pair in the map, the alarm Oid not above the clearing
        /// Oid, one alarm and one non-alarm, and the same log type and object oid. Log numbers are
        /// not compared for equality because the pair check already covers them.
        /// </summary>
        public bool IsClearingSpecifiedAlarmLog(dbLogEntry alarmLog, dbLogEntry clearingLog)
        {
            if (!IsNotNull(alarmLog, clearingLog)) return false;
            // correlated log
            if (!IsClearingSpecifiedAlarmLogNumber(alarmLog.LogNumber, clearingLog.LogNumber)) return false;
            // logA is older or equal
            if (!IsNewerLog(alarmLog, clearingLog)) return false;
            // types 
            if (!alarmLog.IsAlarm || clearingLog.IsAlarm) return false;
            // logs present
            if (!IsSameLogType(alarmLog, clearingLog)) return false;
            // local unique id's are same
            if (!IsSameObjectOid(alarmLog, clearingLog)) return false;
            return true;
        }

        #region Interface methods

        public IEnumerable<PollingLogNumber> GetClearableAlarmLogNumbers(PollingLogNumber clearingLogNumber)
        {
            // ToList takes a snapshot in key order; the result is empty when no alarm maps to this
            // clearing number.
            return m_ClearableAlarmLogs.Where(clearableAlarmLog =>
                                              clearableAlarmLog.Value == clearingLogNumber
                                              ).Select(clearableAlarmLog =>
                                             clearableAlarmLog.Key
                                             ).ToList();
        }

        #endregion

        #region Private helper methods

        //
        // Extended checks
        //
        /// <summary>
        /// Is defined. 
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        private static bool IsNotNull(dbLogEntry log)
        {
            return log != null;
        }
        /// <summary>
        /// Is defined. 
        /// </summary>
        /// <param name="logA"></param>
        /// <param name="logB"></param>
        /// <returns></returns>
        private static bool IsNotNull(dbLogEntry logA, dbLogEntry logB)
        {
            return IsNotNull(logA) && IsNotNull(logB);
        }
        /// <summary>
        /// logA is older or equal to logB. 
        /// </summary>
        /// <param name="logA"></param>
        /// <param name="logB"></param>
        /// <returns></returns>
        private static bool IsNewerLog(dbLogEntry logA, dbLogEntry logB)
        {
            // A lower or equal Oid passes, whatever the method name suggests.
            return logA.Oid <= logB.Oid;
        }
        /// <summary>
        /// Same log types for both logs. 
        /// </summary>
        /// <param name="logA"></param>
        /// <param name="logB"></param>
        /// <returns></returns>
        private static bool IsSameLogType(dbLogEntry logA, dbLogEntry logB)
        {
            return logA.Logtype == logB.Logtype;
        }
        /// <summary>
        /// Same log numbers for both logs. 
        /// </summary>
        /// <param name="logA"></param>
        /// <param name="logB"></param>
        /// <returns></returns>
        private static bool IsSameLogNumber(dbLogEntry logA, dbLogEntry logB)
        {
            return logA.LogNumber == logB.LogNumber;
        }
        /// <summary>
        /// Same log oid object id for both logs. 
        /// </summary>
        /// <param name="logA"></param>
        /// <param name="logB"></param>
        /// <returns></returns>
        private static bool IsSameObjectOid(dbLogEntry logA, dbLogEntry logB)
        {
            // Compares what ObjectOidFromLog extracts from each log, not the log Oid itself.
            return LogEntryFormatter.ObjectOidFromLog(logA) == LogEntryFormatter.ObjectOidFromLog(logB);
        }
        /// <summary>
        /// Clearing log number. 
        /// </summary>
        /// <param name="clearingLogNumber"></param>
        /// <returns></returns>
        private bool IsClearingLogNumber(PollingLogNumber clearingLogNumber)
        {
            return m_ClearableAlarmLogs.Any(l => l.Value == clearingLogNumber);
        }
        /// <summary>
        /// Specific clearing log number. 
        /// </summary>
        /// <param name="alarmLogNumber"></param>
        /// <param name="clearingLogNumber"></param>
        /// <returns></returns>
        private bool IsClearingSpecifiedAlarmLogNumber(PollingLogNumber alarmLogNumber, PollingLogNumber clearingLogNumber)
        {
            // True only when this alarm number maps to exactly this clearing number.
            return m_ClearableAlarmLogs.Any(l => l.Key == alarmLogNumber && l.Value == clearingLogNumber);
        }

        #endregion
    }
}
