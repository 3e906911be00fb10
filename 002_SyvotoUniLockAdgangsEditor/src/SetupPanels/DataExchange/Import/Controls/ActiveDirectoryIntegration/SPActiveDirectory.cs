/*
 * Hosts the Windows Forms controls that edit the Active Directory import settings of an
 * ExchangeDriverSetup, and leaves the editing logic to an IActiveDirectoryView built in the
 * constructor. The constructor wires each control field into an ActiveDirectoryView, grouped as
 * connection details, synchronization mode, person deletion mode, master data field mappings,
 * person group access rights and operator groups. After that the panel keeps no state of its own.
 * Populate, Persist, ControlsEnabling and Clear all forward to View, so data goes from the driver
 * setup into the controls through View.Populate and back through View.Persist.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public partial class SPActiveDirectory : ChildSetupPanel, ISetupPanelUserControl, IJumpToObject, IViewClear, IViewClosing, ISetupPanelPopulateReadOnly, ISetupPanelControlsEnabling, ISetupPanelDirty, IViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        /// <summary>
        /// Container for designer-created components. Dispose releases it only when disposing is
        /// true and it is not null, so a panel with no registered components disposes without
        /// touching it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel ActiveDirectoryPanel;
        private GroupBox gbConnection;
        private TableLayoutPanel ConnectionPanel;
        private TableLayoutPanel ValidationPanel;
        private StatusIndicator siValidateConnection;
        private Button bValidateConnection;
        private TextBox tbUsername;
        private UlPasswordTextBox ptbPassword;
        private TextBox tbDomainName;
        private TableLayoutPanel GroupAssignmentPanel;
        private Label label_GroupPanelDescription;
        private Label label_PersonGroupAssignment;
        private TabControl ConfigTabs_ActiveDirectory;
        private TabPage Tab_Group;
        private TabPage Tab_SearchRootAndFilters;
        private TabPage Tab_StamdataConfig;
        private TableLayoutPanel SearchRootAndFilterPanel;
        private GroupBox gbPersonSynchronizationMode;
        private TableLayoutPanel PersonSynConfigPanel;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can reach this label
        /// directly. The constructor does not pass it to the view.
        /// </summary>
        internal Label label_SyncFieldexample;
        private Label lValidateConnection;
        private TableLayoutPanel StamdataFieldSelectionPanel;
        private Label label6;
        private ComboBox cbActiveDirectoryField1;
        private Label label1;
        private Label label13;
        private ULTextBox ultbMasterDataNormalKeyData;
        private ComboBox cbActiveDirectoryFieldPin;
        private ComboBox cbActiveDirectoryFieldPicture;
        private ComboBox cbActiveDirectoryField13;
        private ComboBox cbActiveDirectoryField12;
        private ComboBox cbActiveDirectoryField11;
        private ComboBox cbActiveDirectoryField10;
        private ComboBox cbActiveDirectoryField9;
        private ComboBox cbActiveDirectoryField8;
        private ComboBox cbActiveDirectoryField7;
        private ComboBox cbActiveDirectoryField6;
        private ComboBox cbActiveDirectoryField5;
        private ComboBox cbActiveDirectoryField4;
        private ComboBox cbActiveDirectoryField3;
        private Label label8;
        private ComboBox cbActiveDirectoryField2;
        private ULTextBox ultbMasterDataField2;
        private ULTextBox ultbMasterDataField1;
        private Label label7;
        private Label label10;
        private ULTextBox ultbMasterDataField3;
        private Label label12;
        private ULTextBox ultbMasterDataField4;
        private Label label14;
        private ULTextBox ultbMasterDataField5;
        private Label label16;
        private ULTextBox ultbMasterDataField6;
        private Label label18;
        private ULTextBox ultbMasterDataField7;
        private Label label20;
        private ULTextBox ultbMasterDataField8;
        private Label label22;
        private ULTextBox ultbMasterDataField9;
        private Label label24;
        private ULTextBox ultbMasterDataField10;
        private Label label26;
        private ULTextBox ultbMasterDataField11;
        private Label label28;
        private ULTextBox ultbMasterDataField12;
        private Label label30;
        private ULTextBox ultbMasterDataField13;
        private Label label32;
        private ULTextBox ultbMasterDataPersonPicture;
        private Label label34;
        private ULTextBox ultbMasterDataPinCode;
        private ComboBox cbActiveDirectoryFieldNormalKey;
        /// <summary>
        /// Internal like label_SyncFieldexample, and also handed to the view as
        /// SynchronizationByDataFieldTargetComboBox, so other code in the same assembly and the
        /// view both hold a reference to this same combo box.
        /// </summary>
        internal ComboBox cbSynchronizationByDataFieldTarget;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Label label21;
        /// <summary>
        /// The thirteen lMasterDataMarker labels are protected so derived panels can reach them.
        /// Marker N is paired with master data field N in the view's MasterDataFieldSetups, and no
        /// other field setup gets a marker label.
        /// </summary>
        protected Label lMasterDataMarker1;
        protected Label lMasterDataMarker2;
        protected Label lMasterDataMarker3;
        protected Label lMasterDataMarker4;
        protected Label lMasterDataMarker5;
        protected Label lMasterDataMarker6;
        protected Label lMasterDataMarker7;
        protected Label lMasterDataMarker8;
        protected Label lMasterDataMarker9;
        protected Label lMasterDataMarker10;
        protected Label lMasterDataMarker11;
        protected Label lMasterDataMarker12;
        protected Label lMasterDataMarker13;
        private Label label9;
        /// <summary>
        /// Selector for person groups, passed as AccessRightsPersonGroupsSelector alongside the
        /// access-rights AD group selector and highlighted-group text box.
        /// </summary>
        private UObjectSelector osPersonGroups;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel6;
        private Button bMasterDataGetPropertyNames;
        private TableLayoutPanel tlpSynchronizationByDataField;
        private TableLayoutPanel tableLayoutPanel11;
        private Button bPersonGetPropertyNames;
        private Label label27;
        private Label label25;
        private ComboBox cbSynchronizationByDataFieldSource;
        private Label label29;
        private Label label31;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel12;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        private Label label39;
        private ULTextBox ultbAccessorHighlightedGroup;
        private UExternalResourceSelector ersAccessorAdGroups;
        private UExternalResourceSelector ersSynchronizationMembersOfAdGroups;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// The form's ToolTip component, handed to the view through its ToolTip property.
        /// </summary>
        private ToolTip toolTip1;
        private TableLayoutPanel tlpSynchronizationManuelFiltering;
        private TableLayoutPanel tableLayoutPanel4;
        private Label lSynchronizationManuelFilteringValidateFilter;
        private StatusIndicator siSynchronizationManuelFilteringValidateFilter;
        private Button bSynchronizationManuelFilteringValidateFilter;
        private TextBox tbSynchronizationManuelFilteringPersonFilter;
        private TableLayoutPanel tlpSynchronizationFromDomainRoot;
        private Label label4;
        private Button bSynchronizationFromDomainRootGetOrganizationalUnits;
        private ComboBox cbSynchronizationFromDomainRootSearchPath;
        private Button bSynchronizationManuelFilteringGetOrganizationalUnits;
        private ComboBox cbSynchronizationManuelFilteringSearchPath;
        /// <summary>
        /// Passed as SynchronizationFromDomainRootSpecificPathCheckBox, together with the
        /// domain-root search path combo box and organizational-unit button, as the three
        /// domain-root settings the view receives.
        /// </summary>
        private UlCheckBox cbSynchronizationFromDomainRootSpecificPath;
        /// <summary>
        /// Each of the four synchronization radio buttons is a key in
        /// SynchronizationModeRadioButtons and maps to one ActiveDirectorySynchronizationMode. That
        /// same mode value is the key in SynchronizationModeControls that maps it to its own tlp
        /// panel.
        /// </summary>
        private UlRadioButton rbSynchronizationManuelFiltering;
        private UlRadioButton rbSynchronizationMemberOfAdGroup;
        private UlRadioButton rbSynchronizationByDataField;
        private UlRadioButton rbSynchronizationFromDomainRoot;
        /// <summary>
        /// rbDeletePerson and rbDeactivatePerson are the two keys of
        /// PersonDeletionModeRadioButtons, mapping to Delete and Deactivate respectively.
        /// </summary>
        private UlRadioButton rbDeletePerson;
        private UlRadioButton rbDeactivatePerson;
        private TableLayoutPanel tlpSynchronizationMembersOfAdGroups;
        private GroupBox gbPersonSynchronizationConfig;
        private TableLayoutPanel tableLayoutPanel3;
        private UlCheckBox cbImportGroupAccessRights;
        private ULTextBox ultbMasterDataExpires;
        private ComboBox cbActiveDirectoryFieldValidity;
        private Label label5;
        /// <summary>
        /// Handed to the view as JumpToLicenseButton only outside design time; in the designer the
        /// view never receives it.
        /// </summary>
        private Button bJumpToLicense;
        private ComboBox cbActiveDirectoryFieldFourthKey;
        private ComboBox cbActiveDirectoryFieldThirdKey;
        private ComboBox cbActiveDirectoryFieldSecondKey;
        private ULTextBox ulTextBox3;
        private ULTextBox ulTextBox2;
        private ULTextBox ulTextBox1;
        private Label label17;
        private TabPage Tab_Operator;
        private TableLayoutPanel OperatorGroupAssignment;
        private UlCheckBox cbImportOperatorGroups;
        private Label label11;
        private Label label15;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label_OperatorGroupPanelDescription;
        private UExternalResourceSelector ersOperatorGroupAdGroups;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel20;
        private Label labelChosenGroup;
        private ULTextBox ultbOperatorGroupHighlighted;
        private Label labelGroupAssignmentDesc;
        /// <summary>
        /// button_OperatorGroups and comboBox_OperatorGroups are protected and reach the view as
        /// JumpToOperatorGroupsButton and SelectedOperatorGroup.
        /// </summary>
        protected Button button_OperatorGroups;
        protected UniLockComboBox comboBox_OperatorGroups;
        protected Label label_DAS_Hierarki11;
        private Label label19;

        /// <summary>
        /// Builds the controls and then the view that drives them. View is assigned unconditionally
        /// here, so it is set once construction completes.
        /// </summary>
        public SPActiveDirectory()
        {
            // Must come before the view is built. The initializer below copies the current values
            // of the control fields, so any field not yet set at that point would reach the view
            // as null.
            InitializeComponent();

            // MasterDataFieldSetups keys 1 to 13 pair a master data text box, its marker label,
            // the matching MasterDataFieldN source field id and an AD field combo box. Keys -1 to
            // -7 carry no text box or label, only a source field id and combo box, for picture,
            // PIN code, normal key, validity and the second, third and fourth keys. For example,
            // key 5 binds ultbMasterDataField5, lMasterDataMarker5, MasterDataField5 and
            // cbActiveDirectoryField5, while key -2 binds only PinCode to
            // cbActiveDirectoryFieldPin. Keys must stay unique in every dictionary here, since a
            // duplicate key in a collection initializer makes Add throw ArgumentException.
            View = new ActiveDirectoryView
            {
                ToolTip = toolTip1,                

                UsernameTextBox = tbUsername,
                PasswordTextBox = ptbPassword,
                DomainNameTextBox = tbDomainName,

                ValidateConnectionButton = bValidateConnection,
                ValidateConnectionStatusIndicator = siValidateConnection,
                ValidateConnectionLabel = lValidateConnection,

                SynchronizationModeRadioButtons = new Dictionary<RadioButton, ActiveDirectorySynchronizationMode>
                {
                    { rbSynchronizationFromDomainRoot, ActiveDirectorySynchronizationMode.SynchronizationFromDomainRoot },
                    { rbSynchronizationByDataField, ActiveDirectorySynchronizationMode.SynchronizationByDataField },
                    { rbSynchronizationMemberOfAdGroup, ActiveDirectorySynchronizationMode.SynchronizationMemberOfAdGroup },
                    { rbSynchronizationManuelFiltering, ActiveDirectorySynchronizationMode.SynchronizationManuelFiltering }
                },

                SynchronizationModeControls = new Dictionary<ActiveDirectorySynchronizationMode, Control>
                {
                    { ActiveDirectorySynchronizationMode.SynchronizationFromDomainRoot, tlpSynchronizationFromDomainRoot },
                    { ActiveDirectorySynchronizationMode.SynchronizationByDataField, tlpSynchronizationByDataField },
                    { ActiveDirectorySynchronizationMode.SynchronizationMemberOfAdGroup, tlpSynchronizationMembersOfAdGroups },
                    { ActiveDirectorySynchronizationMode.SynchronizationManuelFiltering, tlpSynchronizationManuelFiltering }
                },

                SynchronizationFromDomainRootSpecificPathCheckBox = cbSynchronizationFromDomainRootSpecificPath,
                SynchronizationFromDomainRootSearchPathComboBox = cbSynchronizationFromDomainRootSearchPath,
                SynchronizationFromDomainRootGetOrganizationalUnitsButton = bSynchronizationFromDomainRootGetOrganizationalUnits,

                SynchronizationByDataFieldTargetComboBox = cbSynchronizationByDataFieldTarget,
                SynchronizationByDataFieldGetPropertyNamesButton = bPersonGetPropertyNames,
                SynchronizationByDataFieldSourceComboBox = cbSynchronizationByDataFieldSource,

                SynchronizationMembersOfAdGroupsSelector = ersSynchronizationMembersOfAdGroups,

                SynchronizationManuelFilteringSearchPathComboBox = cbSynchronizationManuelFilteringSearchPath,
                SynchronizationManuelFilteringGetOrganizationalUnitsButton = bSynchronizationManuelFilteringGetOrganizationalUnits,
                SynchronizationManuelFilteringPersonFilterTextBox = tbSynchronizationManuelFilteringPersonFilter,
                SynchronizationManuelFilteringValidateFilterButton = bSynchronizationManuelFilteringValidateFilter,
                SynchronizationManuelFilteringValidateFilterStatusIndicator = siSynchronizationManuelFilteringValidateFilter,
                SynchronizationManuelFilteringValidateFilterLabel = lSynchronizationManuelFilteringValidateFilter,

                PersonDeletionModeRadioButtons = new Dictionary<RadioButton, ActiveDirectoryPersonDeletionMode>
                {
                    { rbDeletePerson, ActiveDirectoryPersonDeletionMode.Delete },
                    { rbDeactivatePerson, ActiveDirectoryPersonDeletionMode.Deactivate }
                },

                MasterDataGetPropertyNamesButton = bMasterDataGetPropertyNames,
                MasterDataFieldSetups = new Dictionary<int, MasterDataFieldSetup>
                {
                    { 1, new MasterDataFieldSetup(ultbMasterDataField1, lMasterDataMarker1, ActiveDirectorySourceFieldId.MasterDataField1, cbActiveDirectoryField1) },
                    { 2, new MasterDataFieldSetup(ultbMasterDataField2, lMasterDataMarker2, ActiveDirectorySourceFieldId.MasterDataField2, cbActiveDirectoryField2) },
                    { 3, new MasterDataFieldSetup(ultbMasterDataField3, lMasterDataMarker3, ActiveDirectorySourceFieldId.MasterDataField3, cbActiveDirectoryField3) },
                    { 4, new MasterDataFieldSetup(ultbMasterDataField4, lMasterDataMarker4, ActiveDirectorySourceFieldId.MasterDataField4, cbActiveDirectoryField4) },
                    { 5, new MasterDataFieldSetup(ultbMasterDataField5, lMasterDataMarker5, ActiveDirectorySourceFieldId.MasterDataField5, cbActiveDirectoryField5) },
                    { 6, new MasterDataFieldSetup(ultbMasterDataField6, lMasterDataMarker6, ActiveDirectorySourceFieldId.MasterDataField6, cbActiveDirectoryField6) },
                    { 7, new MasterDataFieldSetup(ultbMasterDataField7, lMasterDataMarker7, ActiveDirectorySourceFieldId.MasterDataField7, cbActiveDirectoryField7) },
                    { 8, new MasterDataFieldSetup(ultbMasterDataField8, lMasterDataMarker8, ActiveDirectorySourceFieldId.MasterDataField8, cbActiveDirectoryField8) },
                    { 9, new MasterDataFieldSetup(ultbMasterDataField9, lMasterDataMarker9, ActiveDirectorySourceFieldId.MasterDataField9, cbActiveDirectoryField9) },
                    { 10, new MasterDataFieldSetup(ultbMasterDataField10, lMasterDataMarker10, ActiveDirectorySourceFieldId.MasterDataField10, cbActiveDirectoryField10) },
                    { 11, new MasterDataFieldSetup(ultbMasterDataField11, lMasterDataMarker11, ActiveDirectorySourceFieldId.MasterDataField11, cbActiveDirectoryField11) },
                    { 12, new MasterDataFieldSetup(ultbMasterDataField12, lMasterDataMarker12, ActiveDirectorySourceFieldId.MasterDataField12, cbActiveDirectoryField12) },
                    { 13, new MasterDataFieldSetup(ultbMasterDataField13, lMasterDataMarker13, ActiveDirectorySourceFieldId.MasterDataField13, cbActiveDirectoryField13) },

                    { -1, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.PersonPicture, cbActiveDirectoryFieldPicture) },
                    { -2, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.PinCode, cbActiveDirectoryFieldPin) },
                    { -3, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.NormalKey, cbActiveDirectoryFieldNormalKey) },
                    { -4, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.Validity, cbActiveDirectoryFieldValidity) },
                    { -5, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.SecondKey, cbActiveDirectoryFieldSecondKey) },
                    { -6, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.ThirdKey, cbActiveDirectoryFieldThirdKey) },
                    { -7, new MasterDataFieldSetup(null, null, ActiveDirectorySourceFieldId.FourthKey, cbActiveDirectoryFieldFourthKey) }
                },

                ImportGroupAccessRightsCheckBox = cbImportGroupAccessRights,

                AccessRightsAdGroupsSelector = ersAccessorAdGroups,
                AccessRightsHighlightedGroupUlTextBox = ultbAccessorHighlightedGroup,
                AccessRightsPersonGroupsSelector = osPersonGroups,

                ImportOperatorGroupsCheckBox = cbImportOperatorGroups,
                OperatorGroupsAdGroupsSelector = ersOperatorGroupAdGroups,
                OperatorGroupsHighlightedGroupUlTextBox = ultbOperatorGroupHighlighted,
                SelectedOperatorGroup = comboBox_OperatorGroups,
                JumpToOperatorGroupsButton = button_OperatorGroups
            };

            // LicenseManager.UsageMode is LicenseUsageMode.Designtime while the control is hosted
            // by a forms designer. In that case JumpToLicenseButton stays unset, and the button
            // reaches the view only at run time. The assignment sits after the initializer because
            // it depends on this check.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                View.JumpToLicenseButton = bJumpToLicense;
        }

        /// <summary>
        /// Hidden keeps the designer from serializing View into generated code. The private setter
        /// means only the constructor assigns it, and callers reach the controls only through the
        /// IActiveDirectoryView interface.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IActiveDirectoryView View { get; private set; }

        /// <summary>
        /// Loads the settings of driverSetup into the controls by delegating to View; the panel
        /// itself reads nothing from driverSetup.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            // The null-conditional makes the call a no-op if View is null.
            View?.Populate(driverSetup);
        }

        /// <summary>
        /// Writes the control values back into driverSetup through View and returns the view's
        /// result.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            // If View is null, the null-conditional yields null and the coalescing operator turns
            // that into UniLockDBResult.Error, so a panel without a view reports failure instead
            // of throwing.
            return View?.Persist(driverSetup) ?? UniLockDBResult.Error;
        }

        /// <summary>
        /// Enables or disables editing as a whole by setting the view's Enabled property: true
        /// enables, false disables.
        /// </summary>
        public void ControlsEnabling(bool enabled)
        {
            // Skipped silently when View is null, matching the other forwarding methods.
            if (View != null) View.Enabled = enabled;
        }

        /// <summary>
        /// Resets the controls by delegating to View.Clear; like Populate, it does nothing when
        /// View is null.
        /// </summary>
        public void Clear()
        {
            View?.Clear();
        }

        /// <summary>
        /// Standard Windows Forms dispose pattern. disposing is true when called from Dispose() and
        /// false from a finalizer, so components is released only in the first case, when touching
        /// managed objects is allowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whatever the value of disposing, so the base ChildSetupPanel releases its own
            // resources after this class's components.
            base.Dispose(disposing);
        }
    }
}
