/*
 * USB device information plus traffic counters inherited from IPLDataTrafficCounters.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLUSBDeviceInfo :
        IPLDataTrafficCounters
    {
        USBDeviceInformation USBDeviceInfo { get; }
    }
}
