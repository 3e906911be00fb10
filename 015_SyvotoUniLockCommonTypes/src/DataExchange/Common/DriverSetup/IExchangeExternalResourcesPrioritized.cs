/*
 * Keys the selected resources by a uint in a SortedList, so they enumerate in ascending key order
 * and each key must be unique.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeExternalResourcesPrioritized<TExternalResource> : IExchangeExternalResourcesBase
        where TExternalResource : IExchangeExternalResource
    {
        SortedList<uint, TExternalResource> SelectedResources { get; set; }
    }
}
