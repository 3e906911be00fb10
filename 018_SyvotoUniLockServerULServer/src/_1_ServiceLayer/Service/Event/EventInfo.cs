/*
 * Maps a notification type to how its event message is sent: log-on and log-off notifications go
 * peer to peer, and every other type is broadcast.
 */
namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event
{
	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
    /// Small class to resolve a notification type into the event message type.
    /// </summary>
    internal class EventInfo
    {
        internal EventMessageType MessageType { get; private set; }

        /// <summary>
        /// Write-only: assigning a notification type recomputes MessageType through the same
        /// mapping the constructor uses.
        /// </summary>
        internal ULNotificationType NotificationType
        {
            set
            {
                ResolveType(value);
            }
        }

        internal EventInfo(ULNotificationType NotificationType)
        {
            ResolveType(NotificationType);
        }

        private void ResolveType(ULNotificationType NotificationType)
        {
            switch (NotificationType)
            {
                case ULNotificationType.LogOff:
                case ULNotificationType.LogOn:
                    MessageType = EventMessageType.PeerToPeer;
                    break;
                default:
                    MessageType = EventMessageType.Broadcast;
                    break;
            }
        }
    }
}
