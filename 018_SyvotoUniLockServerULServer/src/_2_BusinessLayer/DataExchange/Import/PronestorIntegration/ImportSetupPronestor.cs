/*
 * Holds the time window and options for one Pronestor import; by default it is not invoked
 * manually, covers 24 hours from now and includes combined room bookings.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class ImportSetupPronestor : ImportSetupInvokable
	{
		public ImportSetupPronestor() : this(false, DateTime.Now, TimeSpan.FromHours(24), false)
		{
		}

		public ImportSetupPronestor(bool invoked, DateTime startTime, TimeSpan timeSpan, bool excludeCombinedRoomBookings) : base(invoked)
		{
			StartTime = startTime;
			// EndTime is start plus span; for example, 08:00 plus 24 hours gives 08:00 on the next
			// day.
			EndTime = StartTime.Add(timeSpan);
			ExcludeCombinedRoomBookings = excludeCombinedRoomBookings;
		}

		public DateTime StartTime { get; private set; }
		public DateTime EndTime { get; private set; }
		public bool ExcludeCombinedRoomBookings { get; private set; }
	}
}
