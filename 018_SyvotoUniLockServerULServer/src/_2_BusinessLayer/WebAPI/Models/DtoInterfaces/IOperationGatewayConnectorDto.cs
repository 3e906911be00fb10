/*
 * Gateway connector status as a root object: polling status, connection state and device status.
 * It shares ConnectionStateDto and DeviceStatusDto with IOperationGatewayDto. It differs by using
 * GatewayConnectorPollingStatusDto for polling and by having no connector reference or connection
 * info.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IOperationGatewayConnectorDto : IRootDto
    {
        GatewayConnectorPollingStatusDto Polling { get; set; }
        ConnectionStateDto State { get; set; }
        DeviceStatusDto Device { get; set; }
    }
}
