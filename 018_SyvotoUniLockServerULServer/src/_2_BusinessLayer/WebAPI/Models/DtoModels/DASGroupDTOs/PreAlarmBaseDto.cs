/*
 * Holds the pre-alarm settings that the Web API sends and receives under the contract name
 * PreAlarm. Each value is nullable and bounded by a range attribute used for validation.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs
{
    /// <summary>
    /// KnownType for PreAlarmDto lets the DataContract serializer recognise that type wherever this
    /// contract is expected.
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "PreAlarm")]
    [KnownType(typeof (PreAlarmDto))]
    [KnownType(typeof (PreAlarmBaseDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("PreAlarm")]
    [JsonObject(Id = "PreAlarm")]
    public class PreAlarmBaseDto : IPreAlarmBaseDto
    {
        [DataMember(Order = 0)]
        public bool? PreAlarmAtManualArmingEnabled { get; set; }

        /// <summary>
        /// The total is declared within 0 to 30.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(0,30)]
        public int? DurationTotalMinutes { get; set; }

        /// <summary>
        /// The on and off values share the range 0 to 9999. No check here ties them to each other
        /// or to DurationTotalMinutes.
        /// </summary>
        [DataMember(Order = 2)]
        [RangeWrap(0, 9999)]
        public int? DurationOnDeciSeconds { get; set; }

        [DataMember(Order = 3)]
        [RangeWrap(0,9999)]
        public int? DurationOffDeciSeconds { get; set; }
    }
}
