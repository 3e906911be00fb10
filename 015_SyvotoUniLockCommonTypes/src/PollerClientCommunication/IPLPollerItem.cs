using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Properties for the items used by the Poller UI tree nodes
    /// </summary>
    public interface IPLPollerItem : IUniLockObject
    {
        /// <summary>
        /// The actual online status
        /// </summary>
        ULNodeStatus OnlineStatus { get; }

        /// <summary>
        /// Whether the object has been polled or not by the poller
        /// </summary>
        bool Polled { get; }

        /// <summary>
        /// This is set on change of state only
        /// </summary>
        DateTime LastExplicitStatusChange { get; }

        /// <summary>
        /// Informs about updates to the object
        /// </summary>
        event Action<long, IPLPollerItem> Updated;

        /// <summary>
        /// Hidden in IPLPollerObjectData by a overload taking IPollerObjectEventData, so
        /// implementers of that interface need both methods.
        /// </summary>
        void OnPollingResult(IPollerEventDataContainer pollerObjectEventData);
        /// <summary>
        /// Applies an online status sent by the poller.
        /// </summary>
        void OnUpdateStatus(ObjectOnlineStatus onlineStatus);
    }
}
