/*
 * Read-only DataCounters; IPLIPDeviceInfo and IPLUSBDeviceInfo extend this interface.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLDataTrafficCounters
    {
        DataCounters DataCounters { get; }
    }
}
