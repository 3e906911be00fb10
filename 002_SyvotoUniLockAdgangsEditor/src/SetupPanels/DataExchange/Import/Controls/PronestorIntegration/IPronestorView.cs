namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Syvoto.UniLock.AdgangsEditor.Controls;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
    using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.UnilockControls;

    /// <summary>
    /// View of the room booking import setup: network credential, connection, location ids, the
    /// booking rooms and, for the highlighted room, its shared exception periods and booking margins.
    /// </summary>
    public interface IPronestorView : IBasicView, IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate, ISPExchangeViewDirty, IAsyncTaskEvents
    {
        UlCheckBox NetworkCredentialEnabledCheckBox { get; set; }

        ULTextBox NetworkCredentialDefaultDomainUlTextBox { get; set; }

        TextBox NetworkCredentialAlternativeDomainTextBox { get; set; }

        TextBox NetworkCredentialUsernameTextBox { get; set; }

        UlPasswordTextBox NetworkCredentialPasswordTextBox { get; set; }

        TextBox ConnectionUsernameTextBox { get; set; }

        UlPasswordTextBox ConnectionPasswordTextBox { get; set; }

        TextBox ConnectionServerUriTextBox { get; set; }

        Button ConnectionValidateButton { get; set; }

        StatusIndicator ConnectionValidateStatusIndicator { get; set; }

        Label ConnectionValidateLabel { get; set; }

        TextBox LocationIdsTextBox { get; set; }

        UExternalResourceSelector BookingRoomsSelector { get; set; }

        ULTextBox BookingHighlightedResourceUlTextBox { get; set; }

        UObjectSelector BookingSharedExceptionPeriodsSelector { get; set; }

        NumericUpDown PreMinutesNumericUpDown { get; set; }

        NumericUpDown PostMinutesNumericUpDown { get; set; }

        void Init(IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods);
    }
}
