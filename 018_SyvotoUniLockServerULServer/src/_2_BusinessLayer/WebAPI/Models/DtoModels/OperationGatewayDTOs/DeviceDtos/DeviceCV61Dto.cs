/*
 * Status model for the DeviceCV61 device type, extending DeviceStatusDto with firmware, ping
 * times, jumpers, a GSM module, uptime and traffic counters. It differs from DeviceCV17Dto by
 * carrying jumpers in place of network information.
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

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCV61")]
    [JsonObject("DeviceCV61")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCV61")]
    [KnownType(typeof(DeviceCV61Dto))]
    public class DeviceCV61Dto : DeviceStatusDto
    {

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



        /// <summary>
        /// Order 5 holds Jumpers here, while the same slot holds NetworkInfo in DeviceCV17Dto and
        /// DeviceCV72Dto. An order number therefore does not mean the same member across device
        /// models.
        /// </summary>
        [DataMember(Order = 5)]
        public DeviceJumpersDto Jumpers
        {
            get;
            set;
        } // End Jumpers.



        [DataMember(Order = 6)]
        public DeviceGSMModuleDto GSMModule
        {
            get;
            set;
        } // End GSMModule.

        /// <summary>
        /// Any member given an Order between 6 and 99 would be written before Uptime, which keeps
        /// uptime and counters at the end.
        /// </summary>
        [DataMember(Order = 99)]
        public TimeSpan? Uptime
        {
            get;
            set;
        } // End Uptime.



        [DataMember(Order = 100)]
        public DeviceCommunicationDto DataCounters
        {
            get;
            set;
        } // End DataCounters.
    }
} // End NameSpace
