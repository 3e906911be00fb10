/*
 * Connection status of a control point, given as one combined online status plus separate
 * connection details for the control point and for its gateway.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IConnectionStatusDto
    {
        WebAPIObjectOnlineStatus CombinedStatus { get; set; }
        ControlPointConnectionDto ControlPoint { get; set; }
        GatewayConnectionDto Gateway { get; set; }
    }
}
