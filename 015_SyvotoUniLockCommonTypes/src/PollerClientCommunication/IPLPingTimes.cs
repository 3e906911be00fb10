/*
 * Read-only PingTimes; IProtocol2IPUnit exposes the same type settable.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPingTimes
    {
        PingTimes PingTimes { get; }
    }
}
