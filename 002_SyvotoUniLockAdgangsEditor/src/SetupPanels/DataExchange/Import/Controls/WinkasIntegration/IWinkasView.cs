using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// View of the booking system import setup: its login, the booking resources and, for the
    /// highlighted resource, the person groups and shared exception periods.
    /// </summary>
    public interface IWinkasView : IBasicView, IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate, ISPExchangeViewEnabling, ISPExchangeViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>, IAsyncTaskEvents
    {
        TextBox UsernameTextBox { get; set; }

        UlPasswordTextBox PasswordTextBox { get; set; }

        TextBox LicenseNumberTextBox { get; set; }

        Button ValidateConnectionButton { get; set; }

        StatusIndicator ValidateConnectionStatusIndicator { get; set; }

        Label ValidateConnectionLabel { get; set; }

        UExternalResourceSelector BookingResourcesSelector { get; set; }

        ULTextBox BookingHighlightedResourceUlTextBox { get; set; }

        UObjectSelector BookingPersonGroupsSelector { get; set; }

        UObjectSelector BookingSharedExceptionPeriodsSelector { get; set; }

        void Init(IEnumerable<dbPersonGruppe> personGroups, IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods);
    }
}
