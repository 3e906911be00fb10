using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging
{
    /// <summary>
    /// Contains information about an event occuring and. The items are the Object data, which custom clientside code can decode and use to e.g. refesh itself.
    /// for a list of NotificationType and their corresponding xEventData, see ConnectSOAPClass
    /// One notification type can have several different EventArgs (depending on Sender of the notification)
    /// </summary>
    public class ULEventQueueItem
    {
        /// <summary>
        /// Setters are private, so an item does not change after construction. Filters build a new
        /// item instead.
        /// </summary>
        public ULNotificationType NotificationType { get; private set; }

        public ULPollerServerEventArgs Arguments { get; private set; }

        public ULEventQueueItem(ULNotificationType notification, ULPollerServerEventArgs eventArgs)
        {
            NotificationType = notification;
            Arguments = eventArgs;
        }

        /// <summary>
        /// True only when both items carry IPollerObjectEventData with the same non-zero OID. Data
        /// of any other type counts as OID 0 and never matches.
        /// </summary>
        public bool IsSameOid(ULPollerServerEventArgs eventArgs)
        {
            bool isMatch = false;
            long localOid = 0, argsOid = 0;

            if (Arguments.PollerData is IPollerObjectEventData)
                localOid = ((IPollerObjectEventData)Arguments.PollerData).OID;
            if (eventArgs.PollerData is IPollerObjectEventData)
                argsOid = ((IPollerObjectEventData)eventArgs.PollerData).OID;

            if (localOid == argsOid && localOid != 0)
                isMatch = true;

            return isMatch;
        }

        public override string ToString()
        {
            return $"{NotificationType}: {Arguments}";
        }
    }
}
