/*
 * Read-only view of an IP device: processor id, device clock in ticks, uptime, firmware as an
 * IFullSoftware, and network settings. The MAC address, IP address, gateway and subnet mask come
 * as raw byte arrays. It also gives the port, DNS and host names, and flags for dynamic or static
 * IP and DNS. Only RegisteredDNSStatus can be set.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public interface IPollerObjectIPDeviceInfo
    {
        byte ProcessorID { get; }
        //device time
        Int64 DeviceTimeTicks { get; }
        UInt32 Uptime { get; }
        IFullSoftware CurrentFirmware { get; }
        UInt16 SoftwareVersion { get; }
        ULDeviceType DeviceType { get; }
        String ServerName { get; }
        byte[] MACAddress { get; }
        byte[] IPAddress { get; }
        byte[] Gateway { get; }
        byte[] SubnetMask { get; }
        UInt16 Port { get; }
        String RegisteredDnsName { get; }
        String Hostname { get; }
        String DomainName { get; }
        String RegistrationAddress { get; }

        bool DynamicIp { get; }
        bool StaticIp { get; }
        bool DynamicDns { get; }
        bool StaticDns { get; }
        String DnsServerAddress { get; }
        DNSRegistrationCode RegisteredDNSStatus { get; set; }
    }
}
