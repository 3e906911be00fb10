/*
 * Turns incoming activity log entries into new offline alarms. AddLogEntry looks for the two log
 * numbers that mark a locality going offline and not operational. For those it builds an
 * AlarmLocalityOfflineInTime for that locality, starting from the entry's PC time, and raises
 * NewAlarm with it; other entries are ignored. The poller, database, activity log and time
 * dependencies are passed unchanged to each alarm it builds.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmFactory : IAlarmFactory
    {
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly ITimeController m_TimeController;
        private readonly IActivityLogFactory m_ActivityLogFactory;

        public AlarmFactory(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IActivityLogFactory activityLogFactory, ITimeController timeController = null)
        {
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_ActivityLogFactory = activityLogFactory;
            // Stored as given, possibly null; each alarm then falls back to its own
            // TimeController.
            m_TimeController = timeController;
        }

        public event Action<IAlarm> NewAlarm;

        /// <summary>
        /// Alarms are collected first and raised in the finally block, so a failure while creating
        /// one is traced and any alarm already built is still announced. At most one alarm is
        /// produced per entry.
        /// </summary>
        public void AddLogEntry(dbLogEntry log)
        {
            var alarmList = new List<IAlarm>();
            try
            {
                if (log.LogNumber == PollingLogNumber.ActiveLocalityLostOfflineNotOperational ||
                    log.LogNumber == PollingLogNumber.ActiveLocalityOfflineNotOperationalViaDialInRequest)
                {
                    // this might be the start of a new alarm!
                    if (log.LocalityOid != null)
                    {
                        // An entry without a locality OID produces no alarm.
                        alarmList.Add(CreateAlarmLocalityOfflineInTime(log.LocalityOid.Value, log.PcDateTime));
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
            finally
            {
                foreach (var alarm in alarmList)
                {
                    OnNewAlarm(alarm);
                }
            }
        }

        private void OnNewAlarm(IAlarm alarm)
        {
            // Raising with no subscriber does nothing; AlarmModule subscribes the alarm list's Add
            // here.
            if (NewAlarm != null)
            {
                NewAlarm(alarm);
            }
        }

        private IAlarm CreateAlarmLocalityOfflineInTime(long oid, DateTime logTime)
        {
            // create thew new alarm object
            return new AlarmLocalityOfflineInTime(m_PollerFactory, m_DatabaseFactory, m_ActivityLogFactory, oid, logTime, m_TimeController);
        }
    }
}
