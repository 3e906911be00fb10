/*
 * Declares one event, raised with a long id, for updating a timed locality; it inherits no other
 * contract.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerTimedLocality
    {
        event Action<long> UpdateTimedLocality;
    }
}
