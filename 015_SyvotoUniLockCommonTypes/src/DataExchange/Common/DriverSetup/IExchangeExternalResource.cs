/*
 * Combines an external resource's id and name with its mapping, selection and item conversions,
 * and adds a long Oid and a resource type.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeExternalResource : IExchangeExternalResourceId, IExchangeConvertResourceMapping, IExchangeConvertItems
    {
        long Oid { get; }

        DataExchangeExternalResourceType ResourceType { get; }
    }
}
