/*
 * Rereads the server's license rights from the configuration file about once a day. A check runs
 * every 30 minutes, and the reread happens only when the current clock hour is lower than the hour
 * seen at the previous check, which happens once the clock has passed midnight.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class CheckLicenseCommand : ITimedTask
  {
    #region Constructor

    public CheckLicenseCommand()
    {
      Token = TimedTaskToken.CheckLicenseToken;
      m_Timing = new TimeKeeper(DateTime.Now.AddMinutes(CheckDelay));
      // Seeds the hour comparison with the construction time. For example, built at 23:50 and
      // checked at 00:20, the check sees 0 < 23 and rereads.
      m_LastHour = DateTime.Now.Hour;
    }

    #endregion


    #region ITimedTask - Implementation

    public event Action<TimedTaskToken, bool> Finished;

    public TimedTaskToken Token { get; private set; }

    public bool IsDueNow()
    {
      return m_Timing.IsDueNow();
    }

    #endregion


    #region Base clase ITimedTask - Implementation

    public void Execute()
    {
      var result = false;
      try
      {
        var actHour = DateTime.Now.Hour;
        // Within one day the hour never decreases, so this holds only on the first check after
        // midnight.
        if (actHour < m_LastHour)
        {
          ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
        }
        m_LastHour = actHour;
        // Rescheduling is inside try. If the reread throws, the due time is not moved, Finished
        // reports false, and the exception leaves Execute.
        m_Timing.SetNextDueTime(DateTime.Now.AddMinutes(CheckDelay));
        result = true;
      }
      finally
      {
        NotifyFinished(Token, result);
      }
    }


    #region ITimedTask - IDisposable - Implementation

    public void Dispose()
    {
    } 

    #endregion
    #endregion


    #region Private Members

    private readonly ITimeKeeper m_Timing;
    private int m_LastHour;
    /// <summary>
    /// Minutes before the first check and between checks.
    /// </summary>
    private const int CheckDelay = 30;

    private void NotifyFinished(TimedTaskToken token, bool result)
    {
      Finished?.Invoke(token, result);
    }

    #endregion
  }
}
