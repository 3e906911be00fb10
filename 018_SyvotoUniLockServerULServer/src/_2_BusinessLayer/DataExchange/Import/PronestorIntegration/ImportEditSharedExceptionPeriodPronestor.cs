/*
 * Turns Pronestor bookings into shared exception period edits, keyed by shared exception OID.
 * GetValidPeriods first adds one period per booking to each shared exception linked to that
 * booking's room. It then adds a cancellation entry for every configured shared exception that got
 * no booking. The base class supplies GetPeriod and AddPeriod and holds the driver setup with its
 * booking rooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class ImportEditSharedExceptionPeriodPronestor : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupPronestor, SortedList<int, PronestorJsonBooking>>
	{
		public ImportEditSharedExceptionPeriodPronestor(ImportDriverSetupPronestor importDriverSetup, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) :
			base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
		{
		}

		public override Dictionary<long, List<ImportEditException>> GetValidPeriods(SortedList<int, PronestorJsonBooking> jsonBookings)
		{
			var validPeriods = new Dictionary<long, List<ImportEditException>>();

			GetNewPeriods(validPeriods, jsonBookings);
			// Must run after GetNewPeriods, because it relies on the dictionary already holding
			// every OID that received a booking; every OID still missing is cancelled.
			GetCancellationPeriods(validPeriods);

			return validPeriods;
		}

		private void GetNewPeriods(Dictionary<long, List<ImportEditException>> validPeriods, SortedList<int, PronestorJsonBooking> jsonBookings)
		{
			foreach (var entry in jsonBookings.Values)
			{
				// A booking that lacks its period, meeting info, resource or resource Id is
				// skipped without any log entry.
				if (!ObjectUtils.GetProperty(out PronestorJsonPeriod period, entry, "Period")
				|| !ObjectUtils.GetProperty(out PronestorJsonMeeting meetingInfo, entry, "MeetingInfo")
				|| !ObjectUtils.GetProperty(out PronestorJsonResource resource, entry, "Resource")
				|| !ObjectUtils.GetProperty(out int resourceId, resource, "Id"))
					continue;

				// Rooms store ResourceId as text, so the numeric Id is compared as a string. When
				// no room matches, GetPeriodData gives an empty OID list and zero pre and post
				// minutes.
				var room = ImportDriverSetup.BookingRooms.FirstOrDefault(r => r.ResourceId == resourceId.ToString());
				GetPeriodData(out List<long> sharedExceptionOids, out uint preMinutes, out uint postMinutes, room);

				// Start and End are treated as UTC, widened by the room's pre and post minutes,
				// then converted into the booking's zone. For example, 10:00 UTC with 15
				// pre-minutes gives 09:45 UTC, which shows as 10:45 in a UTC+1 zone. An unknown
				// TimeZone id makes FindSystemTimeZoneById throw, which ends the whole import in
				// Execute's catch.
				var zone = TimeZoneInfo.FindSystemTimeZoneById(period.TimeZone);
				var syncStart = period.Start.AddMinutes(-preMinutes);
				var syncEnd = period.End.AddMinutes(postMinutes);
				var description = string.Format(UnilockResources.PRONESTOR_BOOKING_DESCRIPTION, meetingInfo.Subject);
				var periodData = GetPeriod(false, description, TimeZoneInfo.ConvertTimeFromUtc(syncStart, zone), TimeZoneInfo.ConvertTimeFromUtc(syncEnd, zone), null);

				AddPeriod(validPeriods, sharedExceptionOids, periodData);
			}
		}

		private void GetCancellationPeriods(Dictionary<long, List<ImportEditException>> validPeriods)
		{
			foreach (var room in ImportDriverSetup.BookingRooms)
			{
				foreach (var shared in room.SharedExceptionPeriods.Where(shared => !validPeriods.ContainsKey(shared.OID)))
				{
					// A cancellation entry has no times and no description; only the first
					// argument, true, marks it as a cancellation.
					var periodData = GetPeriod(true, string.Empty, DateTime.MinValue, DateTime.MinValue, string.Empty);
					AddPeriod(validPeriods, shared.OID, periodData);
				}
			}
		}

		/// <summary>
		/// A missing room yields no OIDs and no widening rather than an exception.
		/// </summary>
		private static void GetPeriodData(out List<long> sharedExceptionOids, out uint preMinutes, out uint postMinutes, ImportPronestorRoom room)
		{
			if (room == null)
			{
				sharedExceptionOids = new List<long>();
				preMinutes = 0;
				postMinutes = 0;
				return;
			}

			sharedExceptionOids = room.SharedExceptionPeriods.Select(s => s.OID).ToList();
			preMinutes = room.PreMinutes;
			postMinutes = room.PostMinutes;
		}
	}
}
