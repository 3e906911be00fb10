/*
 * Converts bookings read from the Pronestor API into shared exception periods, grouped in a
 * dictionary keyed by OID. GetValidPeriods runs two passes, and their order matters. First, each
 * booking whose period, meeting, resource and resource id can all be read becomes one period. That
 * period is widened by the matching room's pre and post minutes, shifted from UTC into the
 * booking's time zone and added under the room's shared exception period OIDs. Second, each
 * configured OID that is still not a key gets a cancellation entry.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Syvoto.SharedLibrary.Objects;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration;
    using Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;

    public class ImportEditSharedExceptionPeriodPronestor : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupPronestor, SortedList<int, PronestorJsonBooking>>
    {
        public ImportEditSharedExceptionPeriodPronestor(ImportDriverSetupPronestor importDriverSetup, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) : base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods) { }

        /// <summary>
        /// The cancellation pass must run after the booking pass, because it decides what to cancel
        /// by looking at which OIDs the booking pass already added as keys.
        /// </summary>
        public override Dictionary<long, List<ImportEditException>> GetValidPeriods(SortedList<int, PronestorJsonBooking> jsonBookings)
        {
            var validPeriods = new Dictionary<long, List<ImportEditException>>();

            GetNewPeriods(validPeriods, jsonBookings);
            GetCancellationPeriods(validPeriods);

            return validPeriods;
        }

        private void GetNewPeriods(Dictionary<long, List<ImportEditException>> validPeriods, SortedList<int, PronestorJsonBooking> jsonBookings)
        {
            foreach (PronestorJsonBooking booking in jsonBookings.Values)
            {

                // A booking is skipped without any message if any of these four properties cannot
                // be read.
                if (ObjectUtils.GetProperty(out PronestorJsonPeriod period, booking, "Period") &&
                    ObjectUtils.GetProperty(out PronestorJsonMeeting meetingInfo, booking, "MeetingInfo") &&
                    ObjectUtils.GetProperty(out PronestorJsonResource pronestorJsonResource, booking, "Resource") &&
                    ObjectUtils.GetProperty(out int resourceId, pronestorJsonResource, "Id"))
                {
                    
                    // The configured ResourceId is a string, so the numeric id is compared as
                    // text. If no room matches, the OID list is empty and both margins are 0.
                    var importRoom = m_ImportDriverSetup.BookingRooms.FirstOrDefault(r => r.ResourceId == resourceId.ToString());
                    var oids = importRoom?.SharedExceptionPeriods.Select(s => s.OID).ToList() ?? new List<long>();
                    var preMinutes = importRoom?.PreMinutes ?? 0;
                    var postMinutes = importRoom?.PostMinutes ?? 0;

                    // The booking's TimeZone must be a time zone id known to the system; otherwise
                    // FindSystemTimeZoneById throws and the whole pass stops.
                    var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(period.TimeZone);
                    // The booking is widened by the room's margins. For example, a booking from
                    // 10:00 to 11:00 with PreMinutes 15 and PostMinutes 10 gives 09:45 to 11:10.
                    var legalStart = period.Start.AddMinutes(-preMinutes);
                    var legalEnd = period.End.AddMinutes(postMinutes);
                    var description = String.Format(UnilockResources.PRONESTOR_BOOKING_DESCRIPTION, meetingInfo.Subject);

                    // Start and End are treated as UTC and converted into the booking's own time
                    // zone before the period is added.
                    AddPeriod(validPeriods, oids, false, TimeZoneInfo.ConvertTimeFromUtc(legalStart, timeZoneInfo), TimeZoneInfo.ConvertTimeFromUtc(legalEnd, timeZoneInfo), description, null);
                }
            }
        }

        private void GetCancellationPeriods(Dictionary<long, List<ImportEditException>> validPeriods)
        {
            foreach (var bookingRoom in m_ImportDriverSetup.BookingRooms)
            {
                foreach (var ie in bookingRoom.SharedExceptionPeriods)
                {
                    // A configured period that no current booking filled is added as a
                    // cancellation with empty times and texts.
                    if (!validPeriods.ContainsKey(ie.OID))
                    {
                        AddPeriod(validPeriods, ie.OID, true, DateTime.MinValue, DateTime.MinValue, String.Empty, String.Empty);
                    }
                }
            }
        }
    }

}
