/*
 * One call that enables or disables the controls of a panel.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    public interface ISetupPanelControlsEnabling {
        void ControlsEnabling(bool enabled);
    }
}
