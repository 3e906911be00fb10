/*
 * Represents one pending alarm that fires if a locality stays offline and not operational for five
 * minutes after the log entry that reported it. The constructor picks the alarm log number and
 * sets the due time from live data found through the poller objects finder. If the locality is not
 * found or is not explicitly offline, the alarm is marked for removal right away. Check raises
 * AlarmLog with a new activity log entry and marks the alarm removed if the locality is still
 * offline once the due time has passed. AddLogEntry lets later entries cancel or push back the
 * alarm.
 */
using System;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmLocalityOfflineInTime : IAlarm, IEquatable<IAlarm>
    {
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly PollingLogNumber m_AlarmLogNumber;
        private readonly IActivityLogFactory m_ActivityLogFactory;
        /// <summary>
        /// Fixed at five minutes in the constructor; its Minutes component is also written into the
        /// alarm log entry.
        /// </summary>
        private TimeSpan m_AlarmTimeSpan;
        /// <summary>
        /// Due time in UTC: the reported log time converted to UTC plus m_AlarmTimeSpan, e.g. an
        /// entry at 10:00 UTC gives 10:05 UTC.
        /// </summary>
        private DateTime m_AlarmTime;
        private IActivityLogPCFactory m_LogCreator;
        /// <summary>
        /// Refreshed by each lookup through the poller objects finder and read later by ToString
        /// and GetAlarmLog.
        /// </summary>
        private ILocalityLiveData m_LiveData;

        protected long m_Oid;

        public ITimeController TimeController { get; private set; }

        public event Action<dbLogEntry> AlarmLog;

        public IActivityLogPCFactory LogCreator
        {
            get
            {
                // Created on first use from the database and activity log factories, unless a
                // creator was assigned through the setter.
                return m_LogCreator ?? (m_LogCreator = new ActivityLogPCFactory(m_DatabaseFactory.GetDataManipulationFactory(), m_ActivityLogFactory.GetActivityLogHandler()));
            }
            set
            {
                m_LogCreator = value;
            }
        }

        public AlarmLocalityOfflineInTime(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IActivityLogFactory activityLogFactory, long oid, DateTime logTime, ITimeController timeController = null)
        {
            Remove = false;
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_ActivityLogFactory = activityLogFactory;
            m_Oid = oid;
            TimeController = timeController ?? new TimeController();
            // Picked once at construction, from the locality's last explicit status at this
            // moment.
            m_AlarmLogNumber = GetAlarmLogNumber();

            m_AlarmTimeSpan = new TimeSpan(0, 5, 0);
            SetAlarmTime(logTime);
        }
        public bool Remove
        {
            get;
            protected set;
        }
        /// <summary>
        /// Does nothing once removed or before the due time. Otherwise it reads the current
        /// OnlineStatus: still OfflineNotOperational sends the alarm, and a locality no longer
        /// found removes it. Any other status leaves the alarm in place with a past due time, so
        /// the checker's next wait drops to one second.
        /// </summary>
        public void Check()
        {
            if (Remove)
            {
                return;
            }
            var currentTime = TimeController.GetCurrentUtcTime();
            if (m_AlarmTime > currentTime)
            {
                return;
            }
            if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData(m_Oid, out m_LiveData))
            {
                if (m_LiveData.OnlineStatus.OnlineStatus == ULNodeStatus.OfflineNotOperational)
                {
                    // the locality is still offline!
                    SendAlarm();
                }
            }
            else
            {
                // Locality was not found!
                OnRemoveAlarm();
            }
        }

        /// <summary>
        /// The due time is reported even after removal; the checker takes the minimum over all
        /// alarms in its list.
        /// </summary>
        public DateTime GetNextCheckTime()
        {
            return m_AlarmTime;
        }

        /// <summary>
        /// A failover or failback configuration mismatch removes this alarm whatever its locality.
        /// Apart from that, entries for other localities, or with no locality OID, are ignored. For
        /// this locality, a running or dial-in online entry cancels the alarm, and a new offline
        /// entry restarts the five minutes from that entry's time.
        /// </summary>
        public void AddLogEntry(dbLogEntry log)
        {
            if (log.LogNumber == PollingLogNumber.OutboundFailoverConfigurationMismatch || log.LogNumber == PollingLogNumber.OutboundFailBackConfigurationMismatch)
            {
                OnRemoveAlarm();
            }
            else if (!(log.LocalityOid == m_Oid))
            {
                return;
            }

            if (log.LogNumber == PollingLogNumber.StateChangeToLocalityRunning || log.LogNumber == PollingLogNumber.LocalityOnlineViaDialIn)
            {
                // this locality is now running and the offline alarm should be removed
                OnRemoveAlarm();
            }
            else if (log.LogNumber == PollingLogNumber.ActiveLocalityLostOfflineNotOperational ||
                     log.LogNumber == PollingLogNumber.ActiveLocalityOfflineNotOperationalViaDialInRequest)
            {
                SetAlarmTime(log.PcDateTime);
            }
        }

        /// <summary>
        /// Two alarms are equal when they are the same object, or both are of this type with the
        /// same OID; any other IAlarm, or null, compares unequal.
        /// </summary>
        public bool Equals(IAlarm other)
        {
            if (this == other)
            {
                return true;
            }
            return m_Oid == (other as AlarmLocalityOfflineInTime)?.m_Oid;
        }

        public override string ToString()
        {
            var s = $"AlarmLocalityOfflineInTime: OID = {m_Oid}, LogNumber = {m_AlarmLogNumber} ";
            if (m_LiveData.Name != string.Empty)
            {
                s += $"({m_LiveData.Name})";
            }
            return s;
        }

        /// <summary>
        /// Sets the due time only while live data shows the explicit status OfflineNotOperational.
        /// In every other case, including a throwing lookup whose exception still propagates, the
        /// finally block marks the alarm for removal.
        /// </summary>
        private void SetAlarmTime(DateTime logTime)
        {
            var alarm = false;
            try
            {
                if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData(m_Oid, out m_LiveData) &&
                    m_LiveData.OnlineStatus.OnlineStatusExplicit == ULNodeStatus.OfflineNotOperational)
                {
                    m_AlarmTime = logTime.ToUniversalTime().Add(m_AlarmTimeSpan);
                    alarm = true;
                }
            }
            finally
            {
                if (!alarm)
                {
                    OnRemoveAlarm();
                }
            }
        }

        /// <summary>
        /// Marking removed before raising means each alarm sends at most one log entry, because
        /// Check returns early once Remove is set and nothing clears it.
        /// </summary>
        private void SendAlarm()
        {
            OnRemoveAlarm();
            OnAlarmLog();
        }

        private void OnAlarmLog()
        {
            AlarmLog?.Invoke(GetAlarmLog());
        }

        private void OnRemoveAlarm()
        {
            Remove = true;
        }

        /// <summary>
        /// Builds a technical poller log with the chosen log number, stamped with the locality OID
        /// and name from the latest live data and Minutes set to 5.
        /// </summary>
        private dbLogEntry GetAlarmLog()
        {
            var log = LogCreator.CreatePollerLog(m_AlarmLogNumber, null, null, true, false, AlarmTypes.Technical);
            log.LocalityOid = m_LiveData.OID;
            log.LocalityName = m_LiveData.Name;
            log.Minutes = Convert.ToUInt32(m_AlarmTimeSpan.Minutes);
            return log;
        }

        private PollingLogNumber GetAlarmLogNumber()
        {
            // Default number; the active-locality variant is used only when the last explicit
            // status was OperationalOnlineBusy.
            var logNumber = PollingLogNumber.Locality_InBoundFailOver_Offline;
            if (m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData(m_Oid, out m_LiveData) && m_LiveData.OnlineStatus.LastOnlineStatusExplicit == ULNodeStatus.OperationalOnlineBusy)
            {
                logNumber = PollingLogNumber.Locality_InBoundFailOverActiveLocality_Offline;
            }
            return logNumber;
        }
    }
}
