/*
 * Caches data from an external integration service: the computer record, its id, and the units for
 * a webhook event. It has a settable ForceRefresh flag, the last refresh time, and a Refreshed
 * event carrying a string.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public interface IDataCacheConventus
    {
        event Action<string> Refreshed;
        bool ForceRefresh { get; set; }
        DateTime LastRefresh { get; }

        ConventusJsonComputer GetComputer();
        List<ConventusJsonUnit> GetUnits(ConventusJsonEventBase jsonEvent);
        int GetComputerId();
    }
}
