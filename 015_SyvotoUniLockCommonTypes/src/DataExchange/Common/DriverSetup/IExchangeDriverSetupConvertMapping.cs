/*
 * Setup-level resource conversions. The mapping comes back through an out parameter, and because
 * the mapping interface extends the selection one, implementers must also supply ConvertSelection.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetupConvertMapping : IExchangeDriverSetupConvertSelection
    {
        bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping);
    }

    public interface IExchangeDriverSetupConvertSelection
    {
        bool ConvertSelection(ExchangeResources resources);
    }
}
