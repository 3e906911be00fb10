/*
 * Tracks a repeating due time in UTC. It is first due after the optional delay from construction,
 * zero by default. Each SetNextDueTime sets the next due time one interval after the moment of
 * that call, not after the previous due time.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing
{
	public class IntervalKeeper : IIntervalKeeper
	{
		#region Fields

		private readonly TimeSpan m_Interval;

		#endregion

		#region Constructors

		public IntervalKeeper( TimeSpan interval, TimeSpan delay )
		{
			m_Interval = interval;
            NextDueTime = DateTime.UtcNow.Add(delay);
        }

		public IntervalKeeper( TimeSpan interval ) : this( interval, new TimeSpan() )
		{
		}

		#endregion

		#region Public methods

        public DateTime NextDueTime { get; private set; }

        public bool IsDueNow()
		{
            return NextDueTime <= DateTime.UtcNow;
		}

		public void SetNextDueTime()
		{
            NextDueTime = DateTime.UtcNow.Add(m_Interval);
		}

		#endregion
	}
}
