/*
 * Identifies an internal resource by a settable Guid and name.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeInternalResourceId
    {
        Guid Guid { get; set; }
        string Name { get; set; }
    }
}
