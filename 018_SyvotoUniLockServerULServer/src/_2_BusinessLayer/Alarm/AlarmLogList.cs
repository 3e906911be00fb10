/*
 * Keeps a thread-safe list of alarms in which an alarm is unique under Equals: adding one first
 * removes any equal alarms, then attaches the alarm's AlarmLog event to the factory's log module's
 * SendAlarm and raises AlarmAdded. Every path that removes an alarm detaches that handler first.
 * Alarms whose Remove flag is set are dropped in bulk by RemoveOldAlarms, and log entries are
 * fanned out to every held alarm. All reads and writes lock the collection's SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmLogList : IAlarmLogList, IEnumerable<IAlarm>
    {
        #region [ Constructor ]

        public AlarmLogList(IAlarmLogFactory factory)
        {
            m_Factory = factory;
            m_Alarms = new SynchronizedCollection<IAlarm>();
        }

        #endregion [ Constructor ]

        #region [ Events ]

        public event Action<IAlarm> AlarmAdded;

        #endregion [ Events ]

        #region [ Properties ]

        public int Count
        {
            get
            {
                lock (m_Alarms.SyncRoot)
                    return m_Alarms.Count;
            }
        }

        #endregion [ Properties ]

        #region [ Public methods ]

        /// <summary>
        /// Removing equals and adding happen under separate locks, and AlarmAdded is raised after
        /// both, outside any lock.
        /// </summary>
        public void Add(IAlarm alarm)
        {
            RemoveSameAlarms(alarm);
            AddAlarm(alarm);

            AlarmAdded?.Invoke(alarm);
        }

        public bool Contains(IAlarm alarm)
        {
            lock (m_Alarms.SyncRoot)
                return m_Alarms.Contains(alarm);
        }

        public void Clear()
        {
            lock (m_Alarms.SyncRoot)
                m_Alarms.Clear();
        }

        /// <summary>
        /// Equality here is the alarm's own Equals, the same test used by Add to replace older
        /// alarms.
        /// </summary>
        public bool HasSameAlarm(IAlarm alarm)
        {
            bool foundSameAlarm = false;

            lock (m_Alarms.SyncRoot)
            {
                if (m_Alarms.Any(a => a.Equals(alarm)))
                    foundSameAlarm = true;
            }

            return foundSameAlarm;
        }

        // Remove alarms flagged for removal

        public void RemoveOldAlarms()
        {
            // The candidates are snapshotted under the lock first, so each removal runs on a fixed
            // list rather than on a collection being changed.
            foreach (var alarm in GetAlarmsToRemove())
                RemoveAlarm(alarm);
        }

        // Add log entry to all existing alarms

        public void AddLogEntry(dbLogEntry log) 
        {
            lock(m_Alarms.SyncRoot)
                foreach (var alarm in m_Alarms)
                    alarm.AddLogEntry(log);
        }

        // Return a copy of this list

        public SynchronizedCollection<IAlarm> GetAlarms()
        {
            // The copy gets its own item list but shares this list's SyncRoot, so locking either
            // one blocks the other.
            lock (m_Alarms.SyncRoot)
                return new SynchronizedCollection<IAlarm>(m_Alarms.SyncRoot, m_Alarms);
        }

        #endregion [ Public methods ]

        #region [ IEnumerable ]

        /// <summary>
        /// Both enumerators come straight from the underlying collection, not from a copy such as
        /// GetAlarms returns.
        /// </summary>
        System.Collections.Generic.IEnumerator<IAlarm> System.Collections.Generic.IEnumerable<IAlarm>.GetEnumerator()
        {
            return m_Alarms.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Alarms.GetEnumerator();
        }

        #endregion [ IEnumerable ]

        #region [ Private methods ]

        void AddAlarm(IAlarm alarm) 
        {
            // Unhooking first keeps a handler that is already attached for this module from being
            // attached a second time.
            UnhookAlarmEvents(alarm);
            HookAlarmEvents(alarm);
            m_Alarms.Add(alarm);
        }

        void HookAlarmEvents(IAlarm alarm)
        {
            // With no factory, alarms are stored and removed without any event wiring.
            if (m_Factory != null)
            {
                alarm.AlarmLog += m_Factory.GetAlarmLogModule().SendAlarm;
            }
        }

        void UnhookAlarmEvents(IAlarm alarm)
        {
            if (m_Factory != null)
            {
                alarm.AlarmLog -= m_Factory.GetAlarmLogModule().SendAlarm;
            }
        }

        void RemoveSameAlarms(IAlarm alarm)
        {
            lock (m_Alarms.SyncRoot)
                foreach (var oldAlarm in m_Alarms.Where(a => a.Equals(alarm)).ToList())
                    RemoveAlarm(oldAlarm);
        }

        void RemoveAlarm(IAlarm alarm)
        {
            UnhookAlarmEvents(alarm);
            m_Alarms.Remove(alarm);
        }

        List<IAlarm> GetAlarmsToRemove()
        {
            List<IAlarm> resultList;

            // Find alarm which should be removed

            lock (m_Alarms.SyncRoot)
                resultList = m_Alarms.Where(a => a.Remove).ToList();

            // Return found alarms

            return resultList;
        }

        #endregion [ Private methods ]

        #region [ Private members ]

        /// <summary>
        /// May be null; the hook and unhook methods check it before each use.
        /// </summary>
        readonly IAlarmLogFactory                       m_Factory;
        readonly SynchronizedCollection<IAlarm>         m_Alarms;

        #endregion [ Private members ]
    }
}
