/*
 * Connection details of a control point: whether polling is active, when the status last changed,
 * and the current online status.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IControlpointConnectionDto
    {
        bool PollingActive { get; set; }
        DateTime LastStatusChange { get; set; }
        WebAPIObjectOnlineStatus Status { get; set; }
    }
}
