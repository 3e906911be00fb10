/*
 * Status model for the DeviceCV17 device type. On top of DeviceStatusDto it reports firmware, ping
 * times, network information, a GSM module, uptime and traffic counters, with no jumper settings.
 */
using System;
using System.Web;

using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "DeviceCV17")]
    [JsonObject("DeviceCV17")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("DeviceCV17")]
    [KnownType(typeof(DeviceCV17Dto))]
    public class DeviceCV17Dto : DeviceStatusDto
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



        [DataMember(Order = 5)]
        public DeviceNetworkInformationDto NetworkInfo
        {
            get;
            set;
        } // End NetworkInfo.



        [DataMember(Order = 6)]
        public DeviceGSMModuleDto GSMModule
        {
            get;
            set;
        } // End GSMModule.

        /// <summary>
        /// Nullable, so an unset uptime stays null instead of TimeSpan.Zero.
        /// </summary>
        [DataMember(Order = 99)]
        public TimeSpan? Uptime
        {
            get;
            set;
        } // End Uptime.



        /// <summary>
        /// One DeviceCommunicationDto holds separate counters for traffic to the server and traffic
        /// to devices.
        /// </summary>
        [DataMember(Order = 100)]
        public DeviceCommunicationDto DataCounters
        {
            get;
            set;
        } // End DataCounters.
    }
} // End NameSpace
