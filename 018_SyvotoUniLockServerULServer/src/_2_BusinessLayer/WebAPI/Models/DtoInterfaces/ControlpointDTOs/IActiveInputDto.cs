/*
 * Extends IIOPortDto's enable flag and number with a nullable activation level for an input.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IActiveInputDto : IIOPortDto
    {
        WebAPIInputActivationLevel? ActiveLevel { get; set; }
    }
}
