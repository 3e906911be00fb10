/*
 * Declares conversion contracts that take the driver info and turn a resource into persisted
 * exchange data. The targets are dbDataExchangeItem rows, optionally under an order number, an
 * ExchangeResourceMapping, or a selection on an ExchangeResources. Each method reports its result
 * as a bool, and the item variants fill a list that the caller passes in.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeConvertItems
    {
        bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items);
    }

    public interface IExchangeConvertSortedItems
    {
        bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items);
    }

    /// <summary>
    /// The mapping contract inherits the selection one, so an implementer must provide both
    /// ConvertMapping and ConvertSelection.
    /// </summary>
    public interface IExchangeConvertResourceMapping : IExchangeConvertResourceSelection
    {
        bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info , ExchangeResourceMapping mapping);
    }

    public interface IExchangeConvertResourceSelection
    {
        bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources);
    }
}
