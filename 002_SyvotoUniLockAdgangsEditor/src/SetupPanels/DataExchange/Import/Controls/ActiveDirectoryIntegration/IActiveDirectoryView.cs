/*
 * Declares the Windows Forms view for setting up an Active Directory import, exposing its controls
 * as settable properties so the controller reads and writes text boxes, combo boxes, selectors and
 * radio buttons directly instead of through wrapper methods. Its base interfaces add clearing,
 * resetting, dirty tracking, enabling, population from an ExchangeDriverSetup and async task
 * events. The two Init overloads supply the person groups and the operator-group dictionary.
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
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    
    public interface IActiveDirectoryView : IBasicView, IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate, ISPExchangeViewEnabling, ISPExchangeViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>, IAsyncTaskEvents
    {
        /// <summary>
        /// An event lets the view ask for the jump to license setup without knowing who handles it.
        /// </summary>
        event System.EventHandler JumpToLicense;

        ToolTip ToolTip { get; set; }

        TextBox UsernameTextBox { get; set; }

        UlPasswordTextBox PasswordTextBox { get; set; }

        TextBox DomainNameTextBox { get; set; }

        StatusIndicator ValidateConnectionStatusIndicator { get; set; }

        Button ValidateConnectionButton { get; set; }        

        Label ValidateConnectionLabel { get; set; }

        /// <summary>
        /// Maps each radio button to the synchronization mode it stands for, so a checked button is
        /// turned into a mode by a single lookup.
        /// </summary>
        Dictionary<RadioButton, ActiveDirectorySynchronizationMode> SynchronizationModeRadioButtons { get; set; }

        /// <summary>
        /// Maps each synchronization mode to its own settings control; together with the
        /// radio-button map, a chosen mode leads straight to that control.
        /// </summary>
        Dictionary<ActiveDirectorySynchronizationMode, Control> SynchronizationModeControls { get; set; }

        CheckBox SynchronizationFromDomainRootSpecificPathCheckBox { get; set; }

        ComboBox SynchronizationFromDomainRootSearchPathComboBox { get; set; }

        Button SynchronizationFromDomainRootGetOrganizationalUnitsButton { get; set; }

        ComboBox SynchronizationByDataFieldTargetComboBox { get; set; }

        Button SynchronizationByDataFieldGetPropertyNamesButton { get; set; }

        ComboBox SynchronizationByDataFieldSourceComboBox { get; set; }

        UExternalResourceSelector SynchronizationMembersOfAdGroupsSelector { get; set; }

        ComboBox SynchronizationManuelFilteringSearchPathComboBox { get; set; }

        Button SynchronizationManuelFilteringGetOrganizationalUnitsButton { get; set; }

        TextBox SynchronizationManuelFilteringPersonFilterTextBox { get; set; }

        StatusIndicator SynchronizationManuelFilteringValidateFilterStatusIndicator { get; set; }

        Button SynchronizationManuelFilteringValidateFilterButton { get; set; }

        Label SynchronizationManuelFilteringValidateFilterLabel { get; set; }

        /// <summary>
        /// Same radio-button-to-value mapping as the synchronization modes, here for the person
        /// deletion mode.
        /// </summary>
        Dictionary<RadioButton, ActiveDirectoryPersonDeletionMode> PersonDeletionModeRadioButtons { get; set; }

        Button MasterDataGetPropertyNamesButton { get; set; }

        Dictionary<int, MasterDataFieldSetup> MasterDataFieldSetups { get; set; }

        Button JumpToLicenseButton { get; set; }

        CheckBox ImportGroupAccessRightsCheckBox { get; set; }

        UExternalResourceSelector AccessRightsAdGroupsSelector { get; set; }

        ULTextBox AccessRightsHighlightedGroupUlTextBox { get; set; }

        UObjectSelector AccessRightsPersonGroupsSelector { get; set; }

        UlCheckBox ImportOperatorGroupsCheckBox { get; set; }

        UExternalResourceSelector OperatorGroupsAdGroupsSelector { get; set; }

        ULTextBox OperatorGroupsHighlightedGroupUlTextBox { get; set; }

        ComboBox SelectedOperatorGroup { get; set; }

        Button JumpToOperatorGroupsButton { get; set; }

        /// <summary>
        /// Overloaded by argument type: this one takes the person groups, the other takes operator
        /// groups as a dbOIDDictionary, so each is supplied in its own call.
        /// </summary>
        void Init(IEnumerable<dbPersonGruppe> personGroups);

        void Init(dbOIDDictionary operatorGroups);
    }

}
