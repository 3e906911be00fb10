/*
 * Describes one input of a control point: a required number, high and low descriptions, per-level
 * logging switches and a logging time-table reference.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using System.ComponentModel.DataAnnotations;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "Input")]
    [KnownType(typeof(InputDto))]
    [XmlType("Input")]
    [JsonObject(Id = "Input")]
    public class InputDto : IInputDto
    {
        /// <summary>
        /// RequiredWrap and RangeWrap(1, 8) declare that a number must be given and lie in 1
        /// through 8; int? lets an absent value arrive as null for the required check to see.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        [RangeWrap(1, 8)]
        public int? Number { get; set; }

        /// <summary>
        /// Both descriptions carry a StringLengthWrap bound of 50.
        /// </summary>
        [DataMember(Order = 1)]
        [StringLengthWrap(50)]
        public string DescriptionHigh { get; set; }

        [DataMember(Order = 2)]
        [StringLengthWrap(50)]
        public string DescriptionLow { get; set; }

        [DataMember(Order = 3)]
        public bool? LoggingHighEnabled { get; set; }

        [DataMember(Order = 4)]
        public bool? LoggingLowEnabled { get; set; }

        [DataMember(Order = 5)]
        public ObjectReferenceDto LoggingTimeTable { get; set; }
    }
}
