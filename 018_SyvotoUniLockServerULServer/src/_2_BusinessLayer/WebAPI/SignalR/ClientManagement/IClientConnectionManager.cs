using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement
{
    /// <summary>
    /// Interface for the client manager which track and manage all SignalR connections to the webAPI along with the subscriptions
    /// </summary>
    /// <typeparam name="T">The Type which are used for subscriptions. In the current implementation this is HISTORY ID (<see cref="long"/>) but this may change in the future</typeparam>
    public interface IClientConnectionManager<T>
    {
        /// <summary>
        /// Gets or sets all connections. The MultiDictionary is used as a hash map and dictionary type is (clientID | connectionID). This type of dictionary is used for fast lookup if a connectionID moves from one clientID to another taking very low time complexity
        /// </summary>
        MultiValueDictionary<string, string> ClientConnections { get; set; }
        /// <summary>
        /// Holds the per-connection subscriptions, while ClientConnections maps client ids to
        /// connection ids.
        /// </summary>
        ISubscriptionCalculator<T> SubscriptionCalculator { get; set; }

        /// <summary>
        /// Given a clientID return a collection of all the connectionID's it have
        /// </summary>
        /// <param name="connectionid">The ClientID which is queried for</param>
        /// <returns>Collection of connectionID's in the current implementation 1 connection ID -> 1 clientID so this is a collection of 1</returns>
        IEnumerable<string> GetClientConnections(string connectionid);
        /// <summary>
        /// Given a subscriptionID (<see cref="T"/>) gets all subscribed client ID's 
        /// <para/> Equivalent with which client has subscribed some future update to at least 1 connection associated with this client
        /// </summary>
        /// <param name="subscriptionId">The ID used by updates and subscriptions to determine interest of a client</param>
        /// <returns>A list of all ClientIDs which are subscribed to the specified subscriptionID</returns>
        IList<string> GetSubscribedClients(long subscriptionId);
        /// <summary>
        /// When a client connects with a connectionID and clientID this is run to keep track of connections
        /// </summary>
        /// <param name="context">The hub context of the connection in order to reach feedback etc. </param>
        Task OnConnected(HubCallerContext context);
        /// <summary>
        /// When a connection to the server is lost <para/> this is called
        /// </summary>
        /// <param name="context">The hub context of the connection in order to reach feedback etc. </param>
        /// <param name="stopCalled">Determines whether connection disconnected by client</param>
        /// <see cref="IHubInstance"/>
        Task OnDisconnected(HubCallerContext context, bool stopCalled);
        /// <summary>
        /// When a connection to the client is re-established <para/> this is called
        /// </summary>
        /// <param name="context">The hub context of the connection in order to reach feedback etc.</param>
        Task OnReconnected(HubCallerContext context);
        /// <summary>
        /// Subscribe LiveChange events for a <param name="connectionid"></param> client for a collection of <param name="subscribtionidlist"></param> IDs
        /// </summary>
        /// <param name="connectionid">The ConnectionID which need to be subscribed for LiveUpdates</param>
        /// <param name="subscribtionidlist">A List of subscriptionIDs's which connectionID wish to subscribe to LiveUpdates for</param>
        void SubscribeToChangeEvent(string connectionid, ICollection<T> subscribtionidlist);
        /// <summary>
        /// Subscribe LiveChange events for a <param name="connectionid"></param> client for a specific<param name="subscribtionid"></param> ID
        /// </summary>
        /// <param name="connectionid">The ConnectionID which need to be subscribed for LiveUpdates</param>
        /// <param name="subscribtionid">The subscriptionIDs which connectionID wish to subscribe to LiveUpdates for</param>
        void SubscribeToChangeEvent(string connectionid, T subscribtionid);
        /// <summary>
        /// Removes a single id and leaves the other subscriptions of the connection in place.
        /// </summary>
        void UnsubscribeToChangeEvent(string connectionId, T subscribtionid);
        /// <summary>
        /// Takes a collection so that a client can drop several ids in one hub call.
        /// </summary>
        void UnsubscribeToChangeEvent(string connectionId, ICollection<T> subscribtionidlist);

    }
}
