using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog
{
  /// <summary>
  /// Keeps the alarm logs and their clearing logs by log number and source (AlarmLogsByLogNumber),
  /// keyed by log oid, and reports each change with the new statistics of the log's category.
  /// Callers lock the buffer (ActivityLogHandler does).
  /// </summary>
  public class AlarmLogBuffer : IAlarmLogBuffer
  {
    private readonly IActivityLogChecker m_ActivityLogChecker;
    private readonly IActivityLogComparer m_ActivityLogComparer;
    private readonly SortedList<PollingLogNumber, IAlarmLogsByLogNumber> m_LogsByLogNumber;
    private readonly SortedList<long, LDLogEntryId> m_Logs;

    public AlarmLogBuffer(IActivityLogChecker activityLogChecker)
    {
      m_ActivityLogChecker = activityLogChecker ?? throw new ArgumentNullException(nameof (activityLogChecker));
      m_ActivityLogComparer = new CheckerComparer(activityLogChecker);
      m_LogsByLogNumber = new SortedList<PollingLogNumber, IAlarmLogsByLogNumber>();
      m_Logs = new SortedList<long, LDLogEntryId>();
    }

    public event Action<LDLogEntryId, LDAlarmLogsBySource, LDAlarmLogStatisticsUpdate> Added;

    public event Action<IList<LDAlarmLogsBySource>, IList<LDAlarmLogStatisticsUpdate>, IList<long>> Removed;

    /// <summary>The alarm logs held, counted by their ids in the sources (as the reset takes them).</summary>
    public int Count
    {
      // The id list also holds clearing logs, so its size is not the alarm count.
      get { return m_LogsByLogNumber.Values.Sum(l => l.AlarmCount); }
    }

    public void Clear()
    {
      m_LogsByLogNumber.Clear();
      m_Logs.Clear();
    }

    /// <summary>Refills the buffer with the unreset alarm and clearing logs, oldest first, without events.</summary>
    public void Init(SortedList<long, LDLogEntryId> logs)
    {
      // No events are raised, so listeners must reload the whole state after an init.
      Clear();
      foreach (LDLogEntryId log in logs.Values)
        AddLog(out LDAlarmLogsBySource _, log);
    }

    /// <summary>
    /// Adds an alarm log, or a clearing log that clears a held alarm. Returns false for any other log.
    /// </summary>
    public bool Add(LDLogEntryId log)
    {
      if (!AddLog(out LDAlarmLogsBySource logsBySource, log))
        return false;
      // The statistics are read after the add, so they already count this log.
      Added?.Invoke(log, logsBySource, GetStatisticsUpdate(log.LogCategory));
      return true;
    }

    public void Remove(IList<LDAlarmLogsBySource> logsBySources, IList<long> logIds)
    {
      HashSet<PollingLogCategory> categories = new HashSet<PollingLogCategory>();
      foreach (LDAlarmLogsBySource logsBySource in logsBySources)
      {
        PollingLogNumber logNumber = logsBySource.OriginalAlarmLog.Value.LogNumber;
        IAlarmLogsByLogNumber logsByLogNumber;
        // A source not held here is skipped: its logs stay in m_Logs and its category gets no
        // update, yet the event below still passes every given source and id.
        if (!m_LogsByLogNumber.TryGetValue(logNumber, out logsByLogNumber) || !logsByLogNumber.Remove(logsBySource))
          continue;
        // Dropping an emptied log number keeps it out of Count and the statistics.
        if (logsByLogNumber.SourceCount == 0)
          m_LogsByLogNumber.Remove(logNumber);
        foreach (KeyValuePair<long, long?> subLog in logsBySource.SubLogIds)
        {
          m_Logs.Remove(subLog.Key);
          // The value is the id of the log that cleared this sub log, so both leave the id list
          // together.
          if (subLog.Value.HasValue)
            m_Logs.Remove(subLog.Value.Value);
        }
        categories.Add(logsBySource.LogCategory);
      }
      // Statistics are taken after all removals, one per touched category; a category left with no
      // sources gets a remove update.
      IList<LDAlarmLogStatisticsUpdate> updates = categories.Select(GetStatisticsUpdate).ToList();
      Removed?.Invoke(logsBySources, updates, logIds);
    }

    public List<LDLogEntryId> GetLogs()
    {
      return m_Logs.Values.ToList();
    }

    /// <summary>The sources whose original alarm log id is listed (all with null), by that id.</summary>
    public SortedList<long, LDAlarmLogsBySource> GetLogsBySources(IList<long> logsBySourceIds)
    {
      SortedList<long, LDAlarmLogsBySource> logsBySources = new SortedList<long, LDAlarmLogsBySource>();
      foreach (IAlarmLogsByLogNumber logsByLogNumber in m_LogsByLogNumber.Values)
        foreach (LDAlarmLogsBySource logsBySource in logsByLogNumber.Get(logsBySourceIds))
          logsBySources[logsBySource.OriginalAlarmLog.Value.Oid] = logsBySource;
      return logsBySources;
    }

    public List<LDAlarmLogStatistics> GetLogStatistics()
    {
      // A category whose logs remain only under log numbers with no sources yields null and is
      // left out.
      return m_Logs.Values.Select(l => l.LogCategory).Distinct()
        .Select(GetStatistics).Where(s => s != null).ToList();
    }

    private bool AddLog(out LDAlarmLogsBySource logsBySource, LDLogEntryId log)
    {
      logsBySource = null;
      // Logs without an entry are neither alarms nor clearing logs here, so they are rejected.
      if (log == null || log.Value == null)
        return false;
      bool added = false;
      if (log.Value.IsAlarm)
      {
        IAlarmLogsByLogNumber logsByLogNumber;
        if (!m_LogsByLogNumber.TryGetValue(log.Value.LogNumber, out logsByLogNumber))
        {
          // The entry is stored before its Add is tried, so a rejected alarm can leave a log
          // number with no sources; GetStatistics skips those by SourceCount.
          logsByLogNumber = new AlarmLogsByLogNumber(m_ActivityLogComparer, log.Value.LogNumber);
          m_LogsByLogNumber.Add(log.Value.LogNumber, logsByLogNumber);
        }
        added = logsByLogNumber.Add(out logsBySource, log);
      }
      else if (m_ActivityLogChecker.IsClearingLog(log.Value))
      {
        // A clearing log clears the first held alarm of the log numbers it clears.
        foreach (PollingLogNumber alarmLogNumber in m_ActivityLogChecker.GetClearableAlarmLogNumbers(log.Value.LogNumber))
        {
          IAlarmLogsByLogNumber logsByLogNumber;
          if (m_LogsByLogNumber.TryGetValue(alarmLogNumber, out logsByLogNumber) && logsByLogNumber.Add(out logsBySource, log))
          {
            added = true;
            // One clearing log clears at most one alarm, the first match in the checker's order of
            // log numbers.
            break;
          }
        }
      }
      // Only accepted logs enter the id list; a log with an oid already held replaces the earlier
      // entry.
      if (added)
        m_Logs[log.Value.Oid] = log;
      return added;
    }

    private LDAlarmLogStatisticsUpdate GetStatisticsUpdate(PollingLogCategory logCategory)
    {
      LDAlarmLogStatistics statistics = GetStatistics(logCategory);
      return statistics == null
        ? LDAlarmLogStatisticsUpdate.GetRemove(logCategory)
        : LDAlarmLogStatisticsUpdate.GetUpdate(logCategory, statistics);
    }

    /// <summary>The counts of one category, described by its newest alarm log; null when it holds none.</summary>
    private LDAlarmLogStatistics GetStatistics(PollingLogCategory logCategory)
    {
      List<IAlarmLogsByLogNumber> logsByLogNumbers = m_LogsByLogNumber.Values
        .Where(l => ActivityLogUtils.GetPollingLogCategory(l.LogNumber) == logCategory && l.SourceCount > 0).ToList();
      if (!logsByLogNumbers.Any())
        return null;
      long maxLogId = logsByLogNumbers.Max(l => l.MaxAlarmLogId);
      LDLogEntryId newestLog;
      // The newest alarm id may have no entry in m_Logs, so the time and text then fall back to
      // empty strings while the id is still reported.
      dbLogEntry newest = m_Logs.TryGetValue(maxLogId, out newestLog) ? newestLog.Value : null;
      return new LDAlarmLogStatistics(logCategory, maxLogId,
        newest != null ? FormatUtils.FormatTime_YMD_HMS(newest.PcDateTime) : string.Empty,
        newest != null ? LogEntryFormatter.LogTextFromLog(newest) : string.Empty,
        logsByLogNumbers.Sum(l => l.SourceCount), logsByLogNumbers.Sum(l => l.AlarmCount),
        logsByLogNumbers.All(l => l.IsAlarmCleared));
    }

    /// <summary>The checker's rules in the form AlarmLogsByLogNumber asks for them.</summary>
    private class CheckerComparer : IActivityLogComparer
    {
      private readonly IActivityLogChecker m_Checker;

      public CheckerComparer(IActivityLogChecker checker)
      {
        m_Checker = checker;
      }

      public bool IsIdenticalAlarmLog(dbLogEntry logA, dbLogEntry logB)
      {
        return ActivityLogChecker.IsIdenticalAlarmLog(logA, logB);
      }

      public bool IsClearingLog(dbLogEntry log)
      {
        return m_Checker.IsClearingLog(log);
      }

      public bool IsClearingSpecifiedAlarmLog(dbLogEntry alarmLog, dbLogEntry clearingLog)
      {
        return m_Checker.IsClearingSpecifiedAlarmLog(alarmLog, clearingLog);
      }

      public IEnumerable<PollingLogNumber> GetClearableAlarmLogNumbers(PollingLogNumber clearingLogNumber)
      {
        return m_Checker.GetClearableAlarmLogNumbers(clearingLogNumber);
      }
    }
  }
}
