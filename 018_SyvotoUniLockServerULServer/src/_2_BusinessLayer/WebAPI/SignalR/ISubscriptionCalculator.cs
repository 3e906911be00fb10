using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    /// <summary>
    /// Interface for a subscription calculator which is used to report new subscriptions to the <see cref="IClientConnectionManager"/>
    /// </summary>
    /// <typeparam name="TEventIdType">The type of the subscriptionID</typeparam>
    public interface ISubscriptionCalculator<TEventIdType>
    {
        /// <summary>
        /// Maps each connection id to the set of subscription ids it holds; one key has many
        /// values.
        /// </summary>
        MultiValueDictionary<string, TEventIdType> Clients { get; set; }
        /// <summary>
        /// Cached union of every subscribed id. It can go stale, so call ReCalculateUnion after
        /// bulk changes that skip the subscribe and unsubscribe methods.
        /// </summary>
        HashSet<TEventIdType> SubscriptionUnion { get; set; }

        /// <summary>
        /// Given a subscription ID gets all subscribed clientConnection ID's 
        /// <para/> This is used if eg changes has been made to data concerning an ID in order to notify all subscribed clients
        /// </summary>
        /// <param name="subscriptionId">The id of the subscription of interest</param>
        /// <returns>A range of all clients which is subscribed to the queried subscription, in the current implementation of versioning ID's they will all be client/ID </returns>
        IEnumerable<string> GetSubscribedClients(TEventIdType subscriptionId); // Get All Subscribed Clients For a given Subscription

        /// <summary>
        /// Recalculate the union of ALL SubscriptionID's used by <see cref="SubscriptionUnion"/>
        /// </summary>
        void ReCalculateUnion(); // Manually recalc union
        
        /// <summary>
        /// Subscribe LiveChange events for a <param name="connectionId"></param> client for a collection of <param name="subscriptionidlist"></param> IDs
        /// <para/> This happens by using the <see cref="MultiValueDictionary{TKey,TValue}"/> where ("clientconnectionID") maps to the set of subscriptionID's subscribed to
        /// <para/> Using a MultiValueDictionary hyper increases speed when the manager needs to compute the client levels
        /// </summary>
        /// <param name="connectionId">The ConnectionID which need to be subscribed for LiveUpdates</param>
        /// <param name="subscriptionidlist">A IEnumerable range of subscriptionIDs's which connectionID wish to subscribe to LiveUpdates for</param>
        void SubscribeToChangeEvent(string connectionId, IEnumerable<TEventIdType> subscriptionidlist);
        
        /// <summary>
        /// Subscribe LiveChange events for a <param name="connectionId"></param> client for a specific<param name="subscriptionid"></param> ID
        /// <para/> This happens by using the <see cref="MultiValueDictionary{TKey,TValue}"/> where ("clientconnectionID") maps to the set of subscriptionID's subscribed to
        /// <para/> Using a MultiValueDictionary hyper increases speed when the manager needs to compute the client levels
        /// </summary>
        /// <param name="connectionId">The ConnectionID which need to be subscribed for LiveUpdates</param>
        /// <param name="subscriptionid">The subscriptionIDs which connectionID wish to subscribe to LiveUpdates for</param>
        void SubscribeToChangeEvent(string connectionId, TEventIdType subscriptionid);
        
        /// <summary>
        /// Unsubscribe a connection (Client) for LiveUpdates
        /// </summary>
        /// <param name="connectionId"></param>
        void UnsubscribeConnection(string connectionId); // full disconnect of client
        
        /// <summary>
        /// Unsubscribe a connection (Client) for LiveUpdates regarding a specific subscriptionID 
        /// </summary>
        /// <param name="connectionId">Client connectionId</param>
        /// <param name="subId">A single subscriptionId which this client will unsubscribe from </param>
        void UnsubscribeSubscription(string connectionId, long subId);
        
        /// <summary>
        /// Unsubscribe a connection (Client) for LiveUpdates regarding a range of subscriptionID 
        /// </summary>
        /// <param name="connectionId">Client connectionId</param>
        /// <param name="subIdList">A range of subscriptionIds's this client will unsubscribe from </param>
        void UnsubscribeSubscription(string connectionId, IEnumerable<long> subIdList);
        
        /// <summary>
        /// Gets all events this client is subscribed to
        /// </summary>
        /// <param name="connectionId">The ClientID which one is curious about what events he is actually subscibed to</param>
        IEnumerable<long> GetSubscriptions(string connectionId);
    }
}
