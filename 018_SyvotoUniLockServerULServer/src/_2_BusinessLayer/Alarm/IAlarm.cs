/*
 * An alarm that can be checked, fed log entries and asked for its next check time. It is compared
 * to other alarms by equality, raises AlarmLog with a log entry, and reports through Remove
 * whether it should be removed.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public interface IAlarm : IEquatable<IAlarm>
    {
        event Action<dbLogEntry> AlarmLog;
        bool Remove { get; }
        void Check();

        DateTime GetNextCheckTime();

        void AddLogEntry(dbLogEntry log);
    }
}
