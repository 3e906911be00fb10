/*
 * Room booking web service calls. Authenticate and GetRooms take optional timeouts, and
 * GetBookings takes resource ids, a time range and a flag to exclude combined room bookings.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
    public interface IWebServiceConnectionPronestor
    {
        string ServerUri{ get; }

        bool Authenticate(TimeSpan? timeout = null);

        string GetRooms(TimeSpan? timeout = null);

        string GetBookings(List<string> resourceIds, DateTime startTime, DateTime endTime, bool excludeCombinedRoomBookings);
    }
}
