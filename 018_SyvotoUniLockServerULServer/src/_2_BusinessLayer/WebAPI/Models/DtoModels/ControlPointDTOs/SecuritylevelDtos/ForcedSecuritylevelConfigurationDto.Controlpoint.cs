/*
 * Switches forced security levels on or off and carries up to two ForcedSecurityLevelDto entries,
 * nested in SecurityLevelDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "ForcedSecurityLevelConfiguration")]
    [KnownType(typeof(ForcedSecuritylevelConfigurationDto))]
    [XmlType("ForcedSecurityLevelConfiguration")]
    [JsonObject(Id = "ForcedSecurityLevelConfiguration")]
    public class ForcedSecuritylevelConfigurationDto : IForcedSecuritylevelConfigurationDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// MaxLengthWrap(2) bounds the array at two entries, one for each Number value 0 and 1 that
        /// RangeWrap allows on ForcedSecurityLevelDto; lowering either bound without the other
        /// leaves them mismatched.
        /// </summary>
        [DataMember(Order = 1)]
        [MaxLengthWrap(2)]
        public ForcedSecurityLevelDto[] ForcedSecurityLevels { get; set; }
    }
}
