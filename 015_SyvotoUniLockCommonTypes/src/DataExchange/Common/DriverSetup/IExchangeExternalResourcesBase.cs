/*
 * Shared base for resource collections, with item and mapping conversions plus a read-only setup
 * type.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeExternalResourcesBase : IExchangeConvertItems, IExchangeConvertResourceMapping
    {
        DataExchangeSetupType SetupType { get; }
    }
}
