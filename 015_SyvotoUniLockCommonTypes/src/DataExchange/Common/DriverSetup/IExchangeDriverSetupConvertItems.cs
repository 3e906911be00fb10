/*
 * Unlike IExchangeConvertItems, which fills a caller's list, this returns the list through an out
 * parameter that every implementation must assign.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetupConvertItems
    {
        bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items);
    }
}
