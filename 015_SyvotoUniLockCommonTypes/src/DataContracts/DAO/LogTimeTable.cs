/*
 * Holds one shared read-only byte constant, KeyInactive, equal to 63.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public static class LogTimeTable
    {
        public static readonly byte KeyInactive = 63;
    }

}
