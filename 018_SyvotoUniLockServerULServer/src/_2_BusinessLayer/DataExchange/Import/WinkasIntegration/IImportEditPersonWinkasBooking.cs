/*
 * Loads or creates edit persons from a calendar booking and its owner for one resource id, filling
 * the caller's editPersons dictionary passed by ref. CreatePersonId builds an id from the owner,
 * and phoneNumber defaults to false.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    public interface IImportEditPersonWinkasBooking : IImportEditPersonBase
    {
        void LoadCreate(string resourceId, WinkasJsonCalendarbooking jsonCalendarBooking,
            WinkasJsonBookingOwner jsonBookingOwner, ref Dictionary<string, ImportEditPerson> editPersons);

        string CreatePersonId(
            WinkasJsonBookingOwner jsonBookingOwner,
            bool phoneNumber = false);
    }
}
