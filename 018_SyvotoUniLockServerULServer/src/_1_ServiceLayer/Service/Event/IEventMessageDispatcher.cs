namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event
{
    enum EventMessageType
    {
        /// <summary>
        /// Message will be broadcasted to  all connected clients
        /// </summary>
        Broadcast,
        
        /// <summary>
        /// Message is sent to specific clients (p2p).
        /// </summary>
        PeerToPeer
    }
}

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging
{
    /// <summary>
    /// Only broadcast messages can be added through this interface. Start and Stop bound its
    /// lifetime.
    /// </summary>
    interface IEventMessageDispatcher
    {
        void AddBroadcastMessage(ULEventQueueItem message);
        
        void Start();

        void Stop();
    }
}
