using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos
{
    /// <summary>
    ///     Represents a pin code setting for a security level for a control point
    /// </summary>
    [DataContract(Name = "ControlPointPinCode", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ControlPointPinCodeDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("ControlPointPinCode")]
    [JsonObject(Id = "ControlPointPinCode")]
    public class ControlPointPinCodeDto : IControlpointPinCodeDto
    {
        /// <summary>
        ///     is control point pincode enabled
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     the control points pincode
        /// </summary>
        [DataMember(Name = "PinCode", Order = 1)]
        [RangeWrap(0, 65535)]
        public int? PinCode { get; set; }
    }
}
