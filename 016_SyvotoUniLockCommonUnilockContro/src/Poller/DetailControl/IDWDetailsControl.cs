/*
 * Contract for a poller detail control that fills its fields from a PLPollerObject through
 * UpdateControls, empties them through ClearControls, and exposes Visible and Enabled.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    public interface IDWDetailsControl
    {
        bool Visible { get; set; }
        bool Enabled { get; set; }
        void UpdateControls(PLPollerObject pollingObject);
        void ClearControls();
    }
}
