/*
 * Declares a hub instance that subscribes caller connections to object ids and unsubscribes them.
 * Subscribing needs the object type; unsubscribing takes only the ids. Each call has one overload
 * for a single id and one for many.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    public interface IAreaOperationHubInstance : IHubInstance
    {
        void SubscribeToId(HubCallerContext context, IEnumerable<Guid> ids, WebAPIUniLockObjectType type);
        void SubscribeToId(HubCallerContext context, Guid id, WebAPIUniLockObjectType type);

        void UnsubscribeFromId(HubCallerContext context, IEnumerable<Guid> ids);
        void UnsubscribeFromId(HubCallerContext context, Guid id);
    }
}
