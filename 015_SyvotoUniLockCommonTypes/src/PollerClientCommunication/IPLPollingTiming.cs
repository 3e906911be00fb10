/*
 * Read-only PLTimingUpdate, the same type that OnPollingTimeUpdated receives.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPollingTiming
    {
        PLTimingUpdate PollingTime { get; }
    }
}
