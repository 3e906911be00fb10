/*
 * Describes one output of a control point: a required number, high and low descriptions of up to
 * 50 characters, an override control type and an override time-table reference.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "Output")]
    [KnownType(typeof(OutputDto))]
    [XmlType("Output")]
    [JsonObject(Id = "Output")]
    public class OutputDto : IOutputDto
    {
        /// <summary>
        /// Outputs are bounded 1 through 11 by RangeWrap, wider than the 1 through 8 declared on
        /// InputDto.Number, so a valid output number such as 10 would fall outside the input
        /// bounds.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        [RangeWrap(1, 11)]
        public int? Number { get; set; }

        [DataMember(Order = 1)]
        [StringLengthWrap(50)]
        public string DescriptionHigh { get; set; }

        [DataMember(Order = 2)]
        [StringLengthWrap(50)]
        public string DescriptionLow { get; set; }

        /// <summary>
        /// Nullable enum, so leaving it out yields null rather than the enum's first member.
        /// </summary>
        [DataMember(Order = 3)]
        public DtoEnums.WebAPIOutputControlType? OverrideType { get; set; }

        [DataMember(Order = 4)]
        public ObjectReferenceDto OverrideTimeTable { get; set; }
    }
}
