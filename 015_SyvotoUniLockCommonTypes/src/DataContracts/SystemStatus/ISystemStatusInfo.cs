/*
 * Adds UTC read and last-changed times to the shared set of status items.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    public interface ISystemStatusInfo : ISystemStatusItems
    {
        DateTime ReadUtcTime { get; }

        DateTime ChangedUtcTime { get; }
    }
}
