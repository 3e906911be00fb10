/*
 * Adds a PLPollingEvent callback to the poller object data callbacks.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPollingEvent : IPLPollerObjectData
    {
        void OnPollingEvent(PLPollingEvent pollingEvent);
    }
}
