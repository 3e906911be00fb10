/*
 * Groups alarm settings: a nullable feedback flag, a delayed-unlock object, and input and output
 * ports typed as the concrete IOPortDto class.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IAlarmConfigurationDto
    {
        bool? AlarmFeedbackEnabled { get; set; }
        DelayedUnlockDto DelayedUnlock { get; set; }
        IOPortDto Input { get; set; }
        IOPortDto Output { get; set; }
    }
}
