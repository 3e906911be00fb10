/*
 * Timed task that asks the area-monitoring logic to save area state. The first save is due 300
 * seconds after construction, and each later save 300 seconds after the previous one completes.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    /// <summary>
    /// This Timed task executes SaveAreaState every CheckIntervalSeconds
    /// </summary>
    public class SaveAreaStateCommand : ITimedTask
	{
        // Properties
        private const int CheckIntervalSeconds = 300;

        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        private readonly ITimeKeeper m_Timing;

        // Constructor
        public SaveAreaStateCommand(IAreaMonitoringLogic areaMonitoringLogic)
		{
			m_AreaMonitoringLogic = areaMonitoringLogic;
			// Nothing is saved at startup; the first save waits a full interval.
			m_Timing = new TimeKeeper( DateTime.Now.AddSeconds(CheckIntervalSeconds));
			Token = TimedTaskToken.SaveAreaStateToken;
		}	

		public TimedTaskToken Token { get; }
		
		public void Dispose()
		{}

		public event Action<TimedTaskToken, bool> Finished;

		public bool IsDueNow()
		{
			return m_Timing.IsDueNow();
		}

		/// <summary>
		/// If SaveAreaState throws, the due time is not advanced, Finished is not raised and the
		/// exception reaches the caller.
		/// </summary>
		public void Execute()
		{
			// Save Area State
			m_AreaMonitoringLogic.SaveAreaState();
		
			// Set next due time 
			m_Timing.SetNextDueTime(DateTime.Now.AddSeconds(CheckIntervalSeconds));

			// Notify finished
			NotifyFinished(true);
		}

        private void NotifyFinished(bool result)
		{
			// The local copy avoids a null-reference race if the last subscriber detaches between
			// the check and the call.
			var finished = Finished;
			finished?.Invoke(Token, result);
		}
    }
}
