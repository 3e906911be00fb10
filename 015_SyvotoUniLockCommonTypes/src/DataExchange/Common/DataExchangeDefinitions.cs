/*
 * Holds the upper limit, 50, on an external resource name's length.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    public static class DataExchangeDefinitions
    {
        public const int MaxExternalResourceNameLength = 50;
    }
}
