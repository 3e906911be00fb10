/*
 * Full shape of a gateway: the root fields from IRootDto and IFullRootDto, a gateway type, and
 * embedded polling and device sections.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayDto : IRootDto, IFullRootDto
    {
        WebAPIGatewayType? GatewayType { get; set; }
        GatewayPollingDto Polling { get; set; }
        GatewayDeviceDto Device { get; set; }
    }
}
