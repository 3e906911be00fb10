/*
 * An internal resource, with a Guid and name identity, mapping and selection conversion, and a
 * read-only DataExchangeResourceType.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeInternalResource : IExchangeInternalResourceId, IExchangeConvertResourceMapping
    {
        DataExchangeResourceType ResourceType { get; }
    }
}
