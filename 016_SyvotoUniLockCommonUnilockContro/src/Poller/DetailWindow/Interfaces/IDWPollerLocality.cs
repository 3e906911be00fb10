/*
 * Extends the poller binder with an event, raised with a long id and a bool, for changing a
 * locality's polling state.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerLocality : IDWPollerBinder
    {
        event Action<long, bool> ChangePollingState;
    }
}
