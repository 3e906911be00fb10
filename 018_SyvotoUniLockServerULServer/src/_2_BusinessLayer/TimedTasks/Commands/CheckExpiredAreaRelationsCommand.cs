/*
 * Timed task that asks the area-monitoring logic to check expired area relations. The first run is
 * due 30 seconds after construction, and each later run 30 seconds after the previous check
 * returns, so the interval counts from the end of a run.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    /// <summary>
    /// This Timed task executes CheckExpiredAreaRelations every CheckIntervalSeconds
    /// </summary>
    public class CheckExpiredAreaRelationsCommand : ITimedTask
	{
        // Properties
        private const int CheckIntervalSeconds = 30;

        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        private readonly ITimeKeeper m_Timing;

        // Constructor
        public CheckExpiredAreaRelationsCommand(IAreaMonitoringLogic areaMonitoringLogic)
		{
			m_AreaMonitoringLogic = areaMonitoringLogic;
			m_Timing = new TimeKeeper( DateTime.Now.AddSeconds(CheckIntervalSeconds));
			Token = TimedTaskToken.CheckExpiredAreaRelationsToken;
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
		/// The task is rescheduled only after CheckExpiredAreaRelations returns. If that call
		/// throws, the due time is not advanced, Finished is not raised and the exception reaches
		/// the caller.
		/// </summary>
		public void Execute()
		{
			// Check expired area relations
			m_AreaMonitoringLogic.CheckExpiredAreaRelations();
		
			// Set next due time 
			m_Timing.SetNextDueTime(DateTime.Now.AddSeconds(CheckIntervalSeconds));

			// Notify finished
			NotifyFinished(true);
		}

        private void NotifyFinished(bool result)
		{
			// Copying the event to a local avoids a race in which the last subscriber detaches
			// between the null check and the call.
			var finished = Finished;
			finished?.Invoke(Token, result);
		}
    }
}
