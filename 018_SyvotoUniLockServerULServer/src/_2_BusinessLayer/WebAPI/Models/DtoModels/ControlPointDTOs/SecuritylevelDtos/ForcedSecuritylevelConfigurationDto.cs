using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos
{
    /// <summary>
    ///     Represents a forced security level configuration for a control point
    /// </summary>
    [DataContract(Name = "ForcedSecurityLevelConfiguration", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ForcedSecuritylevelConfigurationDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("ForcedSecurityLevelConfiguration")]
    [JsonObject(Id = "ForcedSecurityLevelConfiguration")]
    public class ForcedSecuritylevelConfigurationDto : IForcedSecuritylevelConfigurationDto
    {
        /// <summary>
        ///     is this configuration enabled
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     details about new securitylevel
        /// </summary>
        [DataMember(Name = "ForcedSecurityLevels", Order = 1)]
        [MaxLengthWrap(2)]
        public ForcedSecurityLevelDto[] ForcedSecurityLevels { get; set; }
    }
}
