using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// Shares one map from Guid to oid for every poller object that has an Updated handler
    /// attached, so each object is hooked once no matter how many clients watch it.
    /// </summary>
    public class OperationHubInstance : HubInstance<OperationHub>, IOperationHubInstance
    {
        #region Public_Methods

        /// <summary>
        /// Constructor to create controller with required components.
        /// </summary>
        /// <param name="pollerObjectsFinder">IPollerObjectsFinder instance.</param>
        /// <param name="pollerObjects">IPollerObjects instance.</param>
        /// <param name="controlPointDataAccessor">Access to control point db.</param>
        /// <param name="gatewayDataAccessor">Access to gateway db.</param>
        /// <param name="gatewayConnectorDataAccessor">Access to gateway connetor db.</param>
        /// <param name="notificationService">Event notification service.</param>
        /// <param name="utility">Converter.</param>
        /// <param name="clientManager">IClientConnectionManager instace.</param>
        public OperationHubInstance(IPollerObjectsFinder pollerObjectsFinder,
            IPollerObjects pollerObjects,
            IDataCommands<OperationControlPointDto> controlPointDataAccessor,
            IDataController<OperationGatewayDto> gatewayDataAccessor,
            IDataController<OperationGatewayConnectorDto> gatewayConnectorDataAccessor,
            INotificationService notificationService,
            IDataAccessUtilityClass utility,
            IClientConnectionManager<long> clientManager) :
            base(notificationService, utility, clientManager, "OperationHub",
                LogManager.GetCurrentClassLogger())
        {
            // The handler only starts a task, so a deletion is processed off the notifier's
            // thread; a failure inside OnObjectUpdated is not seen by the notifier.
            NotificationService.SetupUpdatedEvent += setupEvent =>
            {
                Task.Run(() => OnObjectUpdated(setupEvent));
            };

            ControlPointDataAccessor = controlPointDataAccessor;
            GatewayDataAccessor = gatewayDataAccessor;
            GatewayConnectorDataAccessor = gatewayConnectorDataAccessor;
            PollerObjects = pollerObjects;
            PollerObjectsFinder = pollerObjectsFinder;
        }
        #endregion

        #region Public_Override_Methods
        /// <summary>
        /// Extends OnDisconnected function from hub comunicator.
        /// Unsubscribes the client and runs the base OnDisconnected.
        /// </summary>
        /// <param name="context">Hub comunication context.</param>
        /// <param name="stopCalled">This boolean can be read to know if Stop method on client was called or the client was disconnected from server.</param>
        /// <returns></returns>
        public override async Task OnDisconnected(HubCallerContext context, bool stopCalled)
        {
            // Subscriptions are released before the base disconnect runs, while the client manager
            // still knows this connection's subscriptions.
            Unsubscribe(context);

            await base.OnDisconnected(context, stopCalled);
        }
        #endregion

        #region Public_IOperationHubInstance_Methods

        /// <summary>
        /// Notify event to all listeners.
        /// </summary>
        /// <param name="e">Event data.</param>
        public void NotifyClients(object e, WebAPIUniLockObjectType type)
        {
            // Throws InvalidCastException if the event object does not implement IRootDto.
            var eventObject = (IRootDto)e;
            // The final true argument is also used by SubscribePLObject when the Guid is already
            // in the map, where it converts an id that was resolved earlier.
            var objectSubscribed = ClientManager.GetSubscribedClients(
                    Utility.FromGuidToOid(eventObject.Guid, type, true));

            // When Clients is null, for example before the hub context is available, nothing is
            // sent and no error is raised.
            Clients?
                .Clients(objectSubscribed)
                .ObjectStatusUpdated(eventObject);
        }

        /// <summary>
        /// Infrastructure call to inform that a object was updated.
        /// If to be deleted, memory is deallocated as well as active users removed from group.
        /// </summary>
        /// <param name="obj">obj which was updated.</param>
        public void OnObjectUpdated(SetupEventDto obj)
        {
            // Only deletions need work here; an update to an object reaches clients through the
            // poller's Updated event instead.
            if (obj.EventType != WebAPIObjectChangedType.Deleted)
            {
                return;
            }

            if (obj.ObjectType == WebAPIUniLockObjectType.ControlPoint ||
                obj.ObjectType == WebAPIUniLockObjectType.Gateway ||
                obj.ObjectType == WebAPIUniLockObjectType.GatewayConnector)
            {
                // If the Guid was not in the map, TryRemove sets oid to 0 and the lookup below
                // runs for oid 0.
                m_SubscribedObjects.TryRemove(obj.Id, out long oid);

                IEnumerable<string> subscribers =
                    ClientManager.GetSubscribedClients(oid);

                // Clients are unsubscribed one at a time so that no connection keeps a
                // subscription to an object that no longer exists.
                foreach (string connectionId in subscribers)
                {
                    ClientManager.UnsubscribeToChangeEvent(connectionId, oid);
                }
            }
        }

        /// <summary>
        /// Infrastructure call to inform when a control point status was updated.
        /// Notify all registered subscribers which listen to the oid changes.
        /// </summary>
        /// <param name="oid">ID of the control point.</param>
        public void OnObjectPolled(long oid, IPLPollerItem pollerItem)
        {
            // Runs on the thread pool so the poller raising Updated is not held up by database
            // reads or sends to clients.
            Task.Run(() =>
            {
                try
                {
                    // is subscribed?
                    if (!ClientManager.SubscriptionCalculator.SubscriptionUnion.Contains(oid))
                    {
                        // When nobody subscribes to this oid anymore, the handler detaches itself
                        // here, on the next poll, rather than when the last client leaves.
                        pollerItem.Updated -= OnObjectPolled;
                        // The Guid is derived from the oid because the map is keyed by Guid; the
                        // out argument overwrites the oid, which is not used again.
                        m_SubscribedObjects.TryRemove(Utility.FromOidToGuid(oid),out oid);
                        return;
                    }

                    var objectType = Utility.GetTypeFromId(oid);
                    var guid = Utility.FromOidToGuid(oid);

                    // This skips objects whose map entry was removed while this poll was still
                    // queued.
                    if (!m_SubscribedObjects.ContainsKey(guid))
                    {
                        return;
                    }
                    switch (objectType)
                    {
                        case WebAPIUniLockObjectType.ControlPoint:
                            // The current state is read fresh from the data accessor, so clients
                            // get the stored DTO rather than the raw poller item.
                            var controlPointResult = ControlPointDataAccessor.GetById(guid);
                            if (controlPointResult.RootDto != null)
                                NotifyClients(controlPointResult.RootDto, objectType);
                            break;
                        case WebAPIUniLockObjectType.Gateway:
                            var gatewayResult = GatewayDataAccessor.GetById(guid);
                            if (gatewayResult.RootDto != null)
                                NotifyClients(gatewayResult.RootDto, objectType);
                            break;
                        case WebAPIUniLockObjectType.GatewayConnector:
                            var connectorResult = GatewayConnectorDataAccessor.GetById(guid);
                            if (connectorResult.RootDto != null)
                                NotifyClients(connectorResult.RootDto, objectType);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The work runs in a detached task, so an exception can only be logged here;
                    // nobody observes the task.
                    m_Logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// Subscribe to oids changes.
        /// </summary>
        /// <param name="context">Context of comunication with client.
        /// Contains ConnectionId to use to identify client on future.
        /// Note: context is parsed from HubAbstraction of this object.</param>
        /// <param name="ids">oids to be subscribed.</param>
        public void SubscribeToId(HubCallerContext context, IEnumerable<Guid> ids, WebAPIUniLockObjectType type) => SubscribeToId(context,
                ids
                .Select(x => SubscribePLObject(x, type))
                .ToList());

        /// <summary>
        /// Subscribe to oid changes.
        /// </summary>
        /// <param name="context">Context of comunication with client.
        /// Contains ConnectionId to use to identify client on future.
        /// Note: context is parsed from HubAbstraction of this object.</param>
        /// <param name="id">oid to be subscribed.</param>
        public void SubscribeToId(HubCallerContext context, Guid id, WebAPIUniLockObjectType type) => SubscribeToId(context,
            SubscribePLObject(id, type));

        /// <summary>
        /// Unsubscribe all oids changes.
        /// </summary>
        /// <param name="context">Context of comunication with client.
        /// Contains ConnectionId to use to identify client.</param>
        public void Unsubscribe(HubCallerContext context)
        {
            // The subscriptions are copied before base.Unsubscribe clears them; after that call
            // this connection's oids can no longer be found.
            var subscriptions = ClientManager.SubscriptionCalculator
                .GetSubscriptions(context.ConnectionId).ToList();

            var unsubscribedList =
                m_SubscribedObjects.Where(x => subscriptions.Contains(x.Value)).ToList();

            base.Unsubscribe(context);

            foreach (var item in unsubscribedList)
            {
                // A map entry is dropped only when no other connection still watches the oid,
                // because the Updated handler is shared by all of them.
                if (!ClientManager.GetSubscribedClients(item.Value).Any())
                {
                    m_SubscribedObjects.TryRemove(item.Key, out long oid);
                }
            }
        }

        /// <summary>
        /// Unsubscribe an oids.
        /// List of oids could not be loaded on database.
        /// </summary>
        /// <param name="context">Context of comunication with client.
        /// Contains ConnectionId to use to identify client on future.
        /// Note: context is parsed from HubAbstraction of this object.</param>
        /// <param name="ids">oids to be unsubscribed.</param>
        public void UnsubscribeFromId(HubCallerContext context, IEnumerable<Guid> ids)
        {
            // A null list is ignored without error.
            if (ids == null)
            {
                return;
            }

            var longIds = new Dictionary<Guid, long>();

            foreach (var id in ids)
            {
                // Guids that are not in the map were never hooked here, so they are skipped
                // instead of being sent to the base as unknown oids.
                if (m_SubscribedObjects.TryGetValue(id, out long oid))
                {
                    longIds.Add(id, oid);
                }
            }

            // The base unsubscribe has to run before the cleanup below, which checks whether any
            // clients are still left for each oid.
            base.UnsubscribeFromId(context, longIds.Values);

            foreach (var item in longIds)
            {
                RemoveUnsubscribedObjects(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Unsubscribe an oid.
        /// List of oids could not be loaded on database.
        /// </summary>
        /// <param name="context">Context of comunication with client.
        /// Contains ConnectionId to use to identify client on future.
        /// Note: context is parsed from HubAbstraction of this object.</param>
        /// <param name="id">oid to be unsubscribed.</param>
        public void UnsubscribeFromId(HubCallerContext context, Guid id)
        {
            // An unknown Guid is ignored silently.
            if (m_SubscribedObjects.TryGetValue(id, out long oid))
            {
                base.UnsubscribeFromId(context, oid);
                RemoveUnsubscribedObjects(id, oid);
            }
        }
        #endregion

        #region Private_Methods

        /// <summary>
        /// Subscribe object from id.
        /// </summary>
        /// <param name="id">Id of object.</param>
        /// <returns>oid value</returns>
        private long SubscribePLObject(Guid id, WebAPIUniLockObjectType type)
        {
            long oid;
            // The first subscriber to an object converts the id with false, and later subscribers
            // convert it with true. Two callers racing on the same Guid can both get inside this
            // branch, but TryAdd lets only one of them attach the handler.
            if (!m_SubscribedObjects.ContainsKey(id))
            {
                //convert guid to oid
                oid = Utility.FromGuidToOid(id, type, false);
                // Zero means the Guid could not be converted. No handler is attached and zero is
                // returned to the caller.
                if (oid == 0) return oid;  // if oid invalid skip

                switch (type)
                {
                    case WebAPIUniLockObjectType.ControlPoint:
                        PollerObjectsFinder.GetPLControlUnit(oid, out PLControlPoint item);

                        // Objects the poller does not hold are not added to the map, yet their oid
                        // is still returned and subscribed.
                        if (item != null)
                        {
                            // The handler is attached only by whoever wins TryAdd, so an object
                            // never gets OnObjectPolled attached twice.
                            if (m_SubscribedObjects.TryAdd(id, oid))
                            {
                                item.Updated += OnObjectPolled;
                            }
                        }
                        break;
                    case WebAPIUniLockObjectType.Gateway:
                        PollerObjectsFinder.GetPLLocality(oid, out PLLocality gateway);

                        if (gateway != null)
                        {
                            if (m_SubscribedObjects.TryAdd(id, oid))
                            {
                                gateway.Updated += OnObjectPolled;
                            }
                        }
                        break;
                    case WebAPIUniLockObjectType.GatewayConnector:
                        PollerObjects.FindPLLocalityConnection(oid, out PLLocalityConnection connector);

                        if (connector != null)
                        {
                            if (m_SubscribedObjects.TryAdd(id, oid))
                            {
                                connector.Updated += OnObjectPolled;
                            }
                        }
                        break;
                    // Other types, such as Area, get no poller hook, but their oid is still
                    // returned.
                    default:
                        break;
                }
            }
            else
            {
                oid = Utility.FromGuidToOid(id, type, true);
            }
            return oid;
        }
        #endregion

        #region Private_Attributes

        /// <summary>
        /// oids dictionary with an object associated.
        /// Aimed at not creating new ones unnecessarily in memory each time a client talk about this object.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, long> m_SubscribedObjects =
            new ConcurrentDictionary<Guid, long>();
        private IPollerObjectsFinder PollerObjectsFinder { get; }
        private IPollerObjects PollerObjects { get; }
        private IDataController<OperationGatewayDto> GatewayDataAccessor { get; }
        private IDataController<OperationGatewayConnectorDto> GatewayConnectorDataAccessor { get; }
        private IDataCommands<OperationControlPointDto> ControlPointDataAccessor { get; }

        #endregion

        /// <summary>
        /// Final release clear all unused data
        /// </summary>
        private void RemoveUnsubscribedObjects(Guid id, long oid)
        {
            // The map entry is removed only when this was the last subscriber; the Updated handler
            // stays attached until the next poll finds no subscribers.
            if (!ClientManager.GetSubscribedClients(oid).Any())
            {
                m_SubscribedObjects.TryRemove(id, out long _);
            }
        }

    }
}
