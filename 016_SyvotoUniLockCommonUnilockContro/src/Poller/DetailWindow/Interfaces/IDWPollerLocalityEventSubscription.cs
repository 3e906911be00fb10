/*
 * Declares a matched pair of calls that attach and later detach a view's event handlers.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerLocalityEventSubscription
    {
        void SubscribeEvents();
        void UnsubscribeEvents();
    }
}
