using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    /// Cache of logs keyed by Oid and of groupings keyed by the Oid of their original alarm log.
    /// m_Logs holds alarm logs and the non-alarm logs their groupings refer to. All dictionary
    /// access goes through m_LockObject.
    /// </summary>
    public class AlarmLogContainer : IAlarmLogContainer
    {
        /// <summary>
        /// One lock guards both dictionaries so that a log and its grouping always change together.
        /// </summary>
        readonly object m_LockObject;
        readonly Dictionary<long, LDLogEntry> m_Logs;
        readonly Dictionary<long, LDLogEntryGrouping> m_LogGroupings;

        public AlarmLogContainer()
        {
            m_LockObject = new object();

            m_Logs = new Dictionary<long, LDLogEntry>();
            m_LogGroupings = new Dictionary<long, LDLogEntryGrouping>();
        }

        public event Action<LDLogEntry, LDLogEntryGrouping> Updated;
        public event Action<int> Removed;
        public event Action<PollingLogCategory, CheckState> UpdatedStatisticsReset;
        public event Action<LDLogEntryGrouping> UpdatedGroupingReset;

        /// <summary>
        /// the number of logs in the container
        /// </summary>
        public int Count
        {
            get
            {
                lock (m_LockObject)
                {
                    // NOTE: Only the alarm logs are counted, because the container
                    // also holds non-alarm logs that belong to the alarms.
                    return m_Logs.Count(l => l.Value.IsAlarm);
                }
            }
        }

        /// <summary>
        /// Initializes the container with the specified logs and sublogs.
        /// </summary>
        /// <param name="logs">the logs to be added</param>
        /// <param name="logsBySources">the sublogs</param>
        public void Initialize(IList<LDLogEntryId> logs,
                               IList<LDAlarmLogsBySource> logsBySources)
        {
            // Both dictionaries are cleared and refilled under a single lock, and no events are
            // raised. Readers see either the old content or the new, never a mix.
            lock (m_LockObject)
            {
                // Initialize the logs
                m_Logs.Clear();
                foreach (LDLogEntryId log in logs)
                {
                    AddLog(log);
                }

                // Initialize the sublogs
                m_LogGroupings.Clear();
                foreach (LDAlarmLogsBySource logsBySource in logsBySources)
                {
                    AddLogGrouping(logsBySource);
                }
            }
        }

        /// <summary>
        /// Updates the container with the specified log and its sublogs.
        /// </summary>
        /// <param name="log">the log to be updated</param>
        /// <param name="logsBySource">the sublog</param>
        public void Update(LDLogEntryId log, LDAlarmLogsBySource logsBySource)
        {
            LDLogEntry updatedLog;
            LDLogEntryGrouping updatedLogGrouping;

            lock (m_LockObject)
            {
                // Update the log
                updatedLog = AddLog(log);
                // Update the sublogs
                updatedLogGrouping = ContainsLogGrouping(logsBySource.OriginalAlarmLog.Value.Oid) ?
                                        UpdateLogGrouping(logsBySource) :
                                        AddLogGrouping(logsBySource);
            }

            // Updated is raised after the lock is released. The reset and removal events, by
            // contrast, are raised while it is held.
            NotifyUpdated(updatedLog, updatedLogGrouping);
        }

        /// <summary>
        /// Removes the specified logs from the container.
        /// </summary>
        /// <param name="logIds">the list of logs</param>
        public void Remove(IList<long> logIds)
        {
            lock (m_LockObject)
            {
                // Remove logs
                int removedLogs = logIds.Count(RemoveLogGrouping);

                // Cleanup logs
                CleanupLogs();

                // Removed is raised only when at least one id matched. It is raised while the lock
                // is held.
                if (removedLogs > 0)
                {
                    NotifyRemoved(removedLogs);
                }
            }
        }

        /// <summary>
        /// Retrieves all logs from the container.
        /// </summary>
        /// <returns>the list of logs</returns>
        public IList<LDLogEntry> GetAllLogs()
        {
            // Copies the values to a new list so that the dictionary is not exposed directly
            lock (m_LockObject)
            {
                return m_Logs.Values.ToList();
            }
        }

        /// <summary>
        /// Retrieves the log for a desired log id.
        /// </summary>
        /// <param name="logId">the log id</param>
        /// <returns>
        /// the log if it exists, null otherwise
        /// </returns>
        public LDLogEntry GetLog(uint logId)
        {
            lock (m_LockObject)
            {
                // Linear search matching Oid against the widened id, not a key lookup.
                return m_Logs.Values.FirstOrDefault(l => l.Oid == logId);
            }
        }

        /// <summary>
        /// Retrieves all log groupings from the container.
        /// </summary>
        /// <returns>the list of log groupings</returns>
        public IList<LDLogEntryGrouping> GetAllLogGroupings()
        {
            // Copies the values to a new list so that the dictionary is not exposed directly
            lock (m_LockObject)
            {
                // The list is a new copy, but groupings are reference objects, so a caller sees
                // the same instances that UpdateReset changes.
                return m_LogGroupings.Values.ToList();
            }
        }

        /// <summary>
        /// Retrieves the log grouping for a desired log grouping id.
        /// </summary>
        /// <param name="logGroupingId">the log grouping id</param>
        /// <returns>
        /// the log grouping if it exists, null otherwise
        /// </returns>
        public LDLogEntryGrouping GetLogGrouping(uint logGroupingId)
        {
            lock (m_LockObject)
            {
                // Linear search on the original alarm log's Oid.
                return m_LogGroupings.Values.FirstOrDefault(o => o.OriginalAlarmLog.Value.Oid == logGroupingId);
            }
        }

        /// <summary>
        /// Updates the logs of a desired log category with the specified reset.
        /// </summary>
        /// <param name="logCategory">the log category</param>
        /// <param name="reset">determines whether the logs shall be set to reset</param>
        public void UpdateReset(PollingLogCategory logCategory, bool reset)
        {
            lock (m_LockObject)
            {
                // Search for logs of the desired log category
                IList<LDLogEntryGrouping> logGroupings = m_LogGroupings.Values.Where(o => o.LogCategory == logCategory)
                                                                              .ToList();

                // Update the found logs
                if (logGroupings.Any())
                {
                    foreach (LDLogEntryGrouping logGrouping in logGroupings)
                    {
                        logGrouping.Reset = reset;
                        // One grouping event is raised per grouping, then a single statistics
                        // event with the combined state.
                        NotifyUUpdatedGroupingReset(logGrouping);
                    }

                    NotifyUpdatedStatisticsReset(logCategory, GetReset(logCategory));
                }
            }
        }

        /// <summary>
        /// Updates the logs of a desired log grouping with the specified reset.
        /// </summary>
        /// <param name="logGroupingId">the log grouping id</param>
        /// <param name="reset">determines whether the logs shall be set to reset</param>
        public void UpdateReset(uint logGroupingId, bool reset)
        {
            lock (m_LockObject)
            {
                // Update the log grouping
                if (ContainsLogGrouping(logGroupingId))
                {
                    LDLogEntryGrouping logGrouping = m_LogGroupings[logGroupingId];
                    // Only an existing grouping is changed. An unknown id or a null entry leaves
                    // everything as it was and raises nothing.
                    if (logGrouping != null)
                    {
                        logGrouping.Reset = reset;
                        NotifyUUpdatedGroupingReset(logGrouping);
                        NotifyUpdatedStatisticsReset(logGrouping.LogCategory, GetReset(logGrouping.LogCategory));
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the common reset flag of all logs in a desired log category.
        /// </summary>
        /// <param name="logCategory">the log category</param>
        /// <returns>
        /// <see cref="CheckState.Checked"/>:       The flag is set for all logs in the log category
        /// <see cref="CheckState.Unchecked"/>:     The flag is reset for all logs in the log category or there are no logs
        /// <see cref="CheckState.Indeterminate"/>: There is no common status
        /// </returns>
        public CheckState GetReset(PollingLogCategory logCategory)
        {
            lock (m_LockObject)
            {
                // Search for logs of the desired log category
                IList<LDLogEntryGrouping> logGroupings = m_LogGroupings.Values.Where(o => o.LogCategory == logCategory)
                                                                              .ToList();

                // No logs or all logs have flag unset
                if (!logGroupings.Any() ||
                    logGroupings.Count(o => !o.Reset) == logGroupings.Count)
                {
                    return CheckState.Unchecked;
                }
                // All logs have flag set
                if (logGroupings.Count(o => o.Reset) == logGroupings.Count)
                {
                    return CheckState.Checked;
                }
                return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Retrieves the log ids for all logs with reset.
        /// </summary>
        /// <returns>
        /// the log ids of all logs with reset
        /// </returns>
        public IList<long> GetLogIdsForReset()
        {
            lock (m_LockObject)
            {
                // Only sub-log keys of reset groupings are collected. A grouping's own key appears
                // only if it is also one of its sub-log keys.
                return m_LogGroupings.Values.Where(logGrouping => logGrouping.Reset)
                                            .SelectMany(logGrouping => logGrouping.SubLogIds.Keys)
                                            .ToList();
            }
        }

        LDLogEntry AddLog(LDLogEntryId log)
        {
            // Overwrites any entry with the same Oid, so a repeated id keeps only the last log.
            return m_Logs[log.Value.Oid] = new LDLogEntry(log);
        }

        bool ContainsLogGrouping(long logGroupingId)
        {
            return m_LogGroupings.ContainsKey(logGroupingId);
        }

        LDLogEntryGrouping AddLogGrouping(LDAlarmLogsBySource logsBySource)
        {
            return m_LogGroupings[logsBySource.OriginalAlarmLog.Value.Oid] = new LDLogEntryGrouping(logsBySource);
        }

        LDLogEntryGrouping UpdateLogGrouping(LDAlarmLogsBySource logsBySource)
        {
            return m_LogGroupings[logsBySource.OriginalAlarmLog.Value.Oid].Update(logsBySource);
        }

        /// <summary>
        /// The id may be a grouping key, which is the Oid of the original alarm log, or a sub-log
        /// id inside some grouping. Returns true only if it matched one of these. An id that is
        /// unknown or was already removed returns false.
        /// </summary>
        bool RemoveLogGrouping(long logId)
        {
            bool targetLogGroupingExists = false;

            // Search for target log grouping
            LDLogEntryGrouping targetLogGrouping = m_LogGroupings.ContainsKey(logId) ?
                                                            m_LogGroupings[logId] :
                                                            m_LogGroupings.FirstOrDefault(x => x.Value.SubLogIds.ContainsKey(logId)).Value;

            if (m_LogGroupings.ContainsKey(logId))
            {
                // Remove the log grouping
                if (targetLogGrouping.SubLogIds.Count <= 1)
                {
                    m_LogGroupings.Remove(logId);
                    m_Logs.Remove(logId);
                    targetLogGroupingExists = true;
                }
                // Remove only the log from the log grouping
                else
                {
                    // With several sub-logs, only this id leaves the grouping. The grouping's
                    // Reset is cleared and the grouping is rebuilt from its remaining content, and
                    // a statistics event is raised because the category's combined state may have
                    // changed.
                    targetLogGrouping.Remove(logId);
                    m_Logs.Remove(logId);
                    targetLogGrouping.Reset = false;
                    UpdateLogGrouping(targetLogGrouping.GetLogsBySource());
                    NotifyUpdatedStatisticsReset(targetLogGrouping.LogCategory, GetReset(targetLogGrouping.LogCategory));
                    targetLogGroupingExists = true;
                }
            }
            else
            {
                if (targetLogGrouping != null)
                {
                    targetLogGrouping.Remove(logId);
                    m_Logs.Remove(logId);
                    targetLogGrouping.Reset = false;
                    UpdateLogGrouping(targetLogGrouping.GetLogsBySource());
                    NotifyUpdatedStatisticsReset(targetLogGrouping.LogCategory, GetReset(targetLogGrouping.LogCategory));
                    targetLogGroupingExists = true;
                }
            }

            // If the parent grouping has no subgroupings anymore, then it joins the fate of the subgrouping
            if (targetLogGroupingExists && !targetLogGrouping.SubLogIds.Any())
            {
                m_LogGroupings.Remove(targetLogGrouping.OriginalAlarmLog.Value.Oid);
            }

            return targetLogGroupingExists;
        }

        void CleanupLogs()
        {
            // Retrieve logs that can be cleaned up
            IList<long> lostLogs = GetLogIdsWithoutGrouping();

            // Cleanup the logs
            foreach (long logId in lostLogs)
            {
                m_Logs.Remove(logId);
            }
        }

        /// <summary>
        /// Logs present in m_Logs but referenced by no grouping. Example: logs {1,2,3}, referenced
        /// {1,3} gives {2}.
        /// </summary>
        List<long> GetLogIdsWithoutGrouping()
        {
            List<long> logIds = GetAllLogIds();
            List<long> subLogIds = GetLogIdsWithGrouping();
            logIds.RemoveAll(i => subLogIds.Contains(i));

            return logIds;
        }

        List<long> GetAllLogIds()
        {
            return m_Logs.Values.Select(log => log.Oid)
                                .ToList();
        }

        List<long> GetLogIdsWithGrouping()
        {
            List<long> logIds = new ListWithEvents<long>();

            foreach (KeyValuePair<long, long?> subLog in m_LogGroupings.Values.SelectMany(g => g.SubLogIds))
            {
                // A sub-log's key and its non-null value both count as referenced, so neither log
                // is cleaned up.
                if (subLog.Value.HasValue)
                {
                    logIds.Add((uint)subLog.Value.Value);
                }

                logIds.Add(subLog.Key);
            }

            return logIds;
        }

        /// <summary>
        /// Handler exceptions are traced and swallowed, so a failing listener cannot abort the
        /// operation that raised the event, such as the removal loop.
        /// </summary>
        void NotifyUpdated(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            try
            {
                Updated?.Invoke(log, logGrouping);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogContainer::NotifyUpdated  Exception  {0}", ex.ToString());
            }
        }

        void NotifyRemoved(int count)
        {
            try
            {
                Removed?.Invoke(count);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogContainer::NotifyRemoved  Exception  {0}", ex.ToString());
            }
        }

        void NotifyUpdatedStatisticsReset(PollingLogCategory logCategory, CheckState reset)
        {
            try
            {
                UpdatedStatisticsReset?.Invoke(logCategory, reset);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogContainer::NotifyUpdatedStatisticsReset  Exception  {0}", ex.ToString());
            }
        }

        void NotifyUUpdatedGroupingReset(LDLogEntryGrouping logGrouping)
        {
            try
            {
                UpdatedGroupingReset?.Invoke(logGrouping);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogContainer::NotifyUUpdatedGroupingReset  Exception  {0}", ex.ToString());
            }
        }
    }
}
