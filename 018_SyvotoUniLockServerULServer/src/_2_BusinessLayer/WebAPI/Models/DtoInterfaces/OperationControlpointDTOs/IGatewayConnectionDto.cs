/*
 * Gateway side of a control point's connection: a reference to the gateway, whether polling is
 * active, when the status last changed, and its online status.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IGatewayConnectionDto
    {
        ObjectReferenceDto Gateway { get; set; }
        bool PollingActive { get; set; }
        DateTime LastStatusChange { get; set; }
        WebAPIObjectOnlineStatus Status { get; set; }
    }
}
