/*
 * Adds one IOPortDto output to the pre-alarm timing fields of IPreAlarmBaseDto; IDASGroupDto uses
 * the base type and so has no output.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IPreAlarmDto : IPreAlarmBaseDto
    {
        IOPortDto Output { get; set; }
    }
}
