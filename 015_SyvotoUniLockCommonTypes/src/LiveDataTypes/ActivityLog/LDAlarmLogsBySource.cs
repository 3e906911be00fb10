/*
 * Tracks one alarm chain for a source, built from a single alarm log, from an LDLogEntryGrouping
 * or as a clone. The sub-log map holds each alarm log id and the id of the log that cleared it.
 * Add and Remove change that map, and IsCleared is recomputed from the highest alarm id after each
 * change. Every access to the map locks on the map itself, and the public getter hands out a copy.
 * Equality depends only on the original alarm's Oid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.ActivityLog;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    [DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
    public class LDAlarmLogsBySource : IEquatable<LDAlarmLogsBySource>, ICloneable
    {
        /// <summary>
        /// Key is an alarm log Oid; value is the Oid of the non-alarm log that cleared it, or null
        /// while it is still uncleared.
        /// </summary>
        [DataMember]
        private readonly Dictionary<long, long?> m_SubLogIds;

        /// <summary>
        /// A single alarm acts as both the original and the newest log and is stored as uncleared.
        /// </summary>
        public LDAlarmLogsBySource(LDLogEntryId log) : this(log, log, new Dictionary<long, long?> { { log.Value.Oid, null } })
        {

        }

        /// <summary>
        /// Takes a <see cref="LDLogEntryGrouping"/> and initializes a new (unique) instance, so it's "complete", and breaks the link to (child-) parent
        /// </summary>
        /// <param name="source"></param>
        public LDAlarmLogsBySource(LDLogEntryGrouping source) : this(source.OriginalAlarmLog, source.NewestAlarmLog, source.SubLogIds)
        {

        }
        /// <summary>
        /// The dictionary is stored without copying. Every caller shown passes a fresh one, either
        /// a new literal or the copying SubLogIds getter, so no two instances share it.
        /// </summary>
        private LDAlarmLogsBySource(LDLogEntryId originalAlarmLog, LDLogEntryId newestAlarmLog, Dictionary<long, long?> subLogIds)
        {
            ObjectOid = originalAlarmLog.Value.ObjectOidFromLog();
            LogCategory = originalAlarmLog.LogCategory;
            OriginalAlarmLog = originalAlarmLog;
            NewestAlarmLog = newestAlarmLog;
            //Note that the keys (ids) of this dictionary is used for key (id) and parent-id purpose, hence why the initializing function should be privatized
            m_SubLogIds = subLogIds ?? new Dictionary<long, long?>();
            // Cleared when the highest alarm id has a clearing id above it. {10: null, 15: 20}
            // gives 15 < 20, which is true; {10: 12, 15: null} gives 15 < 0, which is false.
            IsCleared = MaxAlarmLogId() < MaxClearingLogId();
        }

        [DataMember]
        public long ObjectOid { get; private set; }
        [DataMember]
        public PollingLogCategory LogCategory { get; private set; }
        [DataMember]
        public LDLogEntryId OriginalAlarmLog { get; private set; }
        [DataMember]
        public LDLogEntryId NewestAlarmLog { get; private set; }
        [DataMember]
        public bool IsCleared { get; private set; }

        /// <summary>
        /// The copy is made under the lock, so callers can neither change internal state nor see
        /// the map half-updated.
        /// </summary>
        public Dictionary<long, long?> SubLogIds { get { var cloneInstance = new Dictionary<long, long?>(); lock (m_SubLogIds) { cloneInstance = new Dictionary<long, long?>(m_SubLogIds); } return cloneInstance; } }

        #region Iequatable, equal and hashcode overrides

        public bool Equals(LDAlarmLogsBySource other)
        {
            if (other == null)
                return false;

            // Two instances with the same original alarm are equal even if their newest logs or
            // sub-logs differ. GetHashCode uses the same key.
            return OriginalAlarmLog.Value.Oid.Equals(other.OriginalAlarmLog.Value.Oid);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LDAlarmLogsBySource);
        }
        public override int GetHashCode()
        {
            return OriginalAlarmLog.Value.Oid.GetHashCode();
        }
        #endregion

        public object Clone()
        {
            // SubLogIds already returns a copy, so the clone gets its own map.
            return new LDAlarmLogsBySource(OriginalAlarmLog, NewestAlarmLog, SubLogIds);
        }
            
        public bool Add(LDLogEntryId log)
        {
            // An alarm becomes the newest log and is stored as uncleared. Re-adding an existing
            // Oid resets its clearing id to null.
            if (log.Value.IsAlarm)
            {
                NewestAlarmLog = log;
                lock (m_SubLogIds)
                {
                    m_SubLogIds[log.Value.Oid] = null;
                }
            }
            else
            {
                lock (m_SubLogIds)
                {
                    // A non-alarm log clears only the highest alarm id; with no alarms stored it
                    // is ignored.
                    if (m_SubLogIds.Any())
                        m_SubLogIds[m_SubLogIds.Keys.Max()] = log.Value.Oid;
                }
            }
            IsCleared = MaxAlarmLogId() < MaxClearingLogId();
            // Always returns true.
            return true;
        }

        public bool Remove(long logId)
        {
            // Monitor locks are reentrant, so the Max helpers can take the same lock again inside
            // this block.
            lock (m_SubLogIds)
            {
                if (!m_SubLogIds.ContainsKey(logId))
                    return false;

                m_SubLogIds.Remove(logId);
                // Removing the highest key makes IsCleared depend on the next-highest one.
                // NewestAlarmLog is not changed.
                IsCleared = MaxAlarmLogId() < MaxClearingLogId();
                return true;
            }
        }

        /// <summary>
        /// Finds the latest alarms log id
        /// </summary>
        /// <returns>The latest alarms log id, else 0</returns>
        private long MaxAlarmLogId()
        {
            lock (m_SubLogIds)
            {
                // An empty map gives 0, so IsCleared becomes 0 < 0, which is false.
                return m_SubLogIds.Any() ? m_SubLogIds.Keys.Max() : 0;
            }
        }

        /// <summary>
        /// Finds the latest clearing log id
        /// </summary>
        /// <returns>The latest clearing log id, else 0</returns>
        private long MaxClearingLogId()
        {
            lock (m_SubLogIds)
            {
                // An uncleared alarm has a null value, which counts as 0 here.
                return m_SubLogIds.Any() ? m_SubLogIds[m_SubLogIds.Keys.Max()].GetValueOrDefault() : 0;
            }
        }
    }
}
