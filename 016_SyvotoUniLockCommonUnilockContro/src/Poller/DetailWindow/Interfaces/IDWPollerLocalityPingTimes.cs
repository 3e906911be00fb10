/*
 * Adds to the subscribe and unsubscribe pair an event that carries an Int64 id when ping times are
 * to be reset.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerLocalityPingTimes : IDWPollerLocalityEventSubscription
    {
        event Action<Int64> ResetPingTimes;
    }
}
