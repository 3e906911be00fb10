/*
 * A display entry for one alarm chain. The inherited fields come from the chain's newest alarm
 * log, and the original and newest logs, a copy of the sub-log map and the cleared flag come from
 * an LDAlarmLogsBySource. Update refreshes both parts on the same instance, and GetLogsBySource
 * builds a fresh, independent LDAlarmLogsBySource from this one. Reset is a caller-owned flag that
 * neither constructor nor Update sets except at creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    public class LDLogEntryGrouping : LDLogEntry, IEquatable<LDLogEntryGrouping>
    {
        /// <summary>
        /// Holds a copy taken from the source's SubLogIds getter, so changes here do not reach the
        /// source.
        /// </summary>
        private Dictionary<long, long?> m_SubLogIds;

        /// <summary>
        /// The base fields, including UniqueId, describe the newest alarm log, not the original
        /// one.
        /// </summary>
        public LDLogEntryGrouping(LDAlarmLogsBySource logsBySource) : base(logsBySource.NewestAlarmLog)
        {
            Reset = false;
            InitPrivate(logsBySource);
        }

        public bool Reset { get; set; } //Flag is used to tell that this alarm is 'newly reset' since the last poll, thus can be visualized differently from older alarms since we display all alarms now
        public LDLogEntryId OriginalAlarmLog { get; private set; }
        public LDLogEntryId NewestAlarmLog { get; private set; }
        public bool IsCleared { get; private set; }

        public Dictionary<long, long?> SubLogIds
        {
            get
            {
                var cloneInstance = new Dictionary<long, long?>();
                lock (m_SubLogIds)
                {
                    cloneInstance = new Dictionary<long, long?>(m_SubLogIds);
                }
                return cloneInstance;
            }
        }

        #region Iequatable, equal and hashcode overrides

        public bool Equals(LDLogEntryGrouping other)
        {
            if (other == null)
                return false;

            // Compares the newest log's UniqueId, the same value the inherited hash uses.
            return UniqueId.Equals(other.UniqueId);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LDLogEntryGrouping);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Ids that are absent are ignored. IsCleared is not recomputed.
        /// </summary>
        public void Remove(long logId)
        {
            lock (m_SubLogIds)
            {
                if (m_SubLogIds.ContainsKey(logId))
                    m_SubLogIds.Remove(logId);
            }
        }

        public LDLogEntryGrouping Update(LDAlarmLogsBySource logsBySource)
        {
            // The base Init refreshes the inherited fields from the new newest log; Reset keeps
            // its current value.
            Init(logsBySource.NewestAlarmLog);

            lock (m_SubLogIds)
            {
                // The map is replaced with a new copy from the source, not merged.
                InitPrivate(logsBySource);
            }
            return this;
        }

        public LDAlarmLogsBySource GetLogsBySource()
        {
            // Goes through the LDAlarmLogsBySource constructor that copies this grouping's map and
            // recomputes IsCleared.
            return new LDAlarmLogsBySource(this);
        }

        private void InitPrivate(LDAlarmLogsBySource logsBySource)
        {
            OriginalAlarmLog = logsBySource.OriginalAlarmLog;
            NewestAlarmLog = logsBySource.NewestAlarmLog;
            m_SubLogIds = logsBySource.SubLogIds ?? new Dictionary<long, long?>();
            IsCleared = logsBySource.IsCleared;
        }
     }
}
