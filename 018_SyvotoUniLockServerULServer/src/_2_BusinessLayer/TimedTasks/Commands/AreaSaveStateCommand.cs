/*
 * Saves the area monitoring state as a timed task every 300 seconds. The scheduler polls IsDueNow,
 * which asks the time keeper. Execute calls SaveAreaState, then reschedules and raises Finished
 * with this task's token.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class AreaSaveStateCommand : ITimedTask
  {
    #region Constructor

    public AreaSaveStateCommand(IAreaMonitoringLogic areaMonitoringLogic)
    {
      m_AreaMonitoringLogic = areaMonitoringLogic;
      // The first save is due one full interval, five minutes, after construction.
      m_Timing = new TimeKeeper(DateTime.Now.AddSeconds(CheckIntervalSeconds));
      Token = TimedTaskToken.SaveAreaStateToken;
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
      // The finally block always reschedules and reports true, so a save that throws is retried
      // five minutes later while the exception still leaves Execute.
      try
      {
        m_AreaMonitoringLogic.SaveAreaState();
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
    /// 300 seconds is five minutes, used for the first delay and for every later run.
    /// </summary>
    private const int CheckIntervalSeconds = 300;

    private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
    private readonly ITimeKeeper m_Timing;

    private void NotifyFinished(bool result)
    {
      Finished?.Invoke(Token, result);
    }

    #endregion
  }
}
