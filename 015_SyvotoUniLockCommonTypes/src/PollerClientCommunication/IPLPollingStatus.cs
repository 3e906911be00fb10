/*
 * Read-only access to the current PLPollingStatus.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPollingStatus
    {
        PLPollingStatus PollingStatus { get; }
    }
}
