/*
 * Links a read-only gateway OID to a settable account Guid, and converts to items under a given
 * uint item order.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupSiaCustomerId : IExchangeConvertSortedItems
    {
        long GatewayOid { get; }

        Guid AccountGuid { get; set; }
    }
}
