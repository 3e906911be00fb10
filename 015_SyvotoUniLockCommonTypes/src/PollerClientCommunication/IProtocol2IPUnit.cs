/*
 * Settable IP device info, traffic counters and ping times, the types IPLIPDeviceInfo exposes
 * read-only.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IProtocol2IPUnit
    {
        IPDeviceNetworkInfomation IPDeviceInfo { get; set; }
        DataCounters DataCounters { get; set; }
        PingTimes PingTimes { get; set; }
    }
}
