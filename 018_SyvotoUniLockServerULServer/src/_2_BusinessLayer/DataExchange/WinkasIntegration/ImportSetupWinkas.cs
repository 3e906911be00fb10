/*
 * Holds the time window for a Winkas import, with EndTime always StartTime plus the span; the
 * default setup is not invoked and covers 24 hours from now.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using TimeSpan = System.TimeSpan;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	public class ImportSetupWinkas : ImportSetupInvokable
	{
		public ImportSetupWinkas()
			: this(false, DateTime.Now, TimeSpan.FromHours(24))
		{
		}

		public ImportSetupWinkas(bool invoked, DateTime startTime, TimeSpan timeSpan)
			: base(invoked)
		{
			StartTime = startTime;
			EndTime = StartTime.Add(timeSpan);
		}

		#region Properties

		public DateTime StartTime { get; private set; }

		public DateTime EndTime { get; private set; }

		#endregion
	}
}
