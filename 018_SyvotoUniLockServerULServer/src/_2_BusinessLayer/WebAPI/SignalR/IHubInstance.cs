using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    /// <summary>
    /// Per-hub logic that a SignalR hub forwards its lifecycle events and subscription calls to,
    /// passing its own caller context along.
    /// </summary>
    public interface IHubInstance
    {
        /// <summary>
        /// Gets and sets the name of the hub which this instance is associated with 
        /// </summary>
        string HubName { get; set; }

        /// <summary>
        /// Gets or sets the Data Access Utility class used for managing SignalR connections and trough this all the subscriptions. 
        /// For Security reasons this Class can't and should not nessecarily be derived from 
        /// See also Microsoft note about hubs intializing before OWine StartUp Method if using Web host approach  
        /// <see cref="DataAccessUtilityClass"/>
        /// <remarks>Microsoft note only  Web Host Mode</remarks>
        /// </summary>
        IDataAccessUtilityClass Utility { get; set; }

        /// <summary>
        /// Gets and sets the Manager used to track signalR connection and subscriptions. In current implementation this also references the <param name="NotificationService"></param>
        /// which is nessecary for all updates and communications with all changes in the system
        /// <see cref="ClientConnectionManager"/>
        /// <see cref="IClientConnectionManager"/>
        /// </summary>
        IClientConnectionManager<long> ClientManager { get; set; }

        /// <summary>
        /// Gets and sets the associated Notificationservice which the channels are subscribing on in order to get cross-system communication when the need arises <para/>
        /// NOTE in current implementation this DO NOT work as NotificationService is a singleton and doesn't deal with multiple system instances
        /// </summary>
        INotificationService NotificationService { get; set; }

        /// <summary>
        /// Typed to IIntegrationClient so that calls made on the client proxies are sent as the
        /// matching JavaScript methods.
        /// </summary>
        IHubConnectionContext<IIntegrationClient> Clients { get; }
        /// <summary>
        /// Receives the caller context from the hub because the instance is not itself a hub and
        /// has no context of its own.
        /// </summary>
        Task OnConnected(HubCallerContext Context);
        /// <summary>
        /// stopCalled is true when the client closed the connection and false when it timed out;
        /// subscriptions are dropped in both cases.
        /// </summary>
        Task OnDisconnected(HubCallerContext Context, bool stopCalled);
        Task OnReconnected(HubCallerContext Context);
        /// <summary>
        /// Removes every subscription of the calling connection, not just a single id.
        /// </summary>
        void Unsubscribe(HubCallerContext Context);
        /// <summary>
        /// Ids are history ids of type long, which matches the long type argument of ClientManager.
        /// </summary>
        void SubscribeToId(HubCallerContext Context, IEnumerable<long> ids);
        void SubscribeToId(HubCallerContext Context, long id);
        void UnsubscribeFromId(HubCallerContext Context, IEnumerable<long> ids);
        void UnsubscribeFromId(HubCallerContext Context, long id);

    }
}
