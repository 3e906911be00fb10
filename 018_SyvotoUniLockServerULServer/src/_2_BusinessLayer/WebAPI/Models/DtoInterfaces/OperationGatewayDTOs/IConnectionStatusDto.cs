/*
 * Internal connection status of a gateway: a polling flag, the last status change time and the
 * online status, the same three fields as IControlpointConnectionDto.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationGatewayDTOs
{
    internal interface IConnectionStatusDto
    {
        bool PollingActive { get; set; }
        DateTime LastStatusChange { get; set; }
        WebAPIObjectOnlineStatus Status { get; set; }
    }
}
