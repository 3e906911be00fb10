/*
 * Duress code setting: a nullable enable flag and an IOPortDto named AlarmOutput.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IDuressCodeDto
    {
        IOPortDto AlarmOutput { get; set; }
        bool? Enabled { get; set; }
    }
}
