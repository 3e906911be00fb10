/*
 * Holds one settable due time, stored in UTC and returned in local time, so IsDueNow compares
 * against UtcNow whatever kind of DateTime callers pass. The parameterless constructor makes it
 * due immediately.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing
{
	public class TimeKeeper : ITimeKeeper
	{
		#region Fields

        private DateTime m_NextDueTime;

		#endregion

		#region Constructors

		public TimeKeeper( DateTime initialDueTime )
		{
            // ToUniversalTime treats a DateTime of Unspecified kind as local time.
            m_NextDueTime = initialDueTime.ToUniversalTime();
        }

		public TimeKeeper() : this( DateTime.Now )
		{
		}

		#endregion

		#region Properties

		public DateTime NextDueTime
		{
			get
			{
				return m_NextDueTime.ToLocalTime();
			}
		}

		#endregion

		#region Public methods

		public bool IsDueNow()
		{
            return m_NextDueTime <= DateTime.UtcNow;
		}

		/// <summary>
		/// Set next due time
		/// </summary>
		public void SetNextDueTime( DateTime nextDueTime )
		{
            m_NextDueTime = nextDueTime.ToUniversalTime();
        }

		#endregion
	}
}
