/*
 * Holds a control point's own PIN code setting: an enabled flag and the numeric code.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "ControlPointPinCode")]
    [KnownType(typeof(ControlPointPinCodeDto))]
    [XmlType("ControlPointPinCode")]
    [JsonObject(Id = "ControlPointPinCode")]
    public class ControlPointPinCodeDto : IControlpointPinCodeDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// The bounds 0 through 65535 are the range of an unsigned 16-bit value; as an int?, larger
        /// numbers still deserialize and only the RangeWrap check holds them back. Because the code
        /// is a number, an entry written as 0042 is held as 42.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(0, 65535)]
        public int? PinCode { get; set; }
    }
}
