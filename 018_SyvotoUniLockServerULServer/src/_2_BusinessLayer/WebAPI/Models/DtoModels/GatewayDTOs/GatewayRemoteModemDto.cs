/*
 * Holds what a gateway needs to reach a remote modem: a phone number and a password. Both are
 * required and limited to 50 characters by StringLengthWrap. The phone number has no pattern check
 * here, so any characters within that length pass these attributes.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GatewayRemoteModem")]
    [KnownType(typeof (GatewayRemoteModemDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GatewayRemoteModem")]
    [JsonObject(Id = "GatewayRemoteModem")]
    public class GatewayRemoteModemDto : IGatewayRemoteModemDto
    {
        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string PhoneNumber { get; set; }

        [DataMember(Order = 1)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string Password { get; set; }
    }
}
