/*
 * Carries the arming settings exchanged through the Web API under the contract name Arming, in the
 * DataContract, XML and Json.NET forms. Each member is nullable, so a value the caller leaves out
 * stays null instead of becoming false or zero.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;
using ArmingDto = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos.ArmingDto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs
{
    /// <summary>
    /// KnownType for ArmingDto lets the DataContract serializer accept that type wherever this
    /// contract is declared.
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "Arming")]
    [KnownType(typeof (ArmingBaseDto))]
    [KnownType(typeof (ArmingDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("Arming")]
    [JsonObject(Id = "Arming")]
    public class ArmingBaseDto : IArmingBaseDto
    {
        [DataMember(Order = 0)]
        public bool? ArmingTimeOverrideEnabled { get; set; }

        [DataMember(Order = 1)]
        [RangeWrap(0,254)]
        public int? AsteriskNumberManualArming { get; set; }
        
        /// <summary>
        /// Order sets where each member sits in the serialized output, so this one is written after
        /// AsteriskNumberManualArming. RangeWrap declares 0 to 99 for validation, just as the
        /// member above declares 0 to 254.
        /// </summary>
        [DataMember(Order = 3)]
        [RangeWrap(0, 99)]
        public int? ArmingDelaySeconds { get; set; }
    }
}
