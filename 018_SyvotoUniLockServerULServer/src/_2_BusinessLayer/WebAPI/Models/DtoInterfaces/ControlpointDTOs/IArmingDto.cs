/*
 * Extends IArmingBaseDto with a TotalArming object, so this contract carries every base member
 * plus total arming.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IArmingDto : IArmingBaseDto
    {
        TotalArmingDto TotalArming { get; set; }
    }
}
