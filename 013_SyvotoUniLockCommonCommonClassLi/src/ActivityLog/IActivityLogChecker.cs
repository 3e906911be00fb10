/*
 * Declares three queries that match clearing logs against alarm logs: by one log, by a pair of
 * logs, or by log number.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Tells which logs clear which alarm logs.
    /// </summary>
    public interface IActivityLogChecker
    {
        bool IsClearingLog(dbLogEntry log);
        bool IsClearingSpecifiedAlarmLog(dbLogEntry alarmLog, dbLogEntry clearingLog);
        /// <summary>
        /// Returns a sequence because one clearing number can clear several alarm numbers, as in
        /// the default table.
        /// </summary>
        IEnumerable<PollingLogNumber> GetClearableAlarmLogNumbers(PollingLogNumber clearingLogNumber);
    }
}
