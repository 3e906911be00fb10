using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos
{
    /// <summary>
    ///     Represents a forced security level triggered by an input of a control point
    /// </summary>
    [DataContract(Name = "ForcedSecurityLevel", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ForcedSecurityLevelDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("ForcedSecurityLevel")]
    [JsonObject(Id = "ForcedSecurityLevel")]
    public class ForcedSecurityLevelDto : IForcedSecurityLevelDto
    {
        /// <summary>
        ///     which input number is this configuration for
        /// </summary>
        [DataMember(Name = "Number", Order = 0)]
        [RequiredWrap(true)]
        [RangeWrap(0, 1)]
        public long? Number { get; set; }

        /// <summary>
        ///     the new securitylevel
        /// </summary>
        [DataMember(Name = "SecurityLevel", Order = 1)]
        [RequiredWrap(true)]
        public WebAPISecurityLevelType? SecurityLevel { get; set; }

        /// <summary>
        ///     whic state of the input should trigger new securitylevel
        /// </summary>
        [DataMember(Name = "ActiveInput", Order = 2)]
        public ActiveInputDto ActiveInput { get; set; }
    }
}
