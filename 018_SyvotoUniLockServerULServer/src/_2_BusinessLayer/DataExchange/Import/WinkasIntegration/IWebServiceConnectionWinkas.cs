/*
 * Calls a booking web service using a settable username, password and license number. It fetches a
 * token, resources, and events for resource ids in a time range, and sends a notification with a
 * bool result.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    public interface IWebServiceConnectionWinkas
    {
        string ServerUri { get; }
        string Username { get; set; }
        string Password { get; set; }
        string LicenseNumber { get; set; }

        string GetToken();

        string GetResources();

        string GetEvents(List<string> resourceIds, DateTime startTime, DateTime endTime);

        bool SendNotification(IWinkasNotification winkasNotification);
    }
}
