using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents an Input for a control point
    /// </summary>
    [DataContract(Name = "Input", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(InputDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Input")]
    [JsonObject(Id = "Input")]
    public class InputDto : IInputDto
    {
        /// <summary>
        ///     typically between 1-8
        /// </summary>
        [DataMember(Name = "Number", Order = 0)]
        [RequiredWrap(true)]
        [RangeWrap(1, 8)]
        public int? Number { get; set; }

        /// <summary>
        ///     The description of what happens when this input is high
        /// </summary>
        [DataMember(Name = "DescriptionHigh", Order = 1)]
        [StringLengthWrap(50)]
        public string DescriptionHigh { get; set; }

        /// <summary>
        ///     The description of what happens when this input is low
        /// </summary>
        [DataMember(Name = "DescriptionLow", Order = 2)]
        [StringLengthWrap(50)]
        public string DescriptionLow { get; set; }

        /// <summary>
        ///     should the control point log events where this input is high
        /// </summary>
        [DataMember(Name = "LoggingHighEnabled", Order = 3)]
        public bool? LoggingHighEnabled { get; set; }

        /// <summary>
        ///     should the control point log events where this input is low
        /// </summary>
        [DataMember(Name = "LoggingLowEnabled", Order = 4)]
        public bool? LoggingLowEnabled { get; set; }

        /// <summary>
        ///     if events are to be logged, which timetable should be used
        /// </summary>
        [DataMember(Name = "LoggingTimeTable", Order = 5)]
        public ObjectReferenceDto LoggingTimeTable { get; set; }
    }
}
