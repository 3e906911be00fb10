/*
 * Exposes a node's online status, whether it was polled, when its state last changed, a display
 * colour, and a text form of the status.
 */
using System;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLOnlineStatus
    {
        ULNodeStatus OnlineStatus { get; }
        bool Polled { get; }
        // This is set on change of state only!
        DateTime LastExplicitStatusChange { get; }
        Color OnlineStateColor { get; }
        string OnlineStatusToString();
    }
}
