/*
 * Declares a hub instance that subscribes a caller's connection to object ids of a given type and
 * unsubscribes it by id alone. Each call comes as a single-id overload and a multi-id overload.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    public interface IOperationHubInstance : IHubInstance
    {
        void SubscribeToId(HubCallerContext context, IEnumerable<Guid> ids, WebAPIUniLockObjectType type);
        void SubscribeToId(HubCallerContext context, Guid id, WebAPIUniLockObjectType type);

        void UnsubscribeFromId(HubCallerContext context, IEnumerable<Guid> ids);
        void UnsubscribeFromId(HubCallerContext context, Guid id);
    }
}
