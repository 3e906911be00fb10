/*
 * One forced security level entry: a nullable number, an ActiveInputDto, and a level typed as
 * WebAPISecurityLevelType. That type uses the sequential 0 to 12 numbering, not the nibble-packed
 * one.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IForcedSecurityLevelDto
    {
        long? Number { get; set; }
        WebAPISecurityLevelType? SecurityLevel { get; set; }
        ActiveInputDto ActiveInput { get; set; }
    }
}
