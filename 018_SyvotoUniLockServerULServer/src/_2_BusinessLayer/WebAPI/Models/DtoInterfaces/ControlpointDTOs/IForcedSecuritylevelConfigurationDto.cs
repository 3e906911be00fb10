/*
 * Wraps an array of ForcedSecurityLevelDto entries behind a nullable enable flag. The array may be
 * null and has no fixed length.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IForcedSecuritylevelConfigurationDto
    {
        bool? Enabled { get; set; }
        ForcedSecurityLevelDto[] ForcedSecurityLevels { get; set; }
    }
}
