/*
 * Connection events: per-service state with a bool, a plain change notice, and a connected
 * channel's service type.
 */
using System;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler
{
    public interface IServerHandlerEvents
    {
        event Action<ULServiceType, bool> NewConnectionState;
        event EventHandler ConnectionStateChanged;
        event Action<ULServiceType> ChannelIsConnected;
    }
}
