/*
 * Holds the time window and options for one Pronestor import; EndTime is always derived as
 * StartTime plus the given span.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    using System;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

    public class ImportSetupPronestor : ImportSetupInvokable
    {
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public bool ExcludeCombinedRoomBookings { get; private set; }


        /// <summary>
        /// The default is a scheduled run covering the next 24 hours from local now, with combined
        /// room bookings included.
        /// </summary>
        public ImportSetupPronestor() : this(false, DateTime.Now, TimeSpan.FromHours(24), false) { }

        public ImportSetupPronestor(bool invoked, DateTime startTime, TimeSpan timeSpan, bool excludeCombinedRoomBookings) : base(invoked)
        {
            StartTime = startTime;
            // For example, a start of 08:00 with a 24-hour span ends at 08:00 the next day.
            EndTime = StartTime.Add(timeSpan);
            ExcludeCombinedRoomBookings = excludeCombinedRoomBookings;
        }
    }
}
