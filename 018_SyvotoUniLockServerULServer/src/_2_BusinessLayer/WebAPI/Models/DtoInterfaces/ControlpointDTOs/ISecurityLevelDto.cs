/*
 * Security level settings of a control point: the default level, the unlock duration in seconds,
 * and embedded sections for the control point PIN code, forced security levels and time-controlled
 * levels. The sections are class references, so each can be null independently of the nullable
 * scalar values.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface ISecurityLevelDto
    {
        ControlPointPinCodeDto ControlPointPinCode { get; set; }
        WebAPISecurityLevelType? DefaultSecurityLevel { get; set; }
        ForcedSecuritylevelConfigurationDto ForcedSecurityLevelConfiguration { get; set; }
        TimeControlledSecurityLevelDto TimeControlledSecurityLevel { get; set; }
        int? UnlockDurationSeconds { get; set; }
    }
}
