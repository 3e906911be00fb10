/*
 * Links an access right to a control point, with an optional time table, both given as
 * ObjectReferenceDto values.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "ControlPointAccessRight")]
    [KnownType(typeof (ControlPointAccessRightDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("ControlPointAccessRight")]
    [JsonObject(Id = "ControlPointAccessRight")]
    public class ControlPointAccessRightDto : IControlPointAccessRightDto
    {
        /// <summary>
        /// The control point reference is required. TimeTable has no RequiredWrap, so a right sent
        /// without one deserializes with TimeTable left null.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public ObjectReferenceDto ControlPoint { get; set; }

        [DataMember(Order = 1)]
        public ObjectReferenceDto TimeTable { get; set; }
    }
}
