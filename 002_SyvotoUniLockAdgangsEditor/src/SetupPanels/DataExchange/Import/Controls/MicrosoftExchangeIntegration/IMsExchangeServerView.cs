using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    /// <summary>
    /// View of the mail server booking import setup: login, server configuration, the booking
    /// resources and, for the highlighted resource, its shared exception periods and booking margins.
    /// </summary>
    public interface IMsExchangeServerView : IBasicView, IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate, ISPExchangeViewEnabling, ISPExchangeViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>, IAsyncTaskEvents
    {
        TextBox UsernameTextBox { get; set; }

        UlPasswordTextBox PasswordTextBox { get; set; }

        Dictionary<RadioButton, MsExchangeServerConfig> ServerConfigRadioButtons { get; set; }

        Button SearchButton { get; set; }

        StatusIndicator SearchStatusIndicator { get; set; }

        Label SearchLabel { get; set; }

        TextBox ServerUriTextBox { get; set; }

        Button ValidateButton { get; set; }

        StatusIndicator ValidateStatusIndicator { get; set; }

        Label ValidateLabel { get; set; }

        UExternalResourceSelector BookingResourcesSelector { get; set; }

        ULTextBox BookingHighlightedResourceUlTextBox { get; set; }

        UObjectSelector BookingSharedExceptionPeriodsSelector { get; set; }

        NumericUpDown PreMinutesNumericUpDown { get; set; }

        NumericUpDown PostMinutesNumericUpDown { get; set; }

        void Init(IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods);
    }
}
