/*
 * Runs the check for expired area relations as a timed task every 30 seconds. The scheduler polls
 * IsDueNow, which only asks the time keeper. Execute calls the area monitoring logic, then sets
 * the next due time and raises Finished with this task's token.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class AreaCheckExpiredRelationsCommand : ITimedTask
  {
    #region Constructor

    public AreaCheckExpiredRelationsCommand(IAreaMonitoringLogic areaMonitoringLogic)
    {
      m_AreaMonitoringLogic = areaMonitoringLogic;
      // The first due time is one interval after construction, so the check does not run at the
      // moment the task is created.
      m_Timing = new TimeKeeper(DateTime.Now.AddSeconds(CheckIntervalSeconds));
      Token = TimedTaskToken.CheckExpiredAreaRelationsToken;
    }

    #endregion


    #region ITimedTask - IDisposable - Implementation

    public TimedTaskToken Token { get; }

    public void Dispose()
    {
    }

    #endregion


    #region ITimedTask - Implementation

    public event Action<TimedTaskToken, bool> Finished;

    public bool IsDueNow()
    {
      return m_Timing.IsDueNow();
    }

    public void Execute()
    {
      // The finally block always moves the due time 30 seconds ahead and reports true, even when
      // the check throws. The exception still leaves Execute, and the check is tried again one
      // interval later.
      try
      {
        m_AreaMonitoringLogic.CheckExpiredAreaRelations();
      }
      finally
      {
        m_Timing.SetNextDueTime(DateTime.Now.AddSeconds(CheckIntervalSeconds));
        NotifyFinished(true);
      }
    }

    #endregion


    #region Private Members

    /// <summary>
    /// Seconds used both for the first delay and for the gap between runs.
    /// </summary>
    private const int CheckIntervalSeconds = 30;

    private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
    private readonly ITimeKeeper m_Timing;

    private void NotifyFinished(bool result)
    {
      Finished?.Invoke(Token, result);
    }

    #endregion
  }
}
