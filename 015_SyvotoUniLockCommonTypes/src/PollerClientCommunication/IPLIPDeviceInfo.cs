/*
 * Combines ping times, traffic counters, an OID and IP device info, all read-only.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLIPDeviceInfo :
        IPLPingTimes,
        IPLDataTrafficCounters
    {
        long OID { get; }
        IPDeviceNetworkInfomation IPDeviceInfo { get; }
    }
}
