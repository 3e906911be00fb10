/*
 * Status model for the DeviceCV12 device type, extending DeviceStatusDto with firmware, jumper
 * settings, uptime and traffic counters.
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

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCV12")]
    [JsonObject("DeviceCV12")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCV12")]
    [KnownType(typeof(DeviceCV12Dto))]
    public class DeviceCV12Dto : DeviceStatusDto
    {
        /// <summary>
        /// Orders start at 3 and are compared only within this class. The data-contract serializer
        /// writes base-class members before any of these.
        /// </summary>
        [DataMember(Order = 3)]
        public DeviceFirmwareDto Firmware
        {
            get;
            set;
        } // End Firmware.



        [DataMember(Order = 4)]
        public DeviceJumpersDto Jumpers
        {
            get;
            set;
        } // End Jumpers.



        /// <summary>
        /// Orders 99 and 100 keep uptime and counters last among this class's members. The same two
        /// numbers are used for them in the other device models.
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
