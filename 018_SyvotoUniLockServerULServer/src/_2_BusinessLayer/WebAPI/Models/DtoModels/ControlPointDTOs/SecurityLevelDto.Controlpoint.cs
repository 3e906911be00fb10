/*
 * Gathers a control point's security-level settings: an unlock duration, a default level, and
 * three nested blocks for the control-point PIN code, forced security levels and time-controlled
 * levels. DataMember Order writes the two scalar members before the nested blocks.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "SecurityLevel")]
    [KnownType(typeof(SecurityLevelDto))]
    [XmlType("SecurityLevel")]
    [JsonObject(Id = "SecurityLevel")]
    public class SecurityLevelDto : ISecurityLevelDto
    {
        /// <summary>
        /// Declared bounds are 0 through 99 seconds; as an int?, a value like 100 still
        /// deserializes and is left to the RangeWrap check.
        /// </summary>
        [DataMember(Order = 0)]
        [RangeWrap(0, 99)]
        public int? UnlockDurationSeconds { get; set; }

        /// <summary>
        /// Uses the same WebAPISecurityLevelType enum as ForcedSecurityLevelDto.SecurityLevel, so
        /// both draw their level names from one set of values.
        /// </summary>
        [DataMember(Order = 1)]
        public DtoEnums.WebAPISecurityLevelType? DefaultSecurityLevel { get; set; }

        [DataMember(Order = 2)]
        public ControlPointPinCodeDto ControlPointPinCode { get; set; }

        [DataMember(Order = 3)]
        public ForcedSecuritylevelConfigurationDto ForcedSecurityLevelConfiguration { get; set; }

        [DataMember(Order = 4)]
        public TimeControlledSecurityLevelDto TimeControlledSecurityLevel { get; set; }
    }
}
