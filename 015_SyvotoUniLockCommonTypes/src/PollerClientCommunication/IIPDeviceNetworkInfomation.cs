/*
 * Describes the state reported for an IP device: software version, processor ID, uptime and times,
 * host and DNS registration settings, firmware update progress, and address fields.
 */
using System;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IIPDeviceNetworkInfomation
    {
        string Servername { get; set; }
        DateTime DeviceTime { get; set; }
        ULSoftwareVersion Software { get; set; }
        string ProcessorID { get; set; }
        DateTime LastUpdate { get; set; }
        TimeSpan Uptime { get; set; }
        string Hostname { get; set; }
        string Domain { get; set; }
        string RegisteredAddress { get; set; }
        string RegisteredDnsName { get; set; }
        bool StaticIP { get; set; }
        bool DynamicIP { get; set; }
        bool StaticDNS { get; set; }
        bool DynamicDNS { get; set; }
        string DnsAddress { get; set; }

        DataContracts.Enums.SoftwareUpdateNumber FirmwareUpdateStatus { get; set; }
        byte SoftwareUpdatePercentage { get; set; }
        DateTime NewSoftwareRevision { get; set; }
        bool QuickFirmwareUploadInProgress { get; set; }

        /// <summary>
        /// IP, Port, Gateway, SubnetMask and MAC are get-only strings, so callers can read but not
        /// assign them through this interface.
        /// </summary>
        string IP { get; }
        string Port { get; }
        string Gateway { get; }
        string SubnetMask { get; }
        string MAC { get; }

        DNSRegistrationCode DNSRegistrationStatus { get; set; }

    }
}
