/*
 * Tracks which SignalR connections belong to which user and passes subscription requests on to an
 * injected ISubscriptionCalculator<long>. The hub lifecycle methods keep the user-to-connection
 * map current. Connect and reconnect add the caller's identity name with its connection id.
 * Disconnect removes that pair and then drops all of the connection's subscriptions from the
 * calculator. Lookups by user read the map, and lookups by subscription id ask the calculator.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using System.Threading.Tasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement
{
    public class ClientManager : IClientConnectionManager<long>
    {
        /// <summary>
        /// The field is static, so every ClientManager instance shares one map, and assigning
        /// ClientConnections on any instance replaces it for all of them.
        /// </summary>
        static MultiValueDictionary<string, string> m_ClientConnections;
        public MultiValueDictionary<string, string> ClientConnections
        {
            // The map is created lazily on first read, so this property never returns null.
            get => m_ClientConnections ?? (m_ClientConnections = new MultiValueDictionary<string, string>());
            set => m_ClientConnections = value;
        }

        public ISubscriptionCalculator<long> SubscriptionCalculator { get; set; }


        #region "CTOR"

        public ClientManager(ISubscriptionCalculator<long> subscriptioncalc)
        {
            SubscriptionCalculator = subscriptioncalc;
        }
        #endregion



        private Task AddClient(HubCallerContext context)
        {
            // The key is User.Identity.Name and the connection id is the value, which lets one
            // user name collect several connections.
            ClientConnections.Add(context.User.Identity.Name, context.ConnectionId);
            return Task.CompletedTask;
        }

        private Task RemoveClient(HubCallerContext context)
        {
            ClientConnections.RemoveValue(context.User.Identity.Name, context.ConnectionId);
            // Removing the connection from the calculator as well keeps later GetSubscribedClients
            // results from naming a connection that has closed.
            SubscriptionCalculator.UnsubscribeConnection(context.ConnectionId);
            return Task.CompletedTask;

        }

        #region "GETs"
        public IEnumerable<string> GetClientConnections(string username)
        {
            return ClientConnections.GetValues(username);
        }

        public IList<string> GetSubscribedClients(long subscriptionId)
        {
            // ToList materialises the calculator's sequence, so callers get a list rather than a
            // lazy query over its map.
            return SubscriptionCalculator.GetSubscribedClients(subscriptionId).ToList();
        }
        #endregion


        #region "Events"
        public async Task OnConnected(HubCallerContext context)
        {
            await AddClient(context);
        }

        public async Task OnDisconnected(HubCallerContext context, bool stopCalled)
        {
            await RemoveClient(context);
        }

        public async Task OnReconnected(HubCallerContext context)
        {
            await AddClient(context);
        }


        #endregion

        #region "Subscriptions"


        #region "Subscribe"
        public void SubscribeToChangeEvent(string connectionid, ICollection<long> subscribtionidlist)
        {
            SubscriptionCalculator.SubscribeToChangeEvent(connectionid, subscribtionidlist);
        }

        public void SubscribeToChangeEvent(string connectionid, long subscribtionid)
        {
            SubscriptionCalculator.SubscribeToChangeEvent(connectionid, subscribtionid);
        }
        #endregion

        #region "Unsubscribe"

        public void UnsubscribeToChangeEvent(string connectionId, long subscribtionid)
        {
            SubscriptionCalculator.UnsubscribeSubscription(connectionId, subscribtionid);
        }
        public void UnsubscribeToChangeEvent(string connectionId, ICollection<long> subscribtionidlist)
        {
            SubscriptionCalculator.UnsubscribeSubscription(connectionId, subscribtionidlist);
        }

        #endregion

        #endregion

    }
}
