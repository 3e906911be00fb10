/*
 * Describes one forced security level: a required slot number, a required security level and an
 * optional active input. Entries are held in the array of ForcedSecuritylevelConfigurationDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "ForcedSecurityLevel")]
    [KnownType(typeof(ForcedSecurityLevelDto))]
    [XmlType("ForcedSecurityLevel")]
    [JsonObject(Id = "ForcedSecurityLevel")]
    public class ForcedSecurityLevelDto : IForcedSecurityLevelDto
    {
        /// <summary>
        /// A long? limited by RangeWrap to 0 or 1, two values that match the MaxLengthWrap(2) bound
        /// on the array holding these entries; RequiredWrap marks it as needing a value.
        /// </summary>
        [DataMember(Order = 0)]
        [RangeWrap(0, 1)]
        [RequiredWrap(true)]
        public long? Number { get; set; }

        /// <summary>
        /// Nullable, so an absent level stays null for RequiredWrap instead of defaulting to the
        /// enum's first member.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public DtoEnums.WebAPISecurityLevelType? SecurityLevel { get; set; }

        [DataMember(Order = 2)]
        public ActiveInputDto ActiveInput { get; set; }
    }
}
