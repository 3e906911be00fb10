using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a Security Level for a control point
    /// </summary>
    [DataContract(Name = "SecurityLevel", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(SecurityLevelDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("SecurityLevel")]
    [JsonObject(Id = "SecurityLevel")]
    public class SecurityLevelDto : ISecurityLevelDto
    {
        /// <summary>
        ///     unlock duration seconds
        /// </summary>
        [DataMember(Name = "UnlockDurationSeconds", Order = 0)]
        [RangeWrap(0, 99)]
        public int? UnlockDurationSeconds { get; set; }

        /// <summary>
        ///     the default security level for a security level
        /// </summary>
        [DataMember(Name = "DefaultSecurityLevel", Order = 1)]
        public WebAPISecurityLevelType? DefaultSecurityLevel { get; set; }

        /// <summary>
        ///     control point pin code configuration
        /// </summary>
        [DataMember(Name = "ControlPointPinCode", Order = 2)]
        public ControlPointPinCodeDto ControlPointPinCode { get; set; }

        /// <summary>
        ///     the forced securitylevel configuration
        /// </summary>
        [DataMember(Name = "ForcedSecurityLevelConfiguration", Order = 3)]
        public ForcedSecuritylevelConfigurationDto ForcedSecurityLevelConfiguration { get; set; }

        /// <summary>
        ///     Time controlled securitylevel configuration
        /// </summary>
        [DataMember(Name = "TimeControlledSecurityLevel", Order = 4)]
        public TimeControlledSecurityLevelDto TimeControlledSecurityLevel { get; set; }
    }
}
