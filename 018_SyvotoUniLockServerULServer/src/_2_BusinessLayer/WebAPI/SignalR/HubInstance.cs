/*
 * Base for the hub logic behind HubAbstraction. Connection lifecycle calls and per-connection
 * subscriptions to change events on long ids are passed to an IClientConnectionManager<long>.
 * Subscription failures are logged, marked Handled and rethrown as HubException, so
 * ErrorHandlingPipelineModule logs them once. The constructor attaches a handler to
 * WebAPIStatusEvent, and any status other than Stopped or Error wipes all tracked connections and
 * subscriptions. Clients gives subclasses the SignalR connection context of THubType for pushing
 * to IIntegrationClient callers.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using SUID = System.Guid;
using HubCallerContext = Microsoft.AspNet.SignalR.Hubs.HubCallerContext;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Threading = System.Threading;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    // ReSharper disable once InconsistentNaming
    public abstract class HubInstance<THubType> : IHubInstance
        where THubType : IHub
    {
        protected ILogger m_Logger;

        protected HubInstance(INotificationService notificationService,
            IDataAccessUtilityClass utility,
            IClientConnectionManager<long> clientManager,
            string hubName,
            ILogger logger)
        {
            HubName = hubName;
            ClientManager = clientManager;
            NotificationService = notificationService;
            Utility = utility;
            // Each instance registers its own handler, so each instance clears its own
            // ClientManager on a status change.
            NotificationService.WebAPIStatusEvent += OnWebAPIStatusEvent;
            m_Logger = logger;
        }

        public string HubName { get; set; }
        public IDataAccessUtilityClass Utility { get; set; }
        public IClientConnectionManager<long> ClientManager { get; set; }
        public INotificationService NotificationService { get; set; }

        public IHubConnectionContext<IIntegrationClient> Clients
        {
            get
            {
                // Fetched from GlobalHost on every access rather than cached, so it does not
                // depend on a current hub call.
                return GlobalHost.ConnectionManager
                    .GetHubContext<THubType, IIntegrationClient>().Clients;
            }
        }

        public async Threading.Tasks.Task OnConnected(HubCallerContext Context)
        {
            await ClientManager.OnConnected(Context);
        }

        /// <summary>
        /// Subclasses may override it; the base only informs ClientManager.
        /// </summary>
        public virtual async Threading.Tasks.Task OnDisconnected(HubCallerContext Context, bool stopCalled)
        {
            await ClientManager.OnDisconnected(Context, stopCalled);
        }

        public async Threading.Tasks.Task OnReconnected(HubCallerContext Context)
        {
            await ClientManager.OnReconnected(Context);
        }

        public void
            SubscribeToId(HubCallerContext Context,
            IEnumerable<long> ids)
        {
            try
            {
                // ToList materialises the ids here, inside the try, so failures from enumerating a
                // lazy sequence are wrapped too.
                ClientManager.SubscribeToChangeEvent(Context.ConnectionId, ids.ToList());
            }
            catch (System.Exception error)
            {
                m_Logger.Error(error);
                // The Handled marker tells ErrorHandlingPipelineModule that this error is already
                // logged.
                error.Data.Add("Handled", true);
                throw new HubException(error.Message, error.Data);
            }
        }

        public void SubscribeToId(HubCallerContext Context, long id)
        {
            try
            {
                ClientManager.SubscribeToChangeEvent(Context.ConnectionId, id);
            }
            catch (System.Exception error)
            {
                m_Logger.Error(error);
                error.Data.Add("Handled", true);
                throw new HubException(error.Message, error.Data);
            }
        }

        public void Unsubscribe(HubCallerContext Context)
        {
            // Drops every subscription of the connection. Unlike the other subscription calls it
            // has no wrapper, so failures propagate as they are, without the Handled marker.
            ClientManager.SubscriptionCalculator.UnsubscribeConnection(Context.ConnectionId);
        }

        public void UnsubscribeFromId(HubCallerContext Context,
            IEnumerable<long> ids)
        {
            try
            {
                ClientManager.UnsubscribeToChangeEvent(Context.ConnectionId, ids.ToList());
            }
            catch (System.Exception error)
            {
                m_Logger.Error(error);
                error.Data.Add("Handled", true);
                throw new HubException(error.Message, error.Data);
            }
        }

        public void UnsubscribeFromId(HubCallerContext Context, long id)
        {
            try
            {
                ClientManager.UnsubscribeToChangeEvent(Context.ConnectionId, id);
            }
            catch (System.Exception error)
            {
                m_Logger.Error(error);
                error.Data.Add("Handled", true);
                throw new HubException(error.Message, error.Data);
            }
        }

        private void OnWebAPIStatusEvent(WebAPIStatus obj)
        {
            // Connections, the calculator's clients and the subscription union are cleared
            // together, so connections open before this must subscribe again.
            if (obj != WebAPIStatus.Stopped && obj != WebAPIStatus.Error)
            {
                ClientManager.ClientConnections.Clear();
                ClientManager.SubscriptionCalculator.Clients.Clear();
                ClientManager.SubscriptionCalculator.SubscriptionUnion.Clear();
            }
        }
    }
}
