using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents an Output from a control point
    /// </summary>
    [DataContract(Name = "Output", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(OutputDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Output")]
    [JsonObject(Id = "Output")]
    public class OutputDto : IOutputDto
    {
        /// <summary>
        ///     typically between 1-11
        /// </summary>
        [DataMember(Name = "Number", Order = 0)]
        [RequiredWrap(true)]
        [RangeWrap(1, 11)]
        public int? Number { get; set; }

        /// <summary>
        ///     The description of what happens when this Output is high
        /// </summary>
        [DataMember(Name = "DescriptionHigh", Order = 1)]
        [StringLengthWrap(50)]
        public string DescriptionHigh { get; set; }

        /// <summary>
        ///     The description of what happens when this Output is low
        /// </summary>
        [DataMember(Name = "DescriptionLow", Order = 2)]
        [StringLengthWrap(50)]
        public string DescriptionLow { get; set; }

        /// <summary>
        ///     What is controlling this Output
        /// </summary>
        [DataMember(Name = "OverrideType", Order = 3)]
        public WebAPIOutputControlType? OverrideType { get; set; }

        /// <summary>
        ///     The timetable that determines the override
        /// </summary>
        [DataMember(Name = "OverrideTimeTable", Order = 4)]
        public ObjectReferenceDto OverrideTimeTable { get; set; }
    }
}
