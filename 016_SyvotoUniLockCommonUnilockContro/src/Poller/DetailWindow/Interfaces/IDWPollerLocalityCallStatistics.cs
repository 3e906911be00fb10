/*
 * Adds to the subscribe and unsubscribe pair an event that carries an Int64 id when call
 * statistics are to be reset.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerLocalityCallStatistics : IDWPollerLocalityEventSubscription
    {
        event Action<Int64> ResetCallStatistics;
    }
}
