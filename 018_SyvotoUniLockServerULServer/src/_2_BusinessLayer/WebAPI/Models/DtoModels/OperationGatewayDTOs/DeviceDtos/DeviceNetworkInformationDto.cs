/*
 * Carries a device's network settings and state for the Web API: host and domain names, DNS
 * registration details, DHCP and dynamic DNS flags, IP address, port, netmask, gateway, DNS server
 * and the device's clock time.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    /// <summary>
    /// The class name says network information, but the contract, XML type and JSON id all use
    /// DeviceIPInformation, which is the name clients see.
    /// </summary>
    [DataContract (Name = "DeviceIPInformation", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceNetworkInformationDto))]
    [XmlType(TypeName = "DeviceIPInformation")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject (Id = "DeviceIPInformation")]
    public class DeviceNetworkInformationDto
    {
        [DataMember(Order = 0)]
        public string Description { get; set; }

        [DataMember(Order = 1)]
        public string HostName { get; set; }

        [DataMember(Order = 2)]
        public string DomainName { get; set; }

        [DataMember(Order = 3)]
        public string DNSRegistrationAddress { get; set; }

        [DataMember(Order = 4)]
        public WebAPIDNSRegistrationStatus DNSRegistrationStatus { get; set; }

        [DataMember(Order = 5)]
        public string DNSName { get; set; }

        [DataMember(Order = 6)]
        public bool DHCPEnabled { get; set; }

        [DataMember(Order = 7)]
        public string IPAddress { get; set; }

        /// <summary>
        /// The port is kept as text like the addresses, so no numeric range is enforced here.
        /// </summary>
        [DataMember(Order = 8)]
        public string IPPort { get; set; }

        [DataMember(Order = 9)]
        public string NetMask { get; set; }

        [DataMember(Order = 10)]
        public string IPGateway { get; set; }

        [DataMember(Order = 11)]
        public bool DynamicDNSEnabled { get; set; }

        [DataMember(Order = 12)]
        public string DNSServerAddress { get; set; }

        private DateTime m_TimeInDevice;
        [DataMember(Order = 13)]
        public DateTime TimeInDevice
        {
            get { return m_TimeInDevice; }
            // The device time is normalized to UTC when set. An Unspecified Kind is treated as the
            // local time zone of the running process.
            set { m_TimeInDevice = value.ToUniversalTime(); }
        }
    }
}
