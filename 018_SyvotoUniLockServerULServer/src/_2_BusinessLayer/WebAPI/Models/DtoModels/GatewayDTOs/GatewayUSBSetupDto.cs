/*
 * Identifies a USB gateway setup by a single required Id declared within 1 to 4, so 0 or 5 fail
 * range validation. Because Id is nullable, an omitted value arrives as null and is caught by
 * RequiredWrap instead of being read as zero.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GatewayUSBSetup")]
    [KnownType(typeof (GatewayUSBSetupDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GatewayUSBSetup")]
    [JsonObject(Id = "GatewayUSBSetup")]
    public class GatewayUSBSetupDto : IGatewayUSBSetupDto
    {
        [DataMember(Order = 0)]
        [RangeWrap(1, 4)]
        [RequiredWrap(true)]
        public int? Id { get; set; }
    }
}
