/*
 * Requires every Winkas notification type to expose a read-only Description text.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
    public interface IWinkasNotification
    {
        string Description { get; }
    }
}
