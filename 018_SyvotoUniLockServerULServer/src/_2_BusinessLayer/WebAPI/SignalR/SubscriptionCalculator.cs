/*
 * Keeps, per connection id, the subscription ids that connection listens to, plus
 * SubscriptionUnion, the union of those ids across all connections. Subscribing adds to both
 * structures directly. Every unsubscribe removes from Clients and then rebuilds the union from
 * scratch through ReCalculateUnion. SubscriptionUnion also serves as the lock object for changes
 * to the union. The subscribe methods and the unsubscribe-subscription methods log failures
 * through NLog rather than throwing them, apart from InvalidCastException in the latter.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    public class SubscriptionCalculator : ISubscriptionCalculator<long> {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        MultiValueDictionary<string, long> m_Clients;
        public MultiValueDictionary<string, long> Clients
        {
            get => m_Clients ?? (m_Clients = new MultiValueDictionary<string, long>());
            set => m_Clients = value;
        }

        public HashSet<long> SubscriptionUnion { get; set; }

        public SubscriptionCalculator()
        {
            SubscriptionUnion = new HashSet<long>();
        }

        public IEnumerable<string> GetSubscribedClients(long subscriptionId) {
            return Clients.GetKeys(subscriptionId);
        }

        public IEnumerable<long> GetSubscriptions(string connectionId) {
            return Clients.GetValues(connectionId);
        }

        /// <summary>
        /// The union is rebuilt rather than having one id removed, because another connection may
        /// still hold that id. With A {1,2} and B {2,3}, removing 2 from A must leave the union
        /// {1,2,3}, which a plain Remove(2) would not.
        /// </summary>
        public void ReCalculateUnion() {

            lock (SubscriptionUnion) {
                SubscriptionUnion.Clear();
                // Enumerates Clients.Clone() instead of Clients and flattens every connection's
                // values into the cleared set.
                SubscriptionUnion.UnionWith(Clients.Clone().SelectMany(x => x.Value).Distinct());
            }

        }

        #region "Subscribe methods"

    public void SubscribeToChangeEvent(string connectionId, IEnumerable<long> subscriptionidlist) {
            try {
                // A null list is ignored without logging.
                if(subscriptionidlist == null) { return; }
                // The list is materialised once, so the same ids go into both Clients and the
                // union even if the source is a lazy query.
                List<long> subidlist = subscriptionidlist.ToList();

                Clients.AddRange(connectionId, subidlist);
                lock (SubscriptionUnion) {
                    SubscriptionUnion.UnionWith(subidlist);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }
        }

        public void SubscribeToChangeEvent(string connectionId, long subId) {
            try
            {
                lock (SubscriptionUnion)
                {
                    Clients.Add(connectionId, subId);
                    SubscriptionUnion.Add(subId);
                }
                
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }
        }
        #endregion




        #region "Unsubscribe methods"

        /// <summary>
        /// Unsubscribes connection when disconnected
        /// </summary>
        public void UnsubscribeConnection(string connectionId)
        {
            // There is no try block here, so an exception from RemoveKey or from the rebuild
            // reaches the caller, which for ClientManager is the disconnect handler.
            Clients.RemoveKey(connectionId);
            ReCalculateUnion();
        }
        /// <summary>
        /// Unsubcribes a subscription based on connectionid and subid
        /// </summary>
        public void UnsubscribeSubscription(string connectionId, long subId) {

            try {
                Clients.RemoveValue(connectionId, subId);
                ReCalculateUnion();

            } catch(System.InvalidCastException) {
                // InvalidCastException is passed on to the caller, while any other exception is
                // logged and swallowed.
                throw;
            } catch(System.Exception ex)
            {
                _logger.Error(ex);
            }

        }
        /// <summary>
        /// Unsubcribes a list of subscriptions based on connectionid
        /// </summary>
        public void UnsubscribeSubscription(string connectionId, IEnumerable<long> subIdList) {

            try {
                Clients.RemoveRangeValues(connectionId, subIdList);
                ReCalculateUnion();
            }
            catch (System.InvalidCastException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }

        }


        #endregion

    }
}
