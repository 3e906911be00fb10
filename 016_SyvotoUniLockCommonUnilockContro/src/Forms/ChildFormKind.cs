/*
 * Kinds of child window the application can open, numbered upward from None (0); the later members
 * are aliases.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public enum ChildFormKind
    {
        None,
        ObjectForm, // SingleObject Form
        SettingsForm,
        LicenseForm,
        AboutForm,
        LogForm,
        Poller,
        OperatorLogin,
        VideoViewer,
        AlarmOverview,

        // The names the editor uses for the same forms.
        ObjectWindow = ObjectForm,
        /// <summary>
        /// Setup and SetupParent share SettingsForm's value, so a switch cannot have separate case
        /// labels for them.
        /// </summary>
        Setup = SettingsForm,
        SetupParent = SettingsForm,
        ObjectLicense = LicenseForm,
        AboutBox = AboutForm,
        LogViewer = LogForm,
        PollerView = Poller,
        ChildForm_PollerInstallationAlarms = AlarmOverview,
        VideoViewerForm = VideoViewer
    }

}
