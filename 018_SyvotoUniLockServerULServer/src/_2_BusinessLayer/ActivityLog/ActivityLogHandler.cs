/*
 * Saves incoming log entries through the log-entry manipulator and then hands each saved entry,
 * wrapped with a new unique id, to a queue shared with a background worker thread. The worker
 * drains that queue into an activity buffer and an alarm buffer, and raises LogAdded for each
 * entry. The buffers' Added and Removed events are forwarded to clients through the
 * server-to-client message handler. When the alarm buffer holds 1000 or more alarms, a separate
 * thread resets whole source groups until roughly 500 remain. Init must run first: it loads
 * unreset alarms from the database and starts the worker. Stop clears everything and ends the
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.UniqueIndex;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog
{
  public class ActivityLogHandler : IActivityLogHandler
  {
    private readonly ILogEntryManipulator m_LogEntryManipulator;
    private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
    private readonly UniqueIdFactory m_UniqueIdFactory;
    /// <summary>
    /// Shared between the threads that call AddLog and AddLogs and the worker thread; every access
    /// is wrapped in a lock on the queue itself.
    /// </summary>
    private readonly Queue<LDLogEntryId> m_ActivityQueue;
    private readonly IActivityLogBuffer m_ActivityBuffer;
    private readonly IActivityLogChecker m_ActivityLogChecker;
    private readonly IAlarmLogBuffer m_AlarmBuffer;
    /// <summary>
    /// Set after each enqueue and by Stop. The worker resets it and waits on it, with a 5000 ms
    /// timeout, so the queue is also drained periodically without a signal.
    /// </summary>
    private readonly ManualResetEvent m_ProcessActivityQueue;
    private Thread m_ProcessActivityQueueThread;
    /// <summary>
    /// Read by the worker loop on each pass; Start sets it to true and Stop sets it to false.
    /// </summary>
    private bool m_ProcessActivityQueueRunning;
    /// <summary>
    /// Kept so IsAutomaticAlarmResetRunning can check IsAlive and avoid starting a second reset
    /// thread.
    /// </summary>
    private Thread m_AlarmResetThread;

    public ActivityLogHandler(ILogEntryManipulator logEntryManipulator, IServerToClientMessageHandler serverToClientMessageHandler)
    {
      // Only this dependency is null-checked; a null message handler would surface later as
      // exceptions traced by the client-notification methods.
      m_LogEntryManipulator = logEntryManipulator ?? throw new ArgumentNullException(nameof (logEntryManipulator));
      m_ServerToClientMessageHandler = serverToClientMessageHandler;
      m_UniqueIdFactory = new UniqueIdFactory();
      m_ActivityQueue = new Queue<LDLogEntryId>();
      m_ProcessActivityQueue = new ManualResetEvent(false);
      m_ActivityBuffer = new ActivityLogBuffer(1000U);
      // The activity buffer's Added event sends each added entry to clients.
      m_ActivityBuffer.Added += new Action<LDLogEntryId>(NotifyClientsActivityLogAdded);
      m_ActivityLogChecker = new ActivityLogChecker(ClearableAlarmLogs.GetDefault());
      m_AlarmBuffer = new AlarmLogBuffer(m_ActivityLogChecker);
      m_AlarmBuffer.Added += new Action<LDLogEntryId, LDAlarmLogsBySource, LDAlarmLogStatisticsUpdate>(NotifyClientsAlarmLogAdded);
      m_AlarmBuffer.Removed += new Action<IList<LDAlarmLogsBySource>, IList<LDAlarmLogStatisticsUpdate>, IList<long>>(NotifyClientsAlarmLogsRemoved);
    }

    /// <summary>
    /// Alarms are loaded before the worker starts, so queued entries are added to an already
    /// initialised alarm buffer.
    /// </summary>
    public void Init()
    {
      LoadAllUnresetAlarmLogs();
      Start();
    }

    public void Stop()
    {
      try
      {
        // The queue is emptied first, so the worker finds nothing left to process once it wakes.
        lock (m_ActivityQueue)
          m_ActivityQueue.Clear();
        m_ProcessActivityQueueRunning = false;
        // The worker's WaitOne returns at once; it then sees the cleared flag and leaves its loop.
        // A worker that has not finished within 10 ms is aborted.
        m_ProcessActivityQueue.Set();
        if (m_ProcessActivityQueueThread != null && !m_ProcessActivityQueueThread.Join(10))
          m_ProcessActivityQueueThread.Abort();
        lock (m_ActivityBuffer)
          m_ActivityBuffer.Clear();
        lock (m_AlarmBuffer)
          m_AlarmBuffer.Clear();
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    public event Action<LDLogEntryId> LogAdded;

    public event Action<IEnumerable<UniLock.Common.Types.DataContracts.Enums.PollingLogNumber>> AddFailed;

    public UniLockDBResult AddLog(dbLogEntry log)
    {
      try
      {
        return AddLogInternal(log);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
      return UniLockDBResult.Error;
    }

    public UniLockDBResult AddLogs(List<dbLogEntry> logs)
    {
      try
      {
        // Null entries are dropped. A null list throws inside the try block and yields Error.
        return AddLogsInternal(logs.Where<dbLogEntry>(l => l != null).ToList<dbLogEntry>());
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
      return UniLockDBResult.Error;
    }

    public UniLockDBResult ResetAlarmLogs(List<long> logIds, dbSessionInfo sessionInfo)
    {
      try
      {
        // A null or empty id list returns OK without calling the database.
        if (logIds != null && logIds.Any<long>())
        {
          lock (m_AlarmBuffer)
          {
            // The lock is held through AlarmReset, as that method requires, so the grouping cannot
            // change between lookup and removal.
            IList<LDAlarmLogsBySource> values = m_AlarmBuffer.GetLogsBySources(logIds).Values;
            if (!AlarmReset(values, logIds, sessionInfo))
              return UniLockDBResult.Error;
          }
        }
        return UniLockDBResult.OK;
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
      return UniLockDBResult.Error;
    }

    public UniLockDBResult GetActivityLogs(out List<LDLogEntryId> logs)
    {
      UniLockDBResult res = UniLockDBResult.Error;
      try
      {
        lock (m_ActivityBuffer)
          logs = m_ActivityBuffer.GetLogs();
        res = UniLockDBResult.OK;
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
        logs = new List<LDLogEntryId>();
      }
      return res;
    }

    /// <summary>
    /// All three results are read under one lock, so they describe the same buffer state; on
    /// exception each is an empty list.
    /// </summary>
    public UniLockDBResult GetAlarmLogs(out List<LDLogEntryId> logs, out List<LDAlarmLogsBySource> logsBySources, out List<LDAlarmLogStatistics> logStatistics)
    {
      UniLockDBResult res;
      try
      {
        lock (m_AlarmBuffer)
        {
          logs = m_AlarmBuffer.GetLogs();
          logsBySources = m_AlarmBuffer.GetLogsBySources(null).Values.ToList<LDAlarmLogsBySource>();
          logStatistics = m_AlarmBuffer.GetLogStatistics();
        }
        res = UniLockDBResult.OK;
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
        logs = new List<LDLogEntryId>();
        logsBySources = new List<LDAlarmLogsBySource>();
        logStatistics = new List<LDAlarmLogStatistics>();
        res = UniLockDBResult.Error;
        res.Exception = ex;
      }
      return res;
    }

    private static void TraceInvalidLog(string methodName, string logDescription, dbLogEntry log)
    {
      // ControlPointDateTime prints as "-" when it has no value. The current stack trace is
      // included to show which caller supplied the entry.
      SyvotoTrace.Tracer.TraceError(string.Format("ActivityLogHandler::{0}  Invalid {1} log detected  PcTime={2}  ControlPointTime={3}  oid={4}  saveLog={5}  type={6}  number={7}  stacktrace={8}", methodName, logDescription, log.PcDateTime.FormatTime_YMD_HMS(), log.ControlPointDateTime.HasValue ? log.ControlPointDateTime.Value.FormatTime_YMD_HMS() : "-", log.Oid, log.SaveLog, log.Logtype, log.LogNumber, new System.Diagnostics.StackTrace()));
    }

    private void Start()
    {
      m_ProcessActivityQueueRunning = true;
      m_ProcessActivityQueueThread = new Thread(new ThreadStart(ProcessActivityQueue));
      m_ProcessActivityQueueThread.Start();
    }

    private UniLockDBResult AddLogsInternal(List<dbLogEntry> logs)
    {
      // An empty list returns OK without a database call.
      if (!logs.Any<dbLogEntry>())
        return UniLockDBResult.OK;
      // Corrected SaveLog flags are set before Save, so Save receives the corrected entries.
      FixInvalidLogs(logs);
      if (m_LogEntryManipulator.Save(logs.Cast<UniLock.Common.Types.DataContracts.Logs.ILogEntry>().ToList<UniLock.Common.Types.DataContracts.Logs.ILogEntry>(), 100).IsOk)
      {
        // Entries are queued for buffering only after a successful save.
        lock (m_ActivityQueue)
          EnqueueLogs(logs);
        m_ProcessActivityQueue.Set();
        return UniLockDBResult.OK;
      }
      // On failure, AddFailed receives each distinct log number once. LogAdded is still raised
      // directly for every entry, bypassing the buffers and client messages. For example, numbers
      // A, A and B give AddFailed {A, B} and three LogAdded calls.
      if (ServerController.State == UniLock.Common.Types.DataContracts.Enums.PollerModuleState.Started)
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Logs not saved in database");
      NotifyAddFailed(logs.Select<dbLogEntry, UniLock.Common.Types.DataContracts.Enums.PollingLogNumber>(l => l.LogNumber).Distinct<UniLock.Common.Types.DataContracts.Enums.PollingLogNumber>());
      NotifyLogsAdded(logs);
      return UniLockDBResult.Error;
    }

    private UniLockDBResult AddLogInternal(dbLogEntry log)
    {
      if (log == null)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Log was null");
        return UniLockDBResult.Error;
      }
      FixInvalidLog(log);
      if (m_LogEntryManipulator.Save(log).IsOk)
      {
        lock (m_ActivityQueue)
          EnqueueLog(log);
        m_ProcessActivityQueue.Set();
        return UniLockDBResult.OK;
      }
      if (ServerController.State == UniLock.Common.Types.DataContracts.Enums.PollerModuleState.Started)
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Log not saved in database");
      NotifyAddFailed(new List<UniLock.Common.Types.DataContracts.Enums.PollingLogNumber>()
      {
        log.LogNumber
      });
      NotifyLogAdded(CreateActivityLog(log));
      return UniLockDBResult.Error;
    }

    private void FixInvalidLogs(List<dbLogEntry> logs)
    {
      foreach (dbLogEntry log in logs)
        FixInvalidLog(log);
    }

    /// <summary>
    /// Entries that already have SaveLog set are left alone. Alarm and clearing entries without it
    /// are traced and forced to be saved. Any other entry stays unchanged.
    /// </summary>
    private void FixInvalidLog(dbLogEntry log)
    {
      if (log.SaveLog)
        return;
      if (ActivityLogChecker.IsAlarmLog(log))
      {
        TraceInvalidLog(nameof (FixInvalidLog), "alarm", log);
        log.SaveLog = true;
      }
      else
      {
        if (!m_ActivityLogChecker.IsClearingLog(log))
          return;
        TraceInvalidLog(nameof (FixInvalidLog), "clearing", log);
        log.SaveLog = true;
      }
    }

    private void EnqueueLogs(List<dbLogEntry> logs)
    {
      foreach (dbLogEntry log in logs)
        EnqueueLog(log);
    }

    /// <summary>
    /// The caller holds the queue lock. The checks here only trace entries that are still unsaved
    /// alarm or clearing logs; the entry is queued either way.
    /// </summary>
    private void EnqueueLog(dbLogEntry log)
    {
      if (!ActivityLogChecker.IsSavedLog(log))
      {
        if (ActivityLogChecker.IsAlarmLog(log))
          TraceInvalidLog(nameof (EnqueueLog), "alarm", log);
        else if (m_ActivityLogChecker.IsClearingLog(log))
          TraceInvalidLog(nameof (EnqueueLog), "clearing", log);
      }
      // Each entry gets a new unique id derived from its PcDateTime.
      m_ActivityQueue.Enqueue(CreateActivityLog(log));
    }

    /// <summary>
    /// The inner loop dequeues until the queue is empty. At that point the dequeued value is null,
    /// AddActivityLogToBuffer returns false, and the worker goes back to waiting.
    /// </summary>
    private void ProcessActivityQueue()
    {
      while (m_ProcessActivityQueueRunning)
      {
        try
        {
          LDLogEntryId log;
          do
          {
            lock (m_ActivityQueue)
              log = m_ActivityQueue.Any<LDLogEntryId>() ? m_ActivityQueue.Dequeue() : null;
          }
          while (AddActivityLogToBuffer(log));
        }
        catch (Exception ex)
        {
          SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
        }
        finally
        {
          // While stopping, the wait is skipped so the outer loop can exit immediately.
          if (m_ProcessActivityQueueRunning)
          {
            m_ProcessActivityQueue.Reset();
            m_ProcessActivityQueue.WaitOne(5000);
          }
        }
      }
    }

    /// <summary>
    /// Entries whose ShowLog is false skip both buffers but still raise LogAdded. The two buffers
    /// are locked one after the other, never together.
    /// </summary>
    private bool AddActivityLogToBuffer(LDLogEntryId log)
    {
      if (log == null)
        return false;
      if (log.Value.ShowLog)
      {
        lock (m_ActivityBuffer)
          m_ActivityBuffer.Add(log);
        lock (m_AlarmBuffer)
        {
          // A true result from the alarm buffer's Add triggers the threshold check for an
          // automatic reset.
          if (m_AlarmBuffer.Add(log))
            StartAutomaticAlarmReset();
        }
      }
      NotifyLogAdded(log);
      return true;
    }

    /// <summary>
    /// If loading fails, the alarm buffer stays uninitialised and the failure is only traced.
    /// </summary>
    private void LoadAllUnresetAlarmLogs()
    {
      try
      {
        SortedList<long, LDLogEntryId> logs;
        if (m_LogEntryManipulator.LoadUnresetAlarmAndClearingLogs(out logs).IsOk)
        {
          lock (m_AlarmBuffer)
          {
            m_AlarmBuffer.Init(logs);
            // A backlog of 1000 or more loaded alarms starts an automatic reset straight away.
            StartAutomaticAlarmReset();
          }
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    /// <summary>
    /// Callers hold the alarm-buffer lock, so the new thread blocks on that lock until the caller
    /// releases it.
    /// </summary>
    private void StartAutomaticAlarmReset()
    {
      if (m_AlarmBuffer.Count < 1000 || IsAutomaticAlarmResetRunning())
        return;
      m_AlarmResetThread = new Thread(new ThreadStart(DoAutomaticAlarmReset));
      m_AlarmResetThread.Start();
    }

    private bool IsAutomaticAlarmResetRunning()
    {
      return m_AlarmResetThread != null && m_AlarmResetThread.IsAlive;
    }

    /// <summary>
    /// Takes whole source groups in the sorted order of their keys while the buffer count minus the
    /// ids collected so far is above 500. For example, with a count of 1000 and groups of 300, 150
    /// and 200 ids: 1000, 700 and 550 all pass, giving 650 ids. The next check, 350, stops the
    /// loop, so the count can fall below 500.
    /// </summary>
    private void DoAutomaticAlarmReset()
    {
      try
      {
        lock (m_AlarmBuffer)
        {
          SortedList<long, LDAlarmLogsBySource> logsBySources = m_AlarmBuffer.GetLogsBySources(null);
          IList<LDAlarmLogsBySource> logsBySourcesToReset = new List<LDAlarmLogsBySource>();
          List<long> logIds = new List<long>();
          foreach (LDAlarmLogsBySource source in logsBySources.Values.TakeWhile<LDAlarmLogsBySource>(logsByOrigin => m_AlarmBuffer.Count - logIds.Count > 500))
          {
            logIds.AddRange(source.SubLogIds.Keys);
            logsBySourcesToReset.Add(source);
          }
          if (logsBySourcesToReset.Any<LDAlarmLogsBySource>())
          {
            // The audit entry goes through AddLog, which takes only the queue lock, so adding it
            // while holding the alarm lock does not block on the alarm buffer.
            LogAutomaticAlarmReset(logIds.Count);
            // The reset's result is not checked. On failure, the buffer keeps its alarms, and a
            // later Add that reaches the threshold can start another attempt.
            AlarmReset(logsBySourcesToReset, logIds, new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, UniLock.Common.Types.DataContracts.Enums.SoftwareNumber.PollManager));
          }
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    /// <summary>
    /// The caller must hold the m_AlarmBuffer lock. The buffer is only changed once the database
    /// reset succeeds, so a failed reset leaves the alarms in memory and lets them be reset again.
    /// Returns false when the database reset fails.
    /// </summary>
    private bool AlarmReset(IList<LDAlarmLogsBySource> logsBySources, IList<long> logIds, dbSessionInfo sessionInfo)
    {
      if (!m_LogEntryManipulator.AlarmReset(logIds.ToList<long>(), sessionInfo).IsOk)
        return false;
      m_AlarmBuffer.Remove(logsBySources, logIds);
      return true;
    }

    private void LogAutomaticAlarmReset(int logsResetCount)
    {
      // MaxAlarms repeats the threshold from StartAutomaticAlarmReset; DisarmedAlarms is the
      // number of ids passed to the reset.
      AddLog(new dbLogEntry()
      {
        LogNumber = UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.AutomaticAlarmReset,
        MaxAlarms = new uint?(1000U),
        DisarmedAlarms = new uint?((uint) logsResetCount)
      });
    }

    private LDLogEntryId CreateActivityLog(dbLogEntry log)
    {
      // Every call draws a new id, so the failure path and the queued path each build their own
      // wrapper objects.
      return new LDLogEntryId(m_UniqueIdFactory.Get<DateTime>(log.PcDateTime), log);
    }

    private void NotifyLogsAdded(IEnumerable<dbLogEntry> logs)
    {
      foreach (dbLogEntry log in logs)
        NotifyLogAdded(CreateActivityLog(log));
    }

    /// <summary>
    /// Subscriber exceptions are traced and not rethrown, so a failing handler cannot stop the
    /// worker loop or an AddLog call. In a multicast delegate, a throwing handler still prevents
    /// the handlers after it from running.
    /// </summary>
    private void NotifyLogAdded(LDLogEntryId log)
    {
      try
      {
        LogAdded?.Invoke(log);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    private void NotifyAddFailed(IEnumerable<UniLock.Common.Types.DataContracts.Enums.PollingLogNumber> logNumbers)
    {
      try
      {
        AddFailed?.Invoke(logNumbers);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    /// <summary>
    /// Called through the activity buffer's Added event, so it runs in whatever thread performs the
    /// Add, normally the worker.
    /// </summary>
    private void NotifyClientsActivityLogAdded(LDLogEntryId log)
    {
      try
      {
        LogEventActivity logEventData = new LogEventActivity(log);
        m_ServerToClientMessageHandler.SendActivityLog(logEventData);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    private void NotifyClientsAlarmLogAdded(LDLogEntryId log, LDAlarmLogsBySource logsBySource, LDAlarmLogStatisticsUpdate logStatisticsUpdate)
    {
      try
      {
        // The message is built with a clone of the grouping rather than the buffer's own object.
        LogEventAlarm logEventData = new LogEventAlarm(log, (LDAlarmLogsBySource) logsBySource.Clone(), logStatisticsUpdate);
        m_ServerToClientMessageHandler.SendAlarmLog(logEventData);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }

    private void NotifyClientsAlarmLogsRemoved(IList<LDAlarmLogsBySource> logsBySources, IList<LDAlarmLogStatisticsUpdate> logStatisticsUpdates, IList<long> logIds)
    {
      try
      {
        // The statistics updates and ids are copied into new lists for the message.
        LogEventAlarmReset logEventData = new LogEventAlarmReset(logStatisticsUpdates.ToList<LDAlarmLogStatisticsUpdate>(), logIds.ToList<long>());
        m_ServerToClientMessageHandler.SendResetAlarmLog(logEventData);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
      }
    }
  }
}
