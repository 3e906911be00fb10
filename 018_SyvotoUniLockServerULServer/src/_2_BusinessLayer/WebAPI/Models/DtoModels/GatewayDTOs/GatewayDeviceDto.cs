/*
 * Describes one gateway device for the Web API: a required device type plus four setup objects for
 * COM, USB, IP and remote-modem connections, each its own contract. Nothing in this type says
 * which setup must go with the chosen type, and any of them may be null.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GatewayDevice")]
    [KnownType(typeof (GatewayDeviceDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GatewayDevice")]
    [JsonObject(Id = "GatewayDevice")]
    public class GatewayDeviceDto : IGatewayDeviceDto
    {
        /// <summary>
        /// RequiredWrap marks the device type as mandatory. Because the enum is nullable, a missing
        /// value arrives as null rather than as the enum's default.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPIGatewayDeviceType? DeviceType { get; set; }

        [DataMember(Order = 1)]
        public GatewayCOMSetupDto COMSetup { get; set; }

        [DataMember(Order = 2)]
        public GatewayUSBSetupDto USBSetup { get; set; }

        [DataMember(Order = 3)]
        public GatewayIPSetupDto IPSetup { get; set; }

        [DataMember(Order = 4)]
        public GatewayRemoteModemDto RemoteModem { get; set; }
    }
}
