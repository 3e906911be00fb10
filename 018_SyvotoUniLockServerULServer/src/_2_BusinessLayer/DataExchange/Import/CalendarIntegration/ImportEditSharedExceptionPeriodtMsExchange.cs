/*
 * Turns Exchange appointments, grouped by room, into shared exception periods collected in a
 * dictionary keyed by long. For each room it finds the matching booking resource in the driver
 * setup by identifier string. That resource supplies the margin minutes and shared exception OIDs,
 * and each appointment is widened by those margins. The result goes through the base class's
 * GetPeriod and AddPeriod helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
	public class ImportEditSharedExceptionPeriodtMsExchange : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupMsExchangeServer,
		Dictionary<IIntegrationRoom, List<Appointment>>>
	{
		public ImportEditSharedExceptionPeriodtMsExchange(ImportDriverSetupMsExchangeServer importDriverSetup,
			int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) : base(importDriverSetup,
			maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
		{
		}

		public override Dictionary<long, List<ImportEditException>> GetValidPeriods(Dictionary<IIntegrationRoom, List<Appointment>> appointments)
		{
			var sharedExceptionPeriods = new Dictionary<long, List<ImportEditException>>();

			foreach (var roomKeyValuePair in appointments)
			{
				var resourceId = roomKeyValuePair.Key.IdentifierString;
				// FirstOrDefault yields null when no configured resource has this room's
				// identifier. GetPeriodData then supplies no OIDs and zero margins.
				var bookingResource = ImportDriverSetup.BookingResources.FirstOrDefault(r => r.ResourceId == resourceId);

				// Get preMinutes and postMinutes
				List<long> sharedExceptionOids;
				uint preMinutes;
				uint postMinutes;
				GetPeriodData(out sharedExceptionOids, out preMinutes, out postMinutes, bookingResource);

				foreach (var appointment in roomKeyValuePair.Value)
				{
					// Example: an appointment from 10:00 to 11:00 with PreMinutes 15 and
					// PostMinutes 10 becomes 09:45 to 11:10. Cancelled appointments are still
					// passed on with their cancelled flag.
					var start = appointment.Start.AddMinutes(-preMinutes);
					var end = appointment.End.AddMinutes(postMinutes);

					var period = GetPeriod(appointment.IsCancelled, appointment.Subject, start, end);

					AddPeriod(sharedExceptionPeriods, sharedExceptionOids, period);
				}
			}

			return sharedExceptionPeriods;
		}

		/// <summary>
		/// Reads the shared exception OIDs and the pre and post minutes from the resource, or
		/// returns an empty list and zero margins when the resource is null.
		/// </summary>
		private static void GetPeriodData(out List<long> sharedExceptionOids, out uint preMinutes, out uint postMinutes, ImportMsExchangeServerResource room)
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
