/*
 * Connects the activity log to the alarm subsystem. Construction subscribes the alarm list to new
 * alarms from the alarm factory and starts the checker, so building a module begins background
 * checking. Each visible activity log entry is first given to the existing alarms and removed
 * alarms are pruned; only then may the factory create a new alarm from it.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmModule : IAlarmLogModule
    {
        private readonly IAlarmLogFactory m_Factory;
        private readonly IActivityLogFactory m_ActivityLogFactory;

        public AlarmModule(IAlarmLogFactory factory, IActivityLogFactory activityLogFactory)
        {
            m_Factory = factory;
            m_ActivityLogFactory = activityLogFactory;

            m_Factory.GetAlarmFactory().NewAlarm += m_Factory.GetAlarmLogList().Add;
            m_Factory.GetAlarmChecker().Start();
        }
        public int Count
        {
            get { return m_Factory.GetAlarmLogList().Count; }
        }

        public void OnActivityLogAdded(LDLogEntryId log)
        {
            var dbLogEntry = log.Value;
            // Entries with ShowLog false never affect alarms.
            if (dbLogEntry.ShowLog == false)
            {
                return;
            }
            CheckIfAlarmsShouldBeRemoved(dbLogEntry);
            CheckIfAlarmShallBeAdded(dbLogEntry);
        }

        public void Stop()
        {
            m_Factory.GetAlarmChecker().Stop();
        }

        /// <summary>
        /// Prunes removed alarms before writing the alarm entry to the activity log. Errors are
        /// traced with the message only and not rethrown.
        /// </summary>
        public void SendAlarm(dbLogEntry alarm)
        {
            try
            {
                m_Factory.GetAlarmLogList().RemoveOldAlarms();
                m_ActivityLogFactory.GetActivityLogHandler().AddLog(alarm);
            }
            catch (System.Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: " + ex.Message));
            }
        }

        private void CheckIfAlarmShallBeAdded(dbLogEntry log)
        {
            m_Factory.GetAlarmFactory().AddLogEntry(log);
        }

        private void CheckIfAlarmsShouldBeRemoved(dbLogEntry log)
        {
            m_Factory.GetAlarmLogList().AddLogEntry(log);
            m_Factory.GetAlarmLogList().RemoveOldAlarms();
        }
    }
}
