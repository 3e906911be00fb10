/*
 * Lists the Windows Forms controls a Conventus import view exposes as settable properties: the
 * synchronization id text box, the connection validation button, indicator and label, the
 * phone-number-as-key check box, and the admittance area, where a unit is selected, shown
 * highlighted, and linked to person groups and shared exception periods. Three check boxes cover
 * shared exception periods on booking.
 */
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

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    
    public interface IConventusView : IBasicView, IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate, ISPExchangeViewEnabling, ISPExchangeViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>, IAsyncTaskEvents
    {
        TextBox SynchronizationIdTextBox { get; set; }

        Button ValidateConnectionButton { get; set; }

        StatusIndicator ValidateConnectionStatusIndicator { get; set; }

        Label ValidateConnectionLabel { get; set; }

        CheckBox UsePhoneNumberAsKeyCheckBox { get; set; }

        UExternalResourceSelector AdmittanceUnitsSelector { get; set; }

        ULTextBox AdmittanceHighlightedUnitUlTextBox { get; set; }

        UObjectSelector AdmittancePersonGroupsSelector { get; set; }

        CheckBox SharedExceptionPeriodOnBookingUnlockedCheckBox { get; set; }

        CheckBox SharedExceptionPeriodOnBookingPinCheckBox { get; set; }

        CheckBox SharedExceptionPeriodOnBookingMemberCheckBox { get; set; }

        UObjectSelector AdmittanceSharedExceptionPeriodsSelector { get; set; }

        /// <summary>
        /// Takes both lists in one call, unlike the Active Directory view's separate overloads, so
        /// both selectors get their data at the same time.
        /// </summary>
        void Init(IEnumerable<dbPersonGruppe> personGroups, IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods);

    }

}
