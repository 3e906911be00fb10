/*
 * A factory reports which DataExchangeType it serves and builds an ExchangeDriverSetup from a
 * setup info object.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetupFactory
    {
        DataExchangeType ExchangeType { get; }

        ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo);
    }
}
