/*
 * Pairs an external resource's string id with a name, both settable.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeExternalResourceId
    {
        string ResourceId { get; set; }
        string Name { get; set; }
    }
}
