/*
 * Gateway status as a root object, built from polling status, connection state, device status, a
 * gateway connector reference and connection info. Polling is typed PollingStatusDto here, where
 * IOperationGatewayConnectorDto uses GatewayConnectorPollingStatusDto.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    /// <summary>
    /// Interface replacement for the very basic, but modeled, IUniLockOperationGatewayDto
    /// </summary>
    public interface IOperationGatewayDto : IRootDto
    {
        PollingStatusDto Polling { get; set; }
        ConnectionStateDto State { get; set; }
        /// <summary>
        /// The gateway refers to its connector through an ObjectReferenceDto rather than embedding
        /// the connector object.
        /// </summary>
        ObjectReferenceDto GatewayConnector { get; set; }
        PollingConnectionInfoDto GatewayConnectionInfo { get; set; }
        DeviceStatusDto Device { get; set; }
    }
}
