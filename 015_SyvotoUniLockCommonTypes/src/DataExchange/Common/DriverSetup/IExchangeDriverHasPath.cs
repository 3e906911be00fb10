/*
 * Exposes a read-only path string.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverHasPath
    {
        string Path { get; }
    }
}
