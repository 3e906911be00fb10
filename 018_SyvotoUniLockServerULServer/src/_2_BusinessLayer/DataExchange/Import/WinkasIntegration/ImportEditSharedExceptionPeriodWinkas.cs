/*
 * Converts the Winkas resource events into exception periods for the shared exceptions of the
 * booking resources set up in the import driver. GetValidPeriods first adds a period for each
 * complete booking of a known resource, filed under every shared exception OID of that resource.
 * It then adds a cancellation entry for each shared exception that still has no key in the result.
 * The order matters, because the cancellation pass looks for the keys the booking pass created.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    /// <summary>
    /// Turns the fetched calendar bookings of the booked resources into exception periods keyed
    /// by shared exception OID, then adds cancellation entries for the resources' shared
    /// exceptions that received no booking.
    /// </summary>
    public class ImportEditSharedExceptionPeriodWinkas : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupWinkas, SortedList<int, WinkasJsonResourceEvent>>
    {
        public ImportEditSharedExceptionPeriodWinkas(ImportDriverSetupWinkas importDriverSetup, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) :
            base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
        {
        }

        public override Dictionary<long, List<ImportEditException>> GetValidPeriods(SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
        {
            var validPeriods = new Dictionary<long, List<ImportEditException>>();
            GetNewPeriods(validPeriods, jsonResourceEvents);
            // Must follow GetNewPeriods: run first, it would add a cancellation for every shared
            // exception.
            GetCancellationPeriods(validPeriods);
            return validPeriods;
        }

        private void GetNewPeriods(Dictionary<long, List<ImportEditException>> validPeriods, SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
        {
            foreach (WinkasJsonResourceEvent resourceEvent in jsonResourceEvents.Values)
            {
                // Bookings of a resource that is not set up give no periods.
                var resource = ImportDriverSetup.BookingResources.Values.FirstOrDefault(r => r.ResourceId == resourceEvent.Id.ToString());
                // A known resource whose event carries no booking list is skipped too, so its
                // shared exceptions get no booking period in this pass.
                if (resource == null || resourceEvent.ResourceCalendarbookings == null)
                    continue;

                // Each booking is filed under all of the resource's shared exceptions, so a
                // resource with two shared exceptions gets the same period under both OIDs.
                List<long> sharedExceptionOids = resource.SharedExceptionPeriods.Select(s => s.OID).ToList();
                foreach (WinkasJsonResourceCalendarbooking booking in resourceEvent.ResourceCalendarbookings)
                {
                    WinkasJsonCalendarbooking calendarBooking = booking.ResourceCalendarbooking;
                    // A booking without both a begin and an end gives no period.
                    if (calendarBooking?.BeginDateTime == null || calendarBooking.EndDateTime == null)
                        continue;

                    // The first argument is false here and true in the cancellation pass.
                    var periodData = GetPeriod(false, calendarBooking.Subject, calendarBooking.BeginDateTime, calendarBooking.EndDateTime, null);
                    AddPeriod(validPeriods, sharedExceptionOids, periodData);
                }
            }
        }

        private void GetCancellationPeriods(Dictionary<long, List<ImportEditException>> validPeriods)
        {
            foreach (var resource in ImportDriverSetup.BookingResources.Values)
            {
                // Picks only the shared exceptions without any key in validPeriods, that is, with
                // no booking in the fetched events.
                foreach (var shared in resource.SharedExceptionPeriods.Where(shared => !validPeriods.ContainsKey(shared.OID)))
                {
                    // The cancellation entry carries no real time: begin and end are both
                    // DateTime.MinValue, and the subject and last text are empty.
                    var periodData = GetPeriod(true, string.Empty, System.DateTime.MinValue, System.DateTime.MinValue, string.Empty);
                    AddPeriod(validPeriods, shared.OID, periodData);
                }
            }
        }
    }
}
