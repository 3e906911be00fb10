/*
 * Ties the alarm parts together: one factory hands out the alarm log module, the alarm list, the
 * alarm factory and the alarm checker.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using System;
using System.Collections;
using System.Collections.Generic;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public interface IAlarmLogFactory
    {
        IAlarmLogModule GetAlarmLogModule();

        IAlarmLogList GetAlarmLogList();

        IAlarmFactory GetAlarmFactory();

        IAlarmChecker GetAlarmChecker();
    }

    /// <summary>
    /// An enumerable set of alarms that raises AlarmAdded, can test for an equal alarm, drops old
    /// alarms and passes log entries on. GetAlarms returns a SynchronizedCollection, which locks
    /// each single operation but not a sequence of them.
    /// </summary>
    public interface IAlarmLogList : IEnumerable<IAlarm>
    {
        event Action<IAlarm> AlarmAdded;

        int Count { get; }

        void Add(IAlarm alarm);

        bool Contains(IAlarm alarm);

        void Clear();

        bool HasSameAlarm(IAlarm alarm);

        void RemoveOldAlarms();

        void AddLogEntry(dbLogEntry log);

        SynchronizedCollection<IAlarm> GetAlarms();
    }

    public interface IAlarmLogModule
    {
        int Count { get; }

        /// <summary>
        /// Takes the id of an added activity log entry. Its signature matches
        /// IActivityLogHandler.LogAdded, so it can subscribe to that event.
        /// </summary>
        void OnActivityLogAdded(LDLogEntryId log);

        /// <summary>
        /// Stops all started components in the ALM.
        /// </summary>
        void Stop();

        void SendAlarm(dbLogEntry log);
    }
}
