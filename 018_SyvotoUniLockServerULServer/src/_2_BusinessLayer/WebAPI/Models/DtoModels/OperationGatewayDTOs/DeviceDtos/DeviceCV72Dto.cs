/*
 * Status model for the DeviceCV72 device type: firmware, ping times and network information on top
 * of DeviceStatusDto, plus uptime and traffic counters, with neither jumpers nor a GSM module.
 */
using System;
using System.Web;

using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCV72")]
    [JsonObject("DeviceCV72")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCV72")]
    [KnownType(typeof(DeviceCV72Dto))]
    public class DeviceCV72Dto : DeviceStatusDto
    {
        /// <summary>
        /// Every member here is a reference or nullable type, so any part the status lacks is left
        /// null rather than given a default value.
        /// </summary>
        [DataMember(Order = 3)]
        public DeviceFirmwareDto Firmware
        {
            get;
            set;
        } // End Firmware.


        [DataMember(Order = 4)]
        public DevicePingTimesDto Ping
        {
            get;
            set;
        } // End Ping.



        [DataMember(Order = 5)]
        public DeviceNetworkInformationDto NetworkInfo
        {
            get;
            set;
        } // End NetworkInfo.


        [DataMember(Order = 99)]
        public TimeSpan? Uptime
        {
            get;
            set;
        } // End Uptime.



        /// <summary>
        /// Typed as DeviceCommunicationDto rather than DataCounterDto, so the counters arrive split
        /// into ToServer and ToDevices.
        /// </summary>
        [DataMember(Order = 100)]
        public DeviceCommunicationDto DataCounters
        {
            get;
            set;
        } // End DataCounters.
    }
} // End NameSpace
