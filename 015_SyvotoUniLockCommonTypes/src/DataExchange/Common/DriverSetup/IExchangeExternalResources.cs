/*
 * A resource collection that holds its selected external resources as a plain list, restricted to
 * IExchangeExternalResource types.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeExternalResources<TExternalResource> : IExchangeExternalResourcesBase
        where TExternalResource: IExchangeExternalResource
    {
        List<TExternalResource> SelectedResources { get; set; }
    }
}
