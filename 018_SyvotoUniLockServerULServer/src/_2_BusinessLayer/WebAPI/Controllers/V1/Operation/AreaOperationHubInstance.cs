/*
 * Pushes area monitoring changes over SignalR to web clients and tracks which areas each client
 * watches. Clients subscribe by area Guid. Each Guid is turned into a long object id through
 * Utility and stored in a map shared by all connections, while the base class's client manager
 * holds the per-connection subscriptions by that id. Area changes from the notification service
 * are mapped to DTOs and sent to that area's subscribers and to those subscribed to SubscribeAll,
 * while person changes go to every client. A deleted area drops its mapping and its subscribers,
 * and a Guid otherwise stays in the map until no connection is subscribed to its id.
 */
using JetBrains.Annotations;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Unity.Interception.Utilities;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class AreaOperationHubInstance : HubInstance<AreaOperationHub>, IAreaOperationHubInstance
    {
        #region Constructors

        public AreaOperationHubInstance(IOperationAreaDtoMapper areaDtoMapper, INotificationService notificationService, IDataAccessUtilityClass utility,
            IClientConnectionManager<long> clientManager) : base(notificationService, utility, clientManager, "AreaOperationHub", LogManager.GetCurrentClassLogger())
        {
            NotificationService.SetupUpdatedEvent += OnObjectUpdated;

            NotificationService.AreaChangedEvent += OnAreaChangedEvent;
            NotificationService.AreaPersonChangedEvent += OnAreaPersonChangedEvent;

            AreaDtoMapper = areaDtoMapper;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Id that makes a client receive changes of every area, since NotifyClients adds its
        /// subscribers to each area's recipients.
        /// </summary>
        public const long SubscribeAll = -1;

        private ConcurrentDictionary<Guid, long> m_SubscribedObjects;
        #endregion

        #region Mapper
        public IOperationAreaDtoMapper AreaDtoMapper { get; }
        #endregion Mapper

        #region Internal Collections
        /// <summary>
        /// Created on first access; maps each subscribed area Guid to the object id the client
        /// manager works with, shared by all connections.
        /// </summary>
        private ConcurrentDictionary<Guid, long> SubscribedObjects => m_SubscribedObjects ?? (m_SubscribedObjects = new ConcurrentDictionary<Guid, long>());
        #endregion Internal Collections

        #region Disconnect (MAPPING)

        public override async Task OnDisconnected(HubCallerContext context, bool stopCalled)
        {
            // Calls this class's Unsubscribe so the shared Guid map is cleaned as well as the base
            // subscriptions.
            Unsubscribe(context);
            await base.OnDisconnected(context, stopCalled);
        }

        #endregion Disconnect

        #region Subscribe (NO MAPPING)

        public void SubscribeToId(HubCallerContext context, IEnumerable<Guid> ids, WebAPIUniLockObjectType type)
        {
            // The lambda stores each mapping as a side effect, and ToList forces it to run for all
            // ids before the base subscription; a repeated Guid just overwrites its entry.
            SubscribeToId(context, ids.Select(x => SubscribedObjects[x] = Utility.FromGuidToOid(x, type))
                .ToList());
        }

        public void SubscribeToId(HubCallerContext context, Guid id, WebAPIUniLockObjectType type)
        {
            SubscribeToId(context, SubscribedObjects[id] = Utility.FromGuidToOid(id, type));
        }

        public void Unsubscribe(HubCallerContext context)
        {
            var subscriptions = ClientManager.SubscriptionCalculator.GetSubscriptions(context.ConnectionId).ToList();
            // Both lists are built before base.Unsubscribe runs, so they hold what this connection
            // was subscribed to on entry.
            var objectsToClean = SubscribedObjects.Where(x => subscriptions.Contains(x.Value)).ToList();

            base.Unsubscribe(context);

            foreach (var obj in objectsToClean)
            {
                // An id another connection still watches keeps its Guid; with two clients on one
                // area, the first one leaving keeps the entry and the second removes it.
                if (ClientManager.GetSubscribedClients(obj.Value).Any())
                {
                    continue;
                }

                SubscribedObjects.TryRemove(obj.Key, out _);
            }
        }

        public void UnsubscribeFromId(HubCallerContext context, IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                return;
            }

            // Guids with no stored id are skipped, so only known areas reach the base class and
            // the cleanup below.
            var dict = new Dictionary<Guid, long>();

            foreach (var id in ids)
            {
                if (SubscribedObjects.TryGetValue(id, out var oid))
                {
                    dict.Add(id, oid);
                }
            }

            base.UnsubscribeFromId(context, dict.Values);

            foreach (var changed in dict)
            {
                RemoveUnsubscribedObjects(changed.Key, changed.Value);
            }
        }

        public void UnsubscribeFromId(HubCallerContext context, Guid id)
        {
            if (SubscribedObjects.TryGetValue(id, out var oid))
            {
                base.UnsubscribeFromId(context, oid);

                RemoveUnsubscribedObjects(id, oid);
            }
        }

        #endregion Subscribe

        #region Event Handler

        public void OnObjectUpdated(SetupEventDto obj)
        {
            // Only deletions matter here; for a deleted area the mapping is removed and each
            // client subscribed to its id is unsubscribed, so no further changes are routed to
            // them.
            if (obj.EventType != WebAPIObjectChangedType.Deleted)
            {
                return;
            }

            if (obj.ObjectType == WebAPIUniLockObjectType.Area)
            {
                SubscribedObjects.TryRemove(obj.Id, out var oid);

                var adventClients = ClientManager.GetSubscribedClients(oid);

                foreach (var clientConnectionId in adventClients)
                {
                    ClientManager.UnsubscribeToChangeEvent(clientConnectionId, oid);
                }
            }
        }

        #endregion Event Handler

        #region Mapping
        
        public void NotifyClients(OperationAreaChangedDto obj, Guid guid, WebAPIUniLockObjectType type)
        {
            var interestedClients = ClientManager.GetSubscribedClients(Utility.FromGuidToOid(guid, type));
            // Clients subscribed to SubscribeAll are added, and Distinct keeps a connection found
            // in both sets from getting the message twice.
            ClientManager.GetSubscribedClients(SubscribeAll).ForEach(interestedClients.Add);

            // When Clients is null, nothing is sent.
            Clients?.Clients(interestedClients.Distinct().ToList()).AreaChanged(obj);
        }

        public void NotifyClients(OperationAreaPersonChangedDto obj)
        {
            Clients?.All.AreaPersonChanged(obj);
        }

        #endregion Mapping

        #region private functions

        private void OnAreaPersonChangedEvent(AreaMonitoringPersonChanged changedPerson)
        {
            // Errors from mapping or sending are logged and not rethrown, so they never reach the
            // notification service that raised the event.
            try
            {
                var dto = this.AreaDtoMapper.MapToOperationAreaPersonChangedDto(changedPerson);
                NotifyClients(dto);
            }
            catch(Exception ex)
            {
                m_Logger.Error(ex);
            }
        }

        private void OnAreaChangedEvent(AreaViewChanged changedArea)
        {
            // As with person changes, a failure is only logged.
            try
            {
                var dto = AreaDtoMapper.MapToOperationAreaChangedDto(changedArea);

                NotifyClients(dto, dto.Area.Guid, WebAPIUniLockObjectType.Area);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
        }

        /// <summary>
        /// Drops the Guid only when no connection remains subscribed to its id.
        /// </summary>
        private void RemoveUnsubscribedObjects(Guid id, long oid)
        {
            if (ClientManager.GetSubscribedClients(oid).Any())
            {
                return;
            }

            SubscribedObjects.TryRemove(id, out _);
        }

        #endregion
    }
}
