/*
 * Two poller log types; Alarm is 0 and therefore the default.
 */
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public enum PollerLogType
    {
        Alarm = 0,
        Normal
    }
}
