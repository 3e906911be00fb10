/*
 * Groups identification settings into a polling object and a key configuration object, both from
 * the IdentificationDtos namespace.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IIdentificationDto
    {
        PollingDto Polling { get; set; }
        KeyConfigurationDto KeyConfiguration { get; set; }
    }
}
