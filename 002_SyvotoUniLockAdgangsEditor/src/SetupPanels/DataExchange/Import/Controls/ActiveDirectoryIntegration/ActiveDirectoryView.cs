/*
 * Edits the settings of an Active Directory import driver in a WinForms panel, using a
 * model/controller pair that the constructor creates and shares with the base view. Each control
 * property setter hooks its control's events. The handlers forward user edits to m_Controller
 * unless IsPopulating is set, and the model's Updated event makes UiOnModelUpdated rewrite every
 * section from the model. Populate loads a driver setup with the three AD group grids unbound,
 * then rebinds them and runs DirtyCheck, which compares the model with the loaded setup. Persist
 * writes the model back. Server calls go through m_AsyncTaskStarter, are refused while edits are
 * unsaved, and their completion handlers fill combo boxes and selector models.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.MVC;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Xceed.Grid;

using Syvoto.UniLock.AdgangsEditor.Properties;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    /// <summary>
    /// The generic arguments bind the view to its model interface, its controller interface and the
    /// driver setup interface it edits. Populate casts the incoming setup to that third type and
    /// keeps it in m_PopulatedDriverSetup, which serves both as the dirty-check baseline and as the
    /// source of the channel number sent with every server request.
    /// </summary>
    public class ActiveDirectoryView : DataExchangeViewBase<IActiveDirectoryModel, IActiveDirectoryController, IImportDriverSetupActiveDirectory>, IActiveDirectoryView
    {
        /// <summary>
        /// A single icon is shared by all three AD group selectors. It is passed to GetGridSetup
        /// and reused for every ObjectInfo that InitAdGroupsAvailable builds from server data, so
        /// rows in every grid get the same image.
        /// </summary>
        private readonly Image m_AdGroupImage;
        /// <summary>
        /// Selector for the "members of AD groups" synchronization mode. Its objects are keyed by
        /// the string ResourceId only and carry no sort position or sub-objects, so Persist copies
        /// them as a flat list.
        /// </summary>
        private readonly IObjectSelectorViewGeneral<string> m_SynchronizationMembersOfAdGroupsView;
        /// <summary>
        /// Selector for operator-group mapping. It is keyed by a uint sort position with a string
        /// ResourceId, and each selected AD group carries operator-group sub-objects. Persist uses
        /// SortId as the key in OperatorGroupsAdGroups, and DirtyCheck compares against that key.
        /// </summary>
        private readonly IObjectSelectorViewSortGeneral<uint, string> m_OperatorGroupAdGroupsView;
        /// <summary>
        /// Selector for access-rights mapping. It is keyed like the operator-group selector, but
        /// each selected AD group carries person-group sub-objects that have their own sort
        /// positions.
        /// </summary>
        private readonly IObjectSelectorViewSortGeneral<uint, string> m_AccessorAdGroupsView;
        /// <summary>
        /// Backing field for MasterDataFieldSetups. It stays null until the setter runs or the
        /// getter first creates an empty dictionary.
        /// </summary>
        private Dictionary<int, MasterDataFieldSetup> m_MasterDataFieldSetups;
        /// <summary>
        /// Property names returned by the server. An empty list means none have been fetched, and
        /// GetPropertyNames then falls back to its built-in list. UiOnGetPropertyNames resets it to
        /// empty before each fetch.
        /// </summary>
        private List<string> m_PropertyNames;

        /// <summary>
        /// Creates one model instance and hands it to the private constructor. The base view and
        /// the new controller therefore receive the same object, which would not be possible with
        /// two separate `new` expressions in the initializer.
        /// </summary>
        public ActiveDirectoryView() : this(new ActiveDirectoryModel()) { }
        private ActiveDirectoryView(ActiveDirectoryModel model) : base(model, new ActiveDirectoryController(model))
        {
            // The icon has to be assigned before any selector is set up, because the constructor
            // passes m_AdGroupImage to GetGridSetup for all three views.
            m_AdGroupImage = Resources.IMG153_AD_Groups_Icon_16x16;
            m_PropertyNames = new List<string>();

            // This handler is attached before the selector views exist. Any later model update
            // therefore reaches UiOnModelUpdated, which rewrites the connection, synchronization,
            // deletion, master data, access rights and operator group controls.
            m_Model.Updated += UiOnModelUpdated;

            // Wires the view to the MembersOfAdGroups parts of both the model and the controller.
            // Changes made in this grid go through the controller and land in the same model
            // object that Persist later reads.
            m_SynchronizationMembersOfAdGroupsView = new ObjectSelectorViewGeneral<string, string, IObjectSelectorModel<string, string>>(m_Model.Synchronization.MembersOfAdGroups, m_Controller.Synchronization.MembersOfAdGroups);
            m_SynchronizationMembersOfAdGroupsView.Setup(GetGridSetup(UniLockObjectType.ADGroup, false, m_AdGroupImage, UnilockResources.ACTIVE_DIRECTORY_GROUP));
            m_SynchronizationMembersOfAdGroupsView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            m_SynchronizationMembersOfAdGroupsView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            // All three selectors share UiOnReloadAdGroups. One reload request therefore refreshes
            // the available groups of every selector from a single server call.
            m_SynchronizationMembersOfAdGroupsView.Reload += UiOnReloadAdGroups;
            m_SynchronizationMembersOfAdGroupsView.Validated += UiOnAdGroupValidated;

            // A hierarchic sort view. Besides its own rows, each selected AD group holds
            // sub-object containers, looked up by PersonGroupsList, that the person-group selector
            // edits for the current group.
            m_AccessorAdGroupsView = new ObjectSelectorViewSortGeneral<uint, string, IObjectSelectorModelHierarchic<uint, string, IObjectContainerSort<uint, string>>>(m_Model.AccessRights.AdGroups, m_Controller.AccessRights.AdGroups);
            m_AccessorAdGroupsView.Setup(GetGridSetup(UniLockObjectType.ADGroup, false, m_AdGroupImage, UnilockResources.ACTIVE_DIRECTORY_GROUP));
            m_AccessorAdGroupsView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            m_AccessorAdGroupsView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            // With SetCurrentOnSelect set, the current object follows the selection.
            // UiOnCurrentObjectChanged and the PopulateAdGroupSub methods read the current object
            // to decide which group's sub-objects are shown.
            m_AccessorAdGroupsView.SetCurrentOnSelect = true;
            // The HighlightingUpdated, CurrentObjectChanged and SelectedObjectsChanged handlers
            // compare their sender against each view field to tell the access-rights selector
            // apart from the operator-group selector.
            m_AccessorAdGroupsView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_AccessorAdGroupsView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_AccessorAdGroupsView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;
            m_AccessorAdGroupsView.Reload += UiOnReloadAdGroups;
            m_AccessorAdGroupsView.Validated += UiOnAdGroupValidated;

            // Mirrors the access-rights view. Its sub-objects are operator groups, looked up by
            // OperatorGroupList, and the UI edits only the first one through the
            // SelectedOperatorGroup combo box.
            m_OperatorGroupAdGroupsView = new ObjectSelectorViewSortGeneral<uint, string, IObjectSelectorModelHierarchic<uint, string, IObjectContainerSort<uint, string>>>(m_Model.OperatorGroups.AdGroups, m_Controller.OperatorGroups.AdGroups);
            m_OperatorGroupAdGroupsView.Setup(GetGridSetup(UniLockObjectType.ADGroup, false, m_AdGroupImage, UnilockResources.ACTIVE_DIRECTORY_GROUP));
            m_OperatorGroupAdGroupsView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            m_OperatorGroupAdGroupsView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.ACTIVE_DIRECTORY_GROUPS);
            m_OperatorGroupAdGroupsView.SetCurrentOnSelect = true;
            m_OperatorGroupAdGroupsView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_OperatorGroupAdGroupsView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_OperatorGroupAdGroupsView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;
            m_OperatorGroupAdGroupsView.Reload += UiOnReloadAdGroups;
            m_OperatorGroupAdGroupsView.Validated += UiOnAdGroupValidated;
        }

        #region Implementation of IActiveDirectoryView

        public event EventHandler JumpToLicense;

        /// <summary>
        /// The getter only reports the flag. The setter stores it and then pushes it to every
        /// control. Some controls also depend on model state: for example, the domain-root search
        /// path combo and its OU button are enabled only when Enabled is true and
        /// FromDomainRootSpecificPath is set.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;

                // Connection setup
                UsernameTextBox.SetProperty("Enabled", Enabled);
                PasswordTextBox.SetProperty("Enabled", Enabled);
                DomainNameTextBox.SetProperty("Enabled", Enabled);
                ValidateConnectionButton.SetProperty("Enabled", Enabled);

                // Synchronization setup
                if (SynchronizationModeRadioButtons.SafeAny())
                {
                    // The radio buttons are enabled one by one, because the dictionary holds them
                    // as keys and their modes as values.
                    foreach (var radioButton in SynchronizationModeRadioButtons.Keys)
                    {
                        radioButton.SetProperty("Enabled", Enabled);
                    }
                }
                SynchronizationFromDomainRootSpecificPathCheckBox.SetProperty("Enabled", Enabled);
                // When the specific-path checkbox is cleared, the search path and its fetch button
                // stay disabled even while the panel is enabled. UiOnModelUpdated reapplies the
                // same rule through PopulateSynchronizationSetup.
                SynchronizationFromDomainRootSearchPathComboBox.SetProperty("Enabled", Enabled && m_Model.Synchronization.FromDomainRootSpecificPath);
                SynchronizationFromDomainRootGetOrganizationalUnitsButton.SetProperty("Enabled", Enabled && m_Model.Synchronization.FromDomainRootSpecificPath);
                SynchronizationByDataFieldTargetComboBox.SetProperty("Enabled", Enabled);
                SynchronizationByDataFieldGetPropertyNamesButton.SetProperty("Enabled", Enabled);
                SynchronizationByDataFieldSourceComboBox.SetProperty("Enabled", Enabled);
                m_SynchronizationMembersOfAdGroupsView.Enabled = Enabled;
                SynchronizationManuelFilteringSearchPathComboBox.SetProperty("Enabled", Enabled);
                SynchronizationManuelFilteringGetOrganizationalUnitsButton.SetProperty("Enabled", Enabled);
                SynchronizationManuelFilteringPersonFilterTextBox.SetProperty("Enabled", Enabled);
                SynchronizationManuelFilteringValidateFilterButton.SetProperty("Enabled", Enabled);

                // Deletion setup
                if (PersonDeletionModeRadioButtons.SafeAny())
                {
                    foreach (var radioButton in PersonDeletionModeRadioButtons.Keys)
                    {
                        radioButton.SetProperty("Enabled", Enabled);
                    }
                }

                // MasterData
                MasterDataGetPropertyNamesButton.SetProperty("Enabled", Enabled);

                // License
                JumpToLicenseButton.SetProperty("Enabled", Enabled);

                // CardStructure
                foreach (var masterDataFieldSetup in MasterDataFieldSetups)
                {
                    // In BySingleDataField mode, the master-data field chosen as the
                    // synchronization target takes its source from
                    // SynchronizationByDataFieldSourceComboBox, so its own combo is disabled.
                    // Example: with ByDataFieldTarget cast to int equal to 3, the entry with key 3
                    // is disabled and every other entry follows Enabled.
                    masterDataFieldSetup.Value.ActiveDirectoryField.SetProperty("Enabled", Enabled && (m_Model.Synchronization.Mode != ActiveDirectorySynchronizationMode.BySingleDataField || masterDataFieldSetup.Key != (int)m_Model.Synchronization.ByDataFieldTarget));
                }

                // AccessRights
                ImportGroupAccessRightsCheckBox.SetProperty("Enabled", Enabled);
                // The AD group grid for access rights is active only when rights import is
                // switched on.
                bool accessRightsEnabled = Enabled && m_Model.AccessRights.ImportGroupAccessRights;
                m_AccessorAdGroupsView.Enabled = accessRightsEnabled;
                IObjectSelectorViewBase portraitSelectorView;
                // Person groups are sub-objects of a selected AD group. Their selector is
                // therefore enabled only when at least one AD group has been selected for access
                // rights.
                if (ObjectUtils.GetProperty(out portraitSelectorView, AccessRightsPersonGroupsSelector, "View"))
                    portraitSelectorView.Enabled = accessRightsEnabled && m_Model.AccessRights.AdGroups.ObjectsSelected.Any();

                // Operator groups
                ImportOperatorGroupsCheckBox.SetProperty("Enabled", Enabled);
                bool operatorGroupsEnabled = Enabled && m_Model.OperatorGroups.ImportOperatorGroups;
                m_OperatorGroupAdGroupsView.Enabled = operatorGroupsEnabled;
                // The operator-group AD selector's own view is enabled with the operator-group
                // import flag.
                if (ObjectUtils.GetProperty(out portraitSelectorView, OperatorGroupsAdGroupsSelector, "View"))
                {
                    portraitSelectorView.Enabled = operatorGroupsEnabled;
                }
                // The operator-group combo box edits the current AD group's operator group, so at
                // least one AD group must be selected. The jump button needs only the import flag.
                SelectedOperatorGroup.SetProperty("Enabled", operatorGroupsEnabled && m_Model.OperatorGroups.AdGroups.ObjectsSelected.Any());
                JumpToOperatorGroupsButton.SetProperty("Enabled", operatorGroupsEnabled);
            }

        }

        /// <summary>
        /// The tooltip host set by the owner. SetValidateFilterStatus uses it to attach the filter
        /// result text to both the status indicator and its label.
        /// </summary>
        public ToolTip ToolTip { get; set; }

        #region Connection

        /// <summary>
        /// Every control property follows the same pattern. The handler is removed from the old
        /// control before the field is replaced, so a swapped-out control no longer writes into the
        /// model. The handler is then added to the new control, and the current Enabled state is
        /// applied to it.
        /// </summary>
        public TextBox UsernameTextBox
        {
            get { return tb_Username; }
            set
            {
                tb_Username.RemoveEventHandler("TextChanged", UiOnUsernameChanged);
                tb_Username = value;
                tb_Username.AddEventHandler("TextChanged", UiOnUsernameChanged);
                tb_Username.SetProperty("Enabled", Enabled);
            }
        }
        private TextBox tb_Username;

        /// <summary>
        /// The password box reports edits through PasswordChanged and its Password property rather
        /// than TextChanged and Text. UiOnPasswordChanged and PopulateConnectionSetup use the same
        /// property name.
        /// </summary>
        public UlPasswordTextBox PasswordTextBox
        {
            get { return ptb_Password; }
            set
            {
                ptb_Password.RemoveEventHandler("PasswordChanged", UiOnPasswordChanged);
                ptb_Password = value;
                ptb_Password.AddEventHandler("PasswordChanged", UiOnPasswordChanged);
                ptb_Password.SetProperty("Enabled", Enabled);
            }
        }
        private UlPasswordTextBox ptb_Password;

        /// <summary>
        /// Edits here become DomainRoot in the model, after passing through
        /// m_PopulatedDriverSetup.GetDomainName in UiOnDomainNameChanged.
        /// </summary>
        public TextBox DomainNameTextBox
        {
            get { return tb_DomainName; }
            set
            {
                tb_DomainName.RemoveEventHandler("TextChanged", UiOnDomainNameChanged);
                tb_DomainName = value;
                tb_DomainName.AddEventHandler("TextChanged", UiOnDomainNameChanged);
                tb_DomainName.SetProperty("Enabled", Enabled);
            }
        }
        private TextBox tb_DomainName;

        public Button ValidateConnectionButton
        {
            get { return b_ValidateConnection; }
            set
            {
                b_ValidateConnection.RemoveEventHandler("Click", UiOnValidateConnection);
                b_ValidateConnection = value;
                b_ValidateConnection.AddEventHandler("Click", UiOnValidateConnection);
                b_ValidateConnection.SetProperty("Enabled", Enabled);
            }
        }
        private Button b_ValidateConnection;

        /// <summary>
        /// Written only by SetValidateConnectionStatus, which maps each validation status to an
        /// IOPortStatus through ConvertValidateStatus.
        /// </summary>
        public StatusIndicator ValidateConnectionStatusIndicator { get; set; }

        public Label ValidateConnectionLabel { get; set; }

        #endregion

        #region Synchronization

        /// <summary>
        /// Maps each radio button to the synchronization mode it selects. The setter detaches the
        /// handler from every previous button before taking the new dictionary. Lookups in
        /// UiOnSynchronizationModeChanged use this same dictionary, so a button missing from it is
        /// ignored.
        /// </summary>
        public Dictionary<RadioButton, ActiveDirectorySynchronizationMode> SynchronizationModeRadioButtons
        {
            get { return rb_SynchronizationModes; }
            set
            {
                if (rb_SynchronizationModes.SafeAny())
                {
                    foreach (var radioButton in rb_SynchronizationModes.Keys)
                    {
                        radioButton.RemoveEventHandler("CheckedChanged", UiOnSynchronizationModeChanged);
                    }
                }

                rb_SynchronizationModes = value;

                if (rb_SynchronizationModes.SafeAny())
                {
                    foreach (var radioButton in rb_SynchronizationModes.Keys)
                    {
                        if (radioButton != null)
                        {
                            radioButton.CheckedChanged += UiOnSynchronizationModeChanged;
                            radioButton.Enabled = Enabled;
                        }
                    }
                }
            }
        }
        private Dictionary<RadioButton, ActiveDirectorySynchronizationMode> rb_SynchronizationModes;

        /// <summary>
        /// Maps each mode to the panel that belongs to it. Assigning the dictionary immediately
        /// shows only the panel whose key equals the model's current mode.
        /// PopulateSynchronizationSetup reapplies this whenever the model updates.
        /// </summary>
        public Dictionary<ActiveDirectorySynchronizationMode, Control> SynchronizationModeControls
        {
            get { return c_SynchronizationModes; }
            set
            {
                c_SynchronizationModes = value;
                if (c_SynchronizationModes.SafeAny())
                {
                    foreach (var valuePair in c_SynchronizationModes)
                    {
                        valuePair.Value.SetProperty("Visible", valuePair.Key == m_Model.Synchronization.Mode);
                    }
                }

            }
        }
        private Dictionary<ActiveDirectorySynchronizationMode, Control> c_SynchronizationModes;

        #region FromDomainRoot

        /// <summary>
        /// Toggling this checkbox writes FromDomainRootSpecificPath. That flag in turn gates the
        /// search path combo and its OU button in Enabled and in PopulateSynchronizationSetup.
        /// </summary>
        public CheckBox SynchronizationFromDomainRootSpecificPathCheckBox
        {
            get { return cb_SynchronizationFromDomainRootSpecificPath; }
            set
            {
                cb_SynchronizationFromDomainRootSpecificPath.RemoveEventHandler("CheckedChanged", UiOnSynchronizationFromDomainRootSpecificPathChanged);
                cb_SynchronizationFromDomainRootSpecificPath = value;
                cb_SynchronizationFromDomainRootSpecificPath.AddEventHandler("CheckedChanged", UiOnSynchronizationFromDomainRootSpecificPathChanged);
                cb_SynchronizationFromDomainRootSpecificPath.SetProperty("Enabled", Enabled);
            }
        }
        private CheckBox cb_SynchronizationFromDomainRootSpecificPath;

        /// <summary>
        /// Both SelectedIndexChanged and TextChanged are hooked, so picking an OU from the fetched
        /// list and typing a path by hand both reach the controller. The combo starts enabled only
        /// if the specific-path flag is already set in the model.
        /// </summary>
        public ComboBox SynchronizationFromDomainRootSearchPathComboBox
        {
            get { return cb_SynchronizationFromDomainRootSearchPath; }
            set
            {
                if (cb_SynchronizationFromDomainRootSearchPath != null)
                {
                    cb_SynchronizationFromDomainRootSearchPath.SelectedIndexChanged -= UiOnSynchronizationFromDomainRootSearchPathChanged;
                    cb_SynchronizationFromDomainRootSearchPath.TextChanged -= UiOnSynchronizationFromDomainRootSearchPathChanged;
                }

                cb_SynchronizationFromDomainRootSearchPath = value;

                if (cb_SynchronizationFromDomainRootSearchPath != null)
                {
                    cb_SynchronizationFromDomainRootSearchPath.SelectedIndexChanged += UiOnSynchronizationFromDomainRootSearchPathChanged;
                    cb_SynchronizationFromDomainRootSearchPath.TextChanged += UiOnSynchronizationFromDomainRootSearchPathChanged;
                    cb_SynchronizationFromDomainRootSearchPath.Enabled = Enabled && m_Model.Synchronization.FromDomainRootSpecificPath;
                }
            }
        }
        private ComboBox cb_SynchronizationFromDomainRootSearchPath;

        /// <summary>
        /// Shares UiOnGetOrganizationalUnits with the manual-filter OU button. Either button
        /// fetches the OU list once and fills both search path combo boxes.
        /// </summary>
        public Button SynchronizationFromDomainRootGetOrganizationalUnitsButton
        {
            get { return b_SynchronizationFromDomainRootGetOrganizationalUnits; }
            set
            {
                b_SynchronizationFromDomainRootGetOrganizationalUnits.RemoveEventHandler("Click", UiOnGetOrganizationalUnits);
                b_SynchronizationFromDomainRootGetOrganizationalUnits = value;
                b_SynchronizationFromDomainRootGetOrganizationalUnits.AddEventHandler("Click", UiOnGetOrganizationalUnits);
                b_SynchronizationFromDomainRootGetOrganizationalUnits.SetProperty("Enabled", Enabled && m_Model.Synchronization.FromDomainRootSpecificPath);
            }
        }
        private Button b_SynchronizationFromDomainRootGetOrganizationalUnits;
        #endregion

        #region ByDataField

        /// <summary>
        /// Only SelectedIndexChanged is hooked because PopulateMasterDataSetup fills this combo as
        /// a DropDownList, so the user cannot type text into it.
        /// </summary>
        public ComboBox SynchronizationByDataFieldTargetComboBox
        {
            get { return cb_SynchronizationByDataFieldTarget; }
            set
            {
                cb_SynchronizationByDataFieldTarget.RemoveEventHandler("SelectedIndexChanged", UiOnSynchronizationByDataFieldTargetChanged);
                cb_SynchronizationByDataFieldTarget = value;
                cb_SynchronizationByDataFieldTarget.AddEventHandler("SelectedIndexChanged", UiOnSynchronizationByDataFieldTargetChanged);
                cb_SynchronizationByDataFieldTarget.SetProperty("Enabled", Enabled);
            }
        }
        private ComboBox cb_SynchronizationByDataFieldTarget;

        /// <summary>
        /// Shares UiOnGetPropertyNames with MasterDataGetPropertyNamesButton. Either button
        /// refreshes the source combo and every master-data AD field combo.
        /// </summary>
        public Button SynchronizationByDataFieldGetPropertyNamesButton
        {
            get { return b_SynchronizationByDataFieldGetPropertyNames; }
            set
            {
                b_SynchronizationByDataFieldGetPropertyNames.RemoveEventHandler("Click", UiOnGetPropertyNames);
                b_SynchronizationByDataFieldGetPropertyNames = value;
                b_SynchronizationByDataFieldGetPropertyNames.AddEventHandler("Click", UiOnGetPropertyNames);
                b_SynchronizationByDataFieldGetPropertyNames.SetProperty("Enabled", Enabled);
            }
        }
        private Button b_SynchronizationByDataFieldGetPropertyNames;

        public ComboBox SynchronizationByDataFieldSourceComboBox
        {
            get { return cb_SynchronizationByDataFieldSource; }
            set
            {
                if (cb_SynchronizationByDataFieldSource != null)
                {
                    cb_SynchronizationByDataFieldSource.SelectedIndexChanged -= UiOnSynchronizationByDataFieldSourceChanged;
                    cb_SynchronizationByDataFieldSource.TextChanged -= UiOnSynchronizationByDataFieldSourceChanged;
                }

                cb_SynchronizationByDataFieldSource = value;

                if (cb_SynchronizationByDataFieldSource != null)
                {
                    cb_SynchronizationByDataFieldSource.SelectedIndexChanged += UiOnSynchronizationByDataFieldSourceChanged;
                    cb_SynchronizationByDataFieldSource.TextChanged += UiOnSynchronizationByDataFieldSourceChanged;
                    cb_SynchronizationByDataFieldSource.Enabled = Enabled;
                    // Filled with GetPropertyNames when assigned. Until the server has supplied
                    // names, that is the built-in attribute list.
                    this.PopulateComboBox(cb_SynchronizationByDataFieldSource, GetPropertyNames());
                }
            }
        }
        private ComboBox cb_SynchronizationByDataFieldSource;
        #endregion

        #region MemberOfAdGroups
        /// <summary>
        /// The setter assumes a non-null selector and passes it the view created in the constructor
        /// through InitView. The same model and controller stay in use whichever selector control
        /// is attached.
        /// </summary>
        public UExternalResourceSelector SynchronizationMembersOfAdGroupsSelector
        {
            get { return ers_SynchronizationMembersOfAdGroups; }
            set
            {
                ers_SynchronizationMembersOfAdGroups = value;
                ers_SynchronizationMembersOfAdGroups.InvokeMethod("InitView", m_SynchronizationMembersOfAdGroupsView);
            }
        }
        private UExternalResourceSelector ers_SynchronizationMembersOfAdGroups;

        #endregion

        #region ByManuelFiltering
        /// <summary>
        /// Hooked like the domain-root search path combo, but it follows only Enabled, because
        /// manual filtering has no specific-path switch.
        /// </summary>
        public ComboBox SynchronizationManuelFilteringSearchPathComboBox
        {
            get { return cb_SynchronizationManuelFilteringSearchPath; }
            set
            {
                if (cb_SynchronizationManuelFilteringSearchPath != null)
                {
                    cb_SynchronizationManuelFilteringSearchPath.SelectedIndexChanged -= UiOnSynchronizationManuelFilteringSearchPathChanged;
                    cb_SynchronizationManuelFilteringSearchPath.TextChanged -= UiOnSynchronizationManuelFilteringSearchPathChanged;
                }

                cb_SynchronizationManuelFilteringSearchPath = value;

                if (cb_SynchronizationManuelFilteringSearchPath != null)
                {
                    cb_SynchronizationManuelFilteringSearchPath.SelectedIndexChanged += UiOnSynchronizationManuelFilteringSearchPathChanged;
                    cb_SynchronizationManuelFilteringSearchPath.TextChanged += UiOnSynchronizationManuelFilteringSearchPathChanged;
                    cb_SynchronizationManuelFilteringSearchPath.Enabled = Enabled;
                }
            }
        }
        private ComboBox cb_SynchronizationManuelFilteringSearchPath;

        public Button SynchronizationManuelFilteringGetOrganizationalUnitsButton
        {
            get { return b_SynchronizationManuelFilteringGetOrganizationalUnits; }
            set
            {
                b_SynchronizationManuelFilteringGetOrganizationalUnits.RemoveEventHandler("Click", UiOnGetOrganizationalUnits);
                b_SynchronizationManuelFilteringGetOrganizationalUnits = value;
                b_SynchronizationManuelFilteringGetOrganizationalUnits.AddEventHandler("Click", UiOnGetOrganizationalUnits);
                b_SynchronizationManuelFilteringGetOrganizationalUnits.SetProperty("Enabled", Enabled);
            }
        }
        private Button b_SynchronizationManuelFilteringGetOrganizationalUnits;

        /// <summary>
        /// Every text change is stored as ManuelFilteringPersonFilter. UiOnValidateManuelFilter
        /// sends that model value to the server.
        /// </summary>
        public TextBox SynchronizationManuelFilteringPersonFilterTextBox
        {
            get { return tb_SynchronizationManuelFilteringPersonFilter; }
            set
            {
                tb_SynchronizationManuelFilteringPersonFilter.RemoveEventHandler("TextChanged", UiOnSynchronizationManuelFilteringPersonFilterChanged);
                tb_SynchronizationManuelFilteringPersonFilter = value;
                tb_SynchronizationManuelFilteringPersonFilter.AddEventHandler("TextChanged", UiOnSynchronizationManuelFilteringPersonFilterChanged);
                tb_SynchronizationManuelFilteringPersonFilter.SetProperty("Enabled", Enabled);
            }
        }
        private TextBox tb_SynchronizationManuelFilteringPersonFilter;

        public Button SynchronizationManuelFilteringValidateFilterButton
        {
            get { return b_SynchronizationManuelFilteringValidateFilter; }
            set
            {
                b_SynchronizationManuelFilteringValidateFilter.RemoveEventHandler("Click", UiOnValidateManuelFilter);
                b_SynchronizationManuelFilteringValidateFilter = value;
                b_SynchronizationManuelFilteringValidateFilter.AddEventHandler("Click", UiOnValidateManuelFilter);
                b_SynchronizationManuelFilteringValidateFilter.SetProperty("Enabled", Enabled);
            }
        }
        private Button b_SynchronizationManuelFilteringValidateFilter;

        /// <summary>
        /// Shows the filter validation state. SetValidateFilterStatus also attaches the result text
        /// to it as a tooltip.
        /// </summary>
        public StatusIndicator SynchronizationManuelFilteringValidateFilterStatusIndicator { get; set; }

        public Label SynchronizationManuelFilteringValidateFilterLabel { get; set; }

        #endregion

        #endregion

        #region Deletion
        /// <summary>
        /// Maps each radio button to a person deletion mode, with the same unhook-then-hook
        /// handling as the synchronization mode buttons.
        /// </summary>
        public Dictionary<RadioButton, ActiveDirectoryPersonDeletionMode> PersonDeletionModeRadioButtons
        {
            get { return rb_PersonDeletionModes; }
            set
            {
                if (rb_PersonDeletionModes.SafeAny())
                {
                    foreach (var radioButton in rb_PersonDeletionModes.Keys)
                    {
                        radioButton.RemoveEventHandler("CheckedChanged", UiOnPersonDeletionModeChanged);
                    }
                }

                rb_PersonDeletionModes = value;

                if (rb_PersonDeletionModes.SafeAny())
                {
                    foreach (var radioButton in rb_PersonDeletionModes.Keys)
                    {
                        if (radioButton != null)
                        {
                            radioButton.CheckedChanged += UiOnPersonDeletionModeChanged;
                            radioButton.Enabled = Enabled;
                        }
                    }
                }
            }
        }
        private Dictionary<RadioButton, ActiveDirectoryPersonDeletionMode> rb_PersonDeletionModes;

        #endregion

        #region MasterData
        /// <summary>
        /// Shares UiOnGetPropertyNames with the by-data-field fetch button.
        /// </summary>
        public Button MasterDataGetPropertyNamesButton
        {
            get { return b_MasterDataGetPropertyNames; }
            set
            {
                b_MasterDataGetPropertyNames.RemoveEventHandler("Click", UiOnGetPropertyNames);
                b_MasterDataGetPropertyNames = value;
                b_MasterDataGetPropertyNames.AddEventHandler("Click", UiOnGetPropertyNames);
                b_MasterDataGetPropertyNames.SetProperty("Enabled", Enabled);
            }
        }
        private Button b_MasterDataGetPropertyNames;

        #endregion

        #region CardStructure

        /// <summary>
        /// The getter creates an empty dictionary on first read, so Enabled and the handlers can
        /// iterate it before any setup is assigned. The setter detaches handlers from the previous
        /// combo boxes, rebuilds the reverse map from combo to AD field id, then hooks, enables and
        /// fills each combo. ToDictionary throws if two setups share one combo box.
        /// </summary>
        public Dictionary<int, MasterDataFieldSetup> MasterDataFieldSetups
        {
            get { return m_MasterDataFieldSetups ?? (m_MasterDataFieldSetups = new Dictionary<int, MasterDataFieldSetup>()); }
            set
            {
                m_MasterDataFieldSetups = value;

                // cb_ActiveDirectoryFields still holds the previous combo boxes at this point, so
                // their handlers are removed before the map is rebuilt from the new setups.
                if (cb_ActiveDirectoryFields != null)
                {
                    foreach (var comboBox in cb_ActiveDirectoryFields.Keys)
                    {
                        if (comboBox != null)
                        {
                            comboBox.SelectedIndexChanged -= UiOnActiveDirectoryFieldChanged;
                            comboBox.TextChanged -= UiOnActiveDirectoryFieldChanged;
                            comboBox.Enter -= UiOnEntered;
                        }
                    }
                }

                cb_ActiveDirectoryFields = m_MasterDataFieldSetups.ToDictionary(m => m.Value.ActiveDirectoryField, m => m.Value.ActiveDirectoryFieldId);

                // The list is read once outside the loop, so every combo gets the same list and
                // the built-in list is not rebuilt for each combo.
                var propertyNames = GetPropertyNames();

                foreach (var comboBox in cb_ActiveDirectoryFields.Keys)
                {
                    if (comboBox != null)
                    {
                        comboBox.SelectedIndexChanged += UiOnActiveDirectoryFieldChanged;
                        comboBox.TextChanged += UiOnActiveDirectoryFieldChanged;
                        // UiOnEntered moves the caret and clears any selection when the combo
                        // gains focus.
                        comboBox.Enter += UiOnEntered;
                        comboBox.Enabled = Enabled;
                        this.PopulateComboBox(comboBox, propertyNames);
                    }
                }
            }
        }
        /// <summary>
        /// Reverse lookup from an AD field combo box to the source field id it edits, used by
        /// UiOnActiveDirectoryFieldChanged. UiOnGetPropertyNames and HandelPropertyNamesCompleted
        /// read its Keys to reach every field combo.
        /// </summary>
        private Dictionary<ComboBox, ActiveDirectorySourceFieldId> cb_ActiveDirectoryFields;


        #endregion

        #region License

        /// <summary>
        /// The setter removes the handler from the old button, but only hooks a new one when the
        /// value is not null.
        /// </summary>
        public Button JumpToLicenseButton
        {
            get { return b_JumpToLicense; }
            set
            {
                b_JumpToLicense.RemoveEventHandler("Click", UiOnJumpToLicense);
                b_JumpToLicense = value;
                if (b_JumpToLicense != null)
                {
                    b_JumpToLicense.Click += UiOnJumpToLicense;
                    b_JumpToLicense.Enabled = Enabled;
                    // The button is shown only while the current license lacks the Active
                    // Directory routing right. Populate evaluates this again, so a license change
                    // is reflected on the next load.
                    b_JumpToLicense.Visible = !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ROUTINGS_ACTIVE_DIRECTORY, false);
                }
            }
        }
        private Button b_JumpToLicense;

        #endregion

        #region AccessRights

        public CheckBox ImportGroupAccessRightsCheckBox
        {
            get { return cb_ImportGroupAccessRights; }
            set
            {
                cb_ImportGroupAccessRights.RemoveEventHandler("CheckedChanged", UiOnImportGroupAccessRightsChanged);
                cb_ImportGroupAccessRights = value;
                cb_ImportGroupAccessRights.AddEventHandler("CheckedChanged", UiOnImportGroupAccessRightsChanged);
                cb_ImportGroupAccessRights.SetProperty("Enabled", Enabled);
            }
        }
        private CheckBox cb_ImportGroupAccessRights;

        public UExternalResourceSelector AccessRightsAdGroupsSelector
        {
            get { return ers_AccessRightsAdGroups; }
            set
            {
                ers_AccessRightsAdGroups = value;
                ers_AccessRightsAdGroups.InvokeMethod("InitView", m_AccessorAdGroupsView);
            }
        }
        private UExternalResourceSelector ers_AccessRightsAdGroups;

        /// <summary>
        /// The box is a read-only display of the highlighted group. It is disabled, but
        /// OverrideDisabledStyle keeps the navy text on a control-coloured background.
        /// UiOnHighlightingUpdated writes its text.
        /// </summary>
        public ULTextBox AccessRightsHighlightedGroupUlTextBox
        {
            get { return ultb_AccessRightsHighlightedGroup; }
            set
            {
                ultb_AccessRightsHighlightedGroup = value;
                if (ultb_AccessRightsHighlightedGroup != null)
                {
                    ultb_AccessRightsHighlightedGroup.Enabled = false;
                    ultb_AccessRightsHighlightedGroup.OverrideDisabledStyle = true;
                    ultb_AccessRightsHighlightedGroup.ForeColor = Color.Navy;
                    ultb_AccessRightsHighlightedGroup.BackColor = SystemColors.Control;
                }
            }
        }
        private ULTextBox ultb_AccessRightsHighlightedGroup;

        /// <summary>
        /// Handlers are detached from the old selector's view only when both the selector and its
        /// view exist. The new selector then gets a fresh sort view keyed by long person-group ids,
        /// with jump buttons forwarded through NotifyJumpToObject. Updated edits flow back through
        /// UiOnPersonGroupsUpdated.
        /// </summary>
        public UObjectSelector AccessRightsPersonGroupsSelector
        {
            get { return os_AccessRightsPersonGroups; }
            set
            {
                if (os_AccessRightsPersonGroups != null && os_AccessRightsPersonGroups.View != null)
                {
                    os_AccessRightsPersonGroups.View.Updated -= UiOnPersonGroupsUpdated;
                    os_AccessRightsPersonGroups.View.JumpToObject -= NotifyJumpToObject;
                }

                os_AccessRightsPersonGroups = value;

                if (os_AccessRightsPersonGroups != null)
                {
                    os_AccessRightsPersonGroups.InitView(new ObjectSelectorViewSort<long>());
                    // A null image selects the ObjectSelectorSetup constructor without an image in
                    // GetGridSetup.
                    os_AccessRightsPersonGroups.View.Setup(GetGridSetup(UniLockObjectType.PersonsGroup, true, null));
                    os_AccessRightsPersonGroups.View.SelectedObjectDescription = "Valgte persongrupper";
                    os_AccessRightsPersonGroups.View.AvailableObjectDescription = "Valgbare persongrupper";
                    os_AccessRightsPersonGroups.View.JumpButtonsVisible = true;
                    // The same three-part rule as the Enabled setter: the panel is enabled, rights
                    // import is on, and at least one AD group is selected.
                    os_AccessRightsPersonGroups.View.Enabled =
                        Enabled &&
                        m_Model.AccessRights.ImportGroupAccessRights &&
                        m_Model.AccessRights.AdGroups.ObjectsSelected.Any();
                    os_AccessRightsPersonGroups.View.Updated += UiOnPersonGroupsUpdated;
                    os_AccessRightsPersonGroups.View.JumpToObject += NotifyJumpToObject;
                }
            }
        }
        private UObjectSelector os_AccessRightsPersonGroups;

        #endregion

        #region OperatorGroups
        public UExternalResourceSelector OperatorGroupsAdGroupsSelector
        {
            get { return ers_OperatorGroupsAdGroupsSelector; }
            set
            {
                ers_OperatorGroupsAdGroupsSelector = value;
                ers_OperatorGroupsAdGroupsSelector.InvokeMethod("InitView", m_OperatorGroupAdGroupsView);
            }
        }
        private UExternalResourceSelector ers_OperatorGroupsAdGroupsSelector;

        public ULTextBox OperatorGroupsHighlightedGroupUlTextBox
        {
            get { return ultb_OperatorGroupsHighlightedGroupUlTextBox; }
            set
            {
                ultb_OperatorGroupsHighlightedGroupUlTextBox = value;
                if (ultb_OperatorGroupsHighlightedGroupUlTextBox != null)
                {
                    ultb_OperatorGroupsHighlightedGroupUlTextBox.Enabled = false;
                    ultb_OperatorGroupsHighlightedGroupUlTextBox.OverrideDisabledStyle = true;
                    ultb_OperatorGroupsHighlightedGroupUlTextBox.ForeColor = Color.Navy;
                    ultb_OperatorGroupsHighlightedGroupUlTextBox.BackColor = SystemColors.Control;
                }
            }
        }
        private ULTextBox ultb_OperatorGroupsHighlightedGroupUlTextBox;

        /// <summary>
        /// Toggling this box writes ImportOperatorGroups, which gates the operator-group AD grid,
        /// the operator-group combo and the jump button.
        /// </summary>
        public UlCheckBox ImportOperatorGroupsCheckBox
        {
            get { return cb_ImportOperatorGroupsCheckBox; }
            set
            {
                cb_ImportOperatorGroupsCheckBox.RemoveEventHandler("CheckedChanged", UiOnImportOperatorGroupsChanged);
                cb_ImportOperatorGroupsCheckBox = value;
                cb_ImportOperatorGroupsCheckBox.AddEventHandler("CheckedChanged", UiOnImportOperatorGroupsChanged);
                cb_ImportOperatorGroupsCheckBox.SetProperty("Enabled", Enabled);
            }
        }
        private UlCheckBox cb_ImportOperatorGroupsCheckBox;

        /// <summary>
        /// SelectionChangeCommitted fires on user selection only, not on programmatic SelectedIndex
        /// changes. PopulateAdGroupSubOperatorGroups can therefore set the index without feeding it
        /// back into the controller. Items are shown through their Value member.
        /// </summary>
        public ComboBox SelectedOperatorGroup
        {
            get { return cb_SelectedOperatorGroup; }
            set
            {
                cb_SelectedOperatorGroup.RemoveEventHandler("SelectionChangeCommitted", UiOnSelectedOperatorGroupChanged);
                cb_SelectedOperatorGroup = value;
                if (cb_SelectedOperatorGroup != null)
                {
                    cb_SelectedOperatorGroup.SelectionChangeCommitted += UiOnSelectedOperatorGroupChanged;
                    cb_SelectedOperatorGroup.Enabled = Enabled;
                    cb_SelectedOperatorGroup.DisplayMember = "Value";
                    cb_SelectedOperatorGroup.AutoCompleteSource = AutoCompleteSource.ListItems;
                }
            }
        }
        private ComboBox cb_SelectedOperatorGroup;

        /// <summary>
        /// Handled by UiOnJumpToOperatorGroups, which jumps to the operator group chosen in
        /// SelectedOperatorGroup.
        /// </summary>
        public Button JumpToOperatorGroupsButton
        {
            get { return b_JumpToOperatorGroups; }
            set
            {
                b_JumpToOperatorGroups.RemoveEventHandler("Click", UiOnJumpToOperatorGroups);
                b_JumpToOperatorGroups = value;
                if (b_JumpToOperatorGroups != null)
                {
                    b_JumpToOperatorGroups.Click += UiOnJumpToOperatorGroups;
                    b_JumpToOperatorGroups.Enabled = Enabled;
                }
            }
        }
        private Button b_JumpToOperatorGroups;
        #endregion

        /// <summary>
        /// Does nothing for a null list or when the person-group selector has no view. Otherwise it
        /// builds one ObjectInfo per group from its OID and name, using the view's image. The same
        /// list is registered as the person-group sub-object source of the access-rights AD groups
        /// model and loaded into the view, so both see identical entries.
        /// </summary>
        public void Init(IEnumerable<dbPersonGruppe> personGroups)
        {
            if (personGroups == null)
            {
                return;
            }

            IObjectSelectorViewSort<long> pgView;
            if (ObjectUtils.GetProperty(out pgView, AccessRightsPersonGroupsSelector, "View"))
            {
                var objectPgInfos = personGroups.Select(pg => new ObjectInfo<long>(pg.OID, pgView.Image, pg.ObjectName)).ToList();
                m_Model.AccessRights.AdGroups.InitSub(m_Model.AccessRights.PersonGroupsList, objectPgInfos, true);
                pgView.Init(objectPgInfos);
            }
        }

        /// <summary>
        /// Operator-group keys become ids. The combo box also gets an extra item with key 0 for
        /// "none". PopulateAdGroupSubOperatorGroups selects that item when the current AD group has
        /// no operator group, and UiOnJumpToOperatorGroups falls back to id 0 when nothing is
        /// selected.
        /// </summary>
        public void Init(dbOIDDictionary operatorGroups)
        {
            if (operatorGroups == null)
            {
                return;
            }
            if (SelectedOperatorGroup != null)
            {
                var objectOgInfos = operatorGroups.Elements.Select(og => new ObjectInfo<long>(og.Key, null, og.Value)).ToList();
                m_Model.OperatorGroups.AdGroups.InitSub(m_Model.OperatorGroups.OperatorGroupList, objectOgInfos, true);
                SelectedOperatorGroup.InitItems(ComboBoxItemFactory.Get(operatorGroups, new KeyValuePair<long, string>(0, UnilockResources.DEFAULT_TEXT_NONE)), ComboBoxItemData<long>.GetDataMatchFunction());
            }
        }

        /// <summary>
        /// IsPopulating is set first, so the handlers triggered by writing control values do not
        /// send the loaded values back to the controller. The grids are unbound before Reset and
        /// the model load and are rebound in the finally block even if loading throws.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;

                // Pause all data grids
                m_SynchronizationMembersOfAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                m_AccessorAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                m_OperatorGroupAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

                Reset();

                // A setup of any other type becomes null here, and DirtyCheck then returns without
                // comparing anything.
                m_PopulatedDriverSetup = driverSetup as IImportDriverSetupActiveDirectory;

                // The access-rights view's image is passed so the model can give loaded AD groups
                // the same icon the grid uses.
                m_Model.Populate(m_PopulatedDriverSetup, m_AccessorAdGroupsView.Image);

                m_Model.IsUpdated();

                // The sub-object panels are filled explicitly here because
                // UiOnCurrentObjectChanged ignores changes while IsPopulating is set.
                PopulateAdGroupSubPersonGroups();
                PopulateAdGroupSubOperatorGroups();

                JumpToLicenseButton.SetProperty("Visible", !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ROUTINGS_ACTIVE_DIRECTORY, false));

                // Button enabling is recomputed while the grids are still unbound, after the model
                // holds the loaded lists.
                m_SynchronizationMembersOfAdGroupsView.SetButtonsEnabling();
                m_AccessorAdGroupsView.SetButtonsEnabling();
                m_OperatorGroupAdGroupsView.SetButtonsEnabling();
            }
            finally
            {
                // Resume all data grids
                m_SynchronizationMembersOfAdGroupsView.Bind();
                m_AccessorAdGroupsView.Bind();
                m_OperatorGroupAdGroupsView.Bind();

                // The flag is cleared before InitCurrentRow, so any CurrentObjectChanged those
                // calls raise is not ignored by UiOnCurrentObjectChanged.
                IsPopulating = false;

                // Set current row to those added to data bindings
                m_SynchronizationMembersOfAdGroupsView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected, 0);
                m_AccessorAdGroupsView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected, 0);
                m_OperatorGroupAdGroupsView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected, 0);

                // DirtyCheck does nothing while IsPopulating is true, so it must come after the
                // flag is cleared. The freshly loaded state then compares as clean.
                DirtyCheck();
            }
        }

        /// <summary>
        /// Does nothing for a setup of another type and returns OK in every case. The three group
        /// collections are cleared and rebuilt from the model's selected objects, so groups removed
        /// in the UI disappear from the setup.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            IImportDriverSetupActiveDirectory driverSetupActive;
            if ((driverSetupActive = driverSetup as IImportDriverSetupActiveDirectory) != null)
            {
                // Persist the setup of the connection.
                driverSetupActive.Connection.ServerUri = m_Model.Connection.DomainRoot;
                driverSetupActive.Connection.Password = m_Model.Connection.Password;
                driverSetupActive.Connection.Username = m_Model.Connection.Username;

                // Persist the setup for the synchronization.
                driverSetupActive.SynchronizationMode = m_Model.Synchronization.Mode;
                driverSetupActive.SynchronizationFromDomainRootSpecificPath = m_Model.Synchronization.FromDomainRootSpecificPath;
                driverSetupActive.SynchronizationFromDomainRootSearchPath = m_Model.Synchronization.FromDomainRootSearchPath;
                driverSetupActive.SynchronizationByDataFieldTarget = m_Model.Synchronization.ByDataFieldTarget;
                driverSetupActive.SynchronizationByDataFieldSource = m_Model.Synchronization.ByDataFieldSource;
                driverSetupActive.SynchronizationMemberOfAdGroups.Clear();
                driverSetupActive.SynchronizationManuelFilteringSearchPath = m_Model.Synchronization.ManuelFilteringSearchPath;
                driverSetupActive.SynchronizationManuelFilteringPersonFilter = m_Model.Synchronization.ManuelFilteringPersonFilter;

                // Persist the setup for the person deletion.
                driverSetupActive.PersonDeletionMode = m_Model.Deletion.Mode;

                // Persist the fields of the DomPerson.
                driverSetupActive.ActiveDirectorySourceFields = m_Model.MasterData.AdSourceFields;

                // Persist the update of rights over security objects.
                driverSetupActive.ImportGroupAccessRights = m_Model.AccessRights.ImportGroupAccessRights;
                driverSetupActive.AccessRightsAdGroups.Clear();

                // Persist the update of operator groups.
                driverSetupActive.ImportOperatorGroups = m_Model.OperatorGroups.ImportOperatorGroups;
                driverSetupActive.OperatorGroupsAdGroups.Clear();

                foreach (var selectedSynchronizationMembersOfAdGroup in m_Model.Synchronization.MembersOfAdGroups.ObjectsSelected)
                {
                    // Each selected member group is stored with its ResourceId and current name.
                    // Its order in the list follows the model's ObjectsSelected.
                    driverSetupActive.SynchronizationMemberOfAdGroups.Add(new ImportActiveDirectoryGroup(0, selectedSynchronizationMembersOfAdGroup.Id, selectedSynchronizationMembersOfAdGroup.Name));
                }

                foreach (var selectedGroup in m_Model.AccessRights.AdGroups.ObjectsSelected)
                {
                    // Only hierarchic sort entries carry a SortId and sub-objects. Any other entry
                    // is skipped and not persisted.
                    var selectedGroupHierarchic = selectedGroup as ObjectInfoHierarchicSort<uint, string>;
                    if (selectedGroupHierarchic != null)
                    {
                        // Person groups are keyed by their own sort position. SortedList.Add
                        // throws on two equal sort ids, and SortId.Value throws when a sort id has
                        // no value.
                        SortedList<uint, ImportSubObjectPrioritized> selectedPersonGroups = new SortedList<uint, ImportSubObjectPrioritized>();
                        IObjectContainer<uint, long> oiSelectedPgs;
                        if (selectedGroupHierarchic.SubObjects.TryGet(out oiSelectedPgs, m_Model.AccessRights.PersonGroupsList))
                        {
                            foreach (var oiSelectedPg in oiSelectedPgs)
                            {
                                selectedPersonGroups.Add(oiSelectedPg.SortId.Value, new ImportSubObjectPrioritized(oiSelectedPg.Id));
                            }
                        }

                        // The AD group's SortId becomes its key in AccessRightsAdGroups.
                        // DirtyCheck later requires both the ResourceId and this key to match.
                        driverSetupActive.AccessRightsAdGroups.Add(selectedGroupHierarchic.SortId.Value, new ImportActiveDirectoryGroupAccessRights(0, selectedGroupHierarchic.Id, selectedGroupHierarchic.Name, selectedPersonGroups));
                    }
                }

                foreach (var selectedGroup in m_Model.OperatorGroups.AdGroups.ObjectsSelected)
                {
                    var selectedGroupHierarchic = selectedGroup as ObjectInfoHierarchicSort<uint, string>;
                    if (selectedGroupHierarchic != null)
                    {
                        List<ImportSubObject> selectedOperatorGroups = new List<ImportSubObject>();
                        IObjectContainer<string, long> oiOperatorGroups;
                        if (selectedGroupHierarchic.SubObjects.TryGet(out oiOperatorGroups, m_Model.OperatorGroups.OperatorGroupList))
                        {
                            selectedOperatorGroups = oiOperatorGroups.Select(p => new ImportSubObject(p.Id)).ToList();
                        }

                        driverSetupActive.OperatorGroupsAdGroups.Add(selectedGroupHierarchic.SortId.Value, new ImportActiveDirectoryGroupOperatorGroups(0, selectedGroupHierarchic.Id, selectedGroupHierarchic.Name, selectedOperatorGroups));
                    }
                }

            }

            return UniLockDBResult.OK;
        }

        #region UserInterface event handling

        // Connection
        private void UiOnUsernameChanged(object sender, EventArgs e)
        {
            // The model is updated only when not populating and when GetProperty returns true for
            // reading Text from the current box.
            string username;
            if (!IsPopulating && ObjectUtils.GetProperty(out username, UsernameTextBox, "Text"))
            {
                m_Controller.Connection.SetUsername(username);
            }
        }

        private void UiOnPasswordChanged(object sender, EventArgs e)
        {
            string password;
            if (!IsPopulating && ObjectUtils.GetProperty(out password, PasswordTextBox, "Password"))
            {
                m_Controller.Connection.SetPassword(password);
            }
        }

        private void UiOnDomainNameChanged(object sender, EventArgs e)
        {
            string domainName;
            if (!IsPopulating && ObjectUtils.GetProperty(out domainName, DomainNameTextBox, "Text"))
            {
                // The typed name is converted through the loaded setup's GetDomainName before
                // being stored as DomainRoot. Persist writes DomainRoot to Connection.ServerUri,
                // and DirtyCheck compares against that same field.
                m_Controller.Connection.SetDomainRoot(m_PopulatedDriverSetup.GetDomainName(domainName));
            }

        }

        /// <summary>
        /// The server call sends only the channel number, so validation can only use the saved
        /// configuration. With unsaved edits, the user is asked to save first and nothing starts.
        /// Exceptions are traced and swallowed, which leaves the status as it was.
        /// </summary>
        private void UiOnValidateConnection(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Resetting to None first hides any old result: ConvertValidateStatus maps None to
                // Unused, and the description is empty.
                SetValidateConnectionStatus(DataExchangeValidateStatus.None);

                // Sub-task 1 reports connection progress and its result. Sub-task 2 delivers
                // property names to HandelPropertyNamesCompleted, so a successful validation also
                // refills the property-name combo boxes.
                if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ActiveDirectoryValidateConnection(m_PopulatedDriverSetup.Info.Id.ChannelNumber), new AsyncSubTaskHandler(1, HandelValidateConnectionProgress, HandelValidateConnectionCompleted), new AsyncSubTaskHandler(2, null, HandelPropertyNamesCompleted)) == AsyncTaskStatus.Started)
                {
                    SetValidateConnectionStatus(DataExchangeValidateStatus.Validating);
                }
                else
                {
                    // If the task cannot be started, the indicator shows Failed at once, because
                    // no completion callback will arrive.
                    SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnValidateConnection failed");
                    SetValidateConnectionStatus(DataExchangeValidateStatus.Failed);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryView::UiOnValidateConnection  Exception  {0}", ex.ToString());
            }
        }

        // Synchronization
        private void UiOnSynchronizationModeChanged(object sender, System.EventArgs e)
        {
            // Mode changes are ignored while populating. Otherwise the mode mapped to the sending
            // button is passed to the controller.
            if (IsPopulating) { return; }

            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                if (rb_SynchronizationModes.ContainsKey(radioButton))
                {
                    var mode = rb_SynchronizationModes[radioButton];
                    m_Controller.Synchronization.SetMode(mode);
                }
            }
        }

        private void UiOnSynchronizationFromDomainRootSpecificPathChanged(object sender, EventArgs e)
        {
            bool fromDomainRootSpecificPathChanged;
            if (!IsPopulating && ObjectUtils.GetProperty(out fromDomainRootSpecificPathChanged, cb_SynchronizationFromDomainRootSpecificPath, "Checked"))
            {
                // The checkbox state goes to the controller. The model update that follows lets
                // PopulateSynchronizationSetup re-enable or disable the search path combo and its
                // OU button.
                m_Controller.Synchronization.SetFromDomainRootSpecificPath(fromDomainRootSpecificPathChanged);
            }
        }

        private void UiOnSynchronizationFromDomainRootSearchPathChanged(object sender, EventArgs e)
        {
            string fromDomainRootSearchPath;
            if (!IsPopulating && ObjectUtils.GetProperty(out fromDomainRootSearchPath, cb_SynchronizationFromDomainRootSearchPath, "Text"))
            {
                m_Controller.Synchronization.SetFromDomainRootSearchPath(fromDomainRootSearchPath);
            }
        }

        /// <summary>
        /// Both search path combos are cleared before the request. On success
        /// HandelOrganizationalUnitsCompleted fills them again. If the task does not start, they
        /// stay cleared and an error is shown.
        /// </summary>
        private void UiOnGetOrganizationalUnits(object sender, EventArgs e)
        {
            if (IsViewDirty() || IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ClearComboBox switches each combo to Simple style with no items, so the path text
            // can still be edited while the list is empty.
            ClearComboBoxes(SynchronizationFromDomainRootSearchPathComboBox, SynchronizationManuelFilteringSearchPathComboBox);

            if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ActiveDirectoryGetOrganizationalUnits(m_PopulatedDriverSetup.Info.Id.ChannelNumber), completed: HandelOrganizationalUnitsCompleted) != AsyncTaskStatus.Started)
            {
                SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnGetOrganizationalUnits failed");
                UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_ORGANIZATIONAL_UNITS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only ComboBoxItemMasterData entries, as built in PopulateMasterDataSetup, are turned
        /// into a target field. Any other selected item is ignored.
        /// </summary>
        private void UiOnSynchronizationByDataFieldTargetChanged(object sender, EventArgs e)
        {
            object selectedItem;
            if (!IsPopulating && ObjectUtils.GetProperty(out selectedItem, cb_SynchronizationByDataFieldTarget, "SelectedItem"))
            {
                ComboBoxItemMasterData itemMasterData = selectedItem as ComboBoxItemMasterData;
                if (itemMasterData != null)
                {
                    m_Controller.Synchronization.SetByDataFieldTarget(itemMasterData.Data);
                }
            }
        }

        /// <summary>
        /// The source name is stored. In BySingleDataField mode it is also written as the AD field
        /// of the master-data entry whose key equals the target. Example: with target 3 and an
        /// entry 3 whose ActiveDirectoryFieldId is X, field X gets the same source name, keeping
        /// the disabled target combo consistent.
        /// </summary>
        private void UiOnSynchronizationByDataFieldSourceChanged(object sender, EventArgs e)
        {
            string byDataFieldSource;
            if (!IsPopulating && ObjectUtils.GetProperty(out byDataFieldSource, cb_SynchronizationByDataFieldSource, "Text"))
            {
                m_Controller.Synchronization.SetByDataFieldSource(byDataFieldSource);

                if (m_Model.Synchronization.Mode == ActiveDirectorySynchronizationMode.BySingleDataField)
                {
                    var target = (int)m_Model.Synchronization.ByDataFieldTarget;
                    if (MasterDataFieldSetups.ContainsKey(target))
                    {
                        var adControlType = MasterDataFieldSetups[target].ActiveDirectoryFieldId;
                        m_Controller.MasterData.SetActiveDirectoryField(adControlType, byDataFieldSource);
                    }
                }
            }
        }

        private void UiOnSynchronizationManuelFilteringSearchPathChanged(object sender, EventArgs e)
        {
            string manuelFilteringSearchPath;
            if (!IsPopulating && ObjectUtils.GetProperty(out manuelFilteringSearchPath, SynchronizationManuelFilteringSearchPathComboBox, "Text"))
            {
                m_Controller.Synchronization.SetManuelFilteringSearchPath(manuelFilteringSearchPath);
            }
        }

        /// <summary>
        /// Each keystroke updates ManuelFilteringPersonFilter. No validation runs until the
        /// validate button is pressed.
        /// </summary>
        private void UiOnSynchronizationManuelFilteringPersonFilterChanged(object sender, EventArgs e)
        {
            string manuelFilteringPersonFilter;
            if (!IsPopulating && ObjectUtils.GetProperty(out manuelFilteringPersonFilter, SynchronizationManuelFilteringPersonFilterTextBox, "Text"))
            {
                m_Controller.Synchronization.SetManuelFilteringPersonFilter(manuelFilteringPersonFilter);
            }
        }

        /// <summary>
        /// After the unsaved-changes guard, the model's search path and filter are sent with the
        /// channel number. Sub-task 1 reuses the connection handlers, so the connection indicator
        /// also updates. Sub-task 2 delivers the filter result.
        /// </summary>
        private void UiOnValidateManuelFilter(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A count of -1 is passed whenever there is no result yet.
                // GetValidateFilterDescription uses the count only for Succeeded.
                SetValidateFilterStatus(DataExchangeValidateStatus.None, string.Empty, -1);

                if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ActiveDirectoryValidateFilter(m_PopulatedDriverSetup.Info.Id.ChannelNumber, m_Model.Synchronization.ManuelFilteringSearchPath, m_Model.Synchronization.ManuelFilteringPersonFilter), new AsyncSubTaskHandler(1, HandelValidateConnectionProgress, HandelValidateConnectionCompleted), new AsyncSubTaskHandler(2, null, HandelValidateFilterCompleted)) == AsyncTaskStatus.Started)
                {
                    SetValidateFilterStatus(DataExchangeValidateStatus.Validating, string.Empty, -1);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnValidateManuelFilter failed");
                    SetValidateFilterStatus(DataExchangeValidateStatus.Failed, UnilockResources.DATA_EXCHANGE_VALIDATE_FILTER_UNCOMPLETED, -1);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryView::UiOnValidateFilter  Exception  {0}", ex.ToString());
            }
        }

        // Deletion
        private void UiOnPersonDeletionModeChanged(object sender, System.EventArgs e)
        {
            // Ignored while populating. Otherwise the sending button's mapped deletion mode goes
            // to the controller.
            if (IsPopulating) { return; }

            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                if (rb_PersonDeletionModes.ContainsKey(radioButton))
                {
                    var mode = rb_PersonDeletionModes[radioButton];
                    m_Controller.Deletion.SetMode(mode);
                }
            }
        }

        // Common
        private void UiOnGetPropertyNames(object sender, EventArgs e)
        {
            // Refused with unsaved changes for the same reason as connection validation: the
            // request carries only the channel number.
            if (IsViewDirty() || IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearComboBoxes(SynchronizationByDataFieldSourceComboBox);
            ClearComboBoxes(cb_ActiveDirectoryFields.Keys);

            // The cache is emptied before the request, so GetPropertyNames returns the built-in
            // list until HandelPropertyNamesCompleted stores server names.
            m_PropertyNames = new List<string>();
            if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ActiveDirectoryGetPropertyNames(m_PopulatedDriverSetup.Info.Id.ChannelNumber), completed: HandelPropertyNamesCompleted) != AsyncTaskStatus.Started)
            {
                SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnGetPropertyNames failed");

                // If the task cannot be started, the just-cleared combos are refilled from the
                // built-in list before the error is shown, so they are not left empty.
                var propertyNames = GetPropertyNames();
                PopulateComboBoxes(propertyNames, SynchronizationByDataFieldSourceComboBox);
                PopulateComboBoxes(propertyNames, cb_ActiveDirectoryFields.Keys);

                UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_AUTO_COMPLETE_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // AccessRights
        private void UiOnImportGroupAccessRightsChanged(object sender, EventArgs e)
        {
            bool importGroupAccessRights;
            // The checkbox change goes to the controller only outside population. The resulting
            // model update runs PopulateAccessRightsSetup, which re-gates both access-rights
            // selectors.
            if (!IsPopulating && ObjectUtils.GetProperty(out importGroupAccessRights, cb_ImportGroupAccessRights, "Checked"))
            {
                m_Controller.AccessRights.SetImportGroupAccessRights(importGroupAccessRights);
            }
        }

        // OperatorGroup
        private void UiOnImportOperatorGroupsChanged(object sender, EventArgs e)
        {
            bool importOperatorGroups;
            // Handled like the rights checkbox. PopulateOperatorGroupsSetup then re-gates the
            // operator-group grid, combo and jump button.
            if (!IsPopulating && ObjectUtils.GetProperty(out importOperatorGroups, cb_ImportOperatorGroupsCheckBox, "Checked"))
            {
                m_Controller.OperatorGroups.SetImportOperatorGroup(importOperatorGroups);
            }
        }

        // Card structure
        private void UiOnActiveDirectoryFieldChanged(object sender, EventArgs e)
        {
            // Ignored while populating.
            if (IsPopulating) { return; }

            ComboBox comboBox = sender as ComboBox;
            // Only combo boxes registered in cb_ActiveDirectoryFields are handled. Their text is
            // stored as the source name of the mapped AD field.
            if (comboBox != null && cb_ActiveDirectoryFields != null && cb_ActiveDirectoryFields.ContainsKey(comboBox))
            {
                var synchronizationField = cb_ActiveDirectoryFields[comboBox];
                m_Controller.MasterData.SetActiveDirectoryField(synchronizationField, comboBox.Text);

                if (m_Model.Synchronization.Mode != ActiveDirectorySynchronizationMode.BySingleDataField)
                {
                    var keyValuePair = MasterDataFieldSetups.FirstOrDefault(m => m.Value.ActiveDirectoryFieldId == synchronizationField);
                    if (!keyValuePair.Equals(default(KeyValuePair<int, MasterDataFieldSetup>)) && keyValuePair.Key == (int)m_Model.Synchronization.ByDataFieldTarget)
                    {
                        m_Controller.Synchronization.SetByDataFieldSource(comboBox.Text);
                    }
                }
            }
        }

        // License
        private void UiOnJumpToLicense(object sender, EventArgs e)
        {
            NotifyJumpToLicense();
        }

        // OperatorGroups
        private void UiOnJumpToOperatorGroups(object sender, EventArgs e)
        {
            // Jumps to the operator group chosen in the combo. If GetProperty cannot read a
            // ComboBoxItemOid selection, the jump uses id 0.
            ComboBoxItemOid selectedItem;
            NotifyJumpToObject(sender, !ObjectUtils.GetProperty(out selectedItem, SelectedOperatorGroup, "SelectedItem") ? new UniLock.Common.UnilockControls.EventArguments.ObjectIdEventArgs(UniLockObjectType.OperatorGroup, 0) : new UniLock.Common.UnilockControls.EventArguments.ObjectIdEventArgs(UniLockObjectType.OperatorGroup, selectedItem.Data));
        }

        #endregion

        #region Events received at adgroups box

        /// <summary>
        /// Only reloads of the available list are handled. A single server call serves all three
        /// selectors, whose available lists are emptied at once and refilled by
        /// HandelAdGroupsAvailableUpdateCompleted.
        /// </summary>
        private void UiOnReloadAdGroups(object sender, ReloadEventArgs e)
        {
            if (IsViewDirty() || IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (e.ObjectListType == ObjectSelectionListType.ObjectsAvailable)
            {
                if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ActiveDirectoryGetGroups(m_PopulatedDriverSetup.Info.Id.ChannelNumber), completed: HandelAdGroupsAvailableUpdateCompleted) == AsyncTaskStatus.Started)
                {
                    m_SynchronizationMembersOfAdGroupsView.AvailableReloadLabel.Text = "Henter...";
                    m_AccessorAdGroupsView.AvailableReloadLabel.Text = "Henter...";
                    m_OperatorGroupAdGroupsView.AvailableReloadLabel.Text = "Henter...";
                    // An empty list clears the available groups of all three selectors while the
                    // fetch runs, so stale groups cannot be picked.
                    InitAdGroupsAvailable(new List<ExchangeExternalResourceId>());
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnReload failed");
                    UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_GROUPS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The person-group view returns its selection keyed by sort position, with values of OID
        /// and name. Only the OIDs are passed on, with their positions, for the current
        /// access-rights AD group, and DirtyCheck runs afterwards. Example: {0:(12,"A"), 1:(7,"B")}
        /// becomes {0:12, 1:7}.
        /// </summary>
        private void UiOnPersonGroupsUpdated(object sender, EventArgs e)
        {
            IObjectSelectorViewSort<long> pgView;
            if (ObjectUtils.GetProperty(out pgView, AccessRightsPersonGroupsSelector, "View"))
            {
                Dictionary<uint, Tuple<long, string>> selectedObjects;
                pgView.Persist(out selectedObjects);
                m_Controller.AccessRights.UpdateCurrentAdGroup(DataExchangeSetupType.Import, selectedObjects.ToDictionary(so => so.Key, so => so.Value.Item1));
                DirtyCheck();
            }
        }

        /// <summary>
        /// Static because it uses no instance state. Only name-too-long results produce a message,
        /// built from the object name and the maximum length; other validation results are ignored
        /// here.
        /// </summary>
        private static void UiOnAdGroupValidated(object sender, ValidationResultEventArgs e)
        {
            ExternalResourceNameTooLong resourceNameTooLong;
            if ((resourceNameTooLong = e.ValidationResult as ExternalResourceNameTooLong) != null)
            {
                UMessageBox.Show(string.Format(UnilockResources.DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG, UnilockResources.ACTIVE_DIRECTORY_GROUP, resourceNameTooLong.ObjectName, resourceNameTooLong.MaxNameLength), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        // OperatorGroups
        private void UiOnSelectedOperatorGroupChanged(object sender, EventArgs e)
        {
            // Ignored while populating. The selected item is cast to ComboBoxItemOid, the type
            // Init fills the combo with, and its id becomes the current AD group's operator group.
            if (IsPopulating)
            {
                return;
            }

            var comboBox = sender as ComboBox;
            if (comboBox != null && cb_SelectedOperatorGroup != null)
            {
                var comboBoxItem = (ComboBoxItemOid)comboBox.SelectedItem;
                m_Controller.OperatorGroups.UpdateCurrentAdGroup(DataExchangeSetupType.OperatorGroups, comboBoxItem.Data);
                DirtyCheck();
            }
        }
        #endregion

        #region Common
        /// <summary>
        /// Focusing a field combo clears the selection and puts the caret at Length - 1, or at 0
        /// for empty text. Example: for a 4-character text the caret goes to index 3.
        /// </summary>
        private void UiOnEntered(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionLength = 0;
                comboBox.SelectionStart = comboBox.Text.Length == 0 ? 0 : comboBox.Text.Length - 1;
                comboBox.SelectionLength = 0;
            }
        }

        #endregion

        #endregion

        #region Adgroups
        /// <summary>
        /// Only highlighting in the selected list matters. `selected` is true when at most one row
        /// is highlighted, because sub-objects can only be edited for one group. For example, with
        /// three rows highlighted, the person-group selector is deactivated and disabled.
        /// </summary>
        private void UiOnHighlightingUpdated(object sender, HighlightingUpdatedEventArgs e)
        {
            if (e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                bool selected = e.RowsCount <= 1;

                if (sender == m_AccessorAdGroupsView)
                {
                    bool enabled = selected && Enabled && m_Model.AccessRights.ImportGroupAccessRights && m_Model.AccessRights.AdGroups.ObjectsSelected.Any();
                    // The text comes from GetCurrentObjectSelectedName with the same `selected`
                    // flag, so the box reflects whether a single group is the editing target.
                    AccessRightsHighlightedGroupUlTextBox.SetProperty("Text", GetCurrentObjectSelectedName(selected, m_Model.AccessRights.AdGroups));

                    IObjectSelectorViewBase portraitSelectorView;
                    if (ObjectUtils.GetProperty(out portraitSelectorView, AccessRightsPersonGroupsSelector, "View"))
                    {
                        portraitSelectorView.Activated = selected;
                        portraitSelectorView.Enabled = enabled;
                    }
                }
                else if (sender == m_OperatorGroupAdGroupsView)
                {
                    bool operatorGroupsEnabled = selected && Enabled && m_Model.OperatorGroups.ImportOperatorGroups && m_Model.OperatorGroups.AdGroups.ObjectsSelected.Any();
                    OperatorGroupsHighlightedGroupUlTextBox.SetProperty("Text", GetCurrentObjectSelectedName(selected, m_Model.OperatorGroups.AdGroups));

                    // With operator groups, the combo box alone is gated, following the same rule
                    // as the person-group selector.
                    SelectedOperatorGroup.SetProperty("Enabled", operatorGroupsEnabled);
                }
            }
        }

        /// <summary>
        /// Changes are ignored while populating and outside the selected list. Otherwise the
        /// sub-object panel of the view that raised the event is refilled for its new current
        /// group.
        /// </summary>
        private void UiOnCurrentObjectChanged(object sender, CurrentObjectChangedEventArgs e)
        {
            if (!IsPopulating && e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                if (sender == m_AccessorAdGroupsView)
                {
                    PopulateAdGroupSubPersonGroups();
                }
                if (sender == m_OperatorGroupAdGroupsView)
                {
                    PopulateAdGroupSubOperatorGroups();
                }
            }
        }

        /// <summary>
        /// Only the access-rights view reacts, re-gating the person-group selector as soon as the
        /// first group is selected or the last one removed.
        /// </summary>
        private void UiOnSelectedObjectsChanged(object sender, EventArgs e)
        {
            if (sender == m_AccessorAdGroupsView)
            {
                bool accessRightsEnabled = Enabled && m_Model.AccessRights.ImportGroupAccessRights && m_Model.AccessRights.AdGroups.ObjectsSelected.Any();
                IObjectSelectorViewBase portraitSelectorView;
                if (ObjectUtils.GetProperty(out portraitSelectorView, AccessRightsPersonGroupsSelector, "View"))
                    portraitSelectorView.Enabled = accessRightsEnabled;
            }
        }
        #endregion

        #region Setups

        /// <summary>
        /// The previous IsPopulating value is saved and restored, not simply cleared. An update
        /// raised during Populate therefore leaves the flag set, and the DirtyCheck here stays a
        /// no-op until Populate finishes.
        /// </summary>
        private void UiOnModelUpdated(object sender, EventArgs e)
        {
            var oldIsPopulating = IsPopulating;
            try
            {
                IsPopulating = true;

                PopulateConnectionSetup();
                PopulateSynchronizationSetup();
                PopulateDeletionSetup();
                PopulateMasterDataSetup();
                PopulateAccessRightsSetup();
                PopulateOperatorGroupsSetup();
            }
            finally
            {
                IsPopulating = oldIsPopulating;
                DirtyCheck();
            }
        }

        /// <summary>
        /// Takes the current selected access-rights group and pushes its person-group ids into the
        /// person-group view. With no current group, or no container for PersonGroupsList, an empty
        /// set is pushed and the view shows nothing selected.
        /// </summary>
        private void PopulateAdGroupSubPersonGroups()
        {
            ObjectInfoHierarchicSort<uint, string> selectedGroup = m_Model.AccessRights.AdGroups.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
            IObjectSelectorViewSort<long> pgView;
            if (ObjectUtils.GetProperty(out pgView, AccessRightsPersonGroupsSelector, "View"))
            {
                HashSet<long> availablePersonGroups;
                IObjectContainer<uint, long> oiSubPgs;
                availablePersonGroups = selectedGroup == null || !selectedGroup.SubObjects.TryGet(out oiSubPgs, m_Model.AccessRights.PersonGroupsList) ? new HashSet<long>() : new HashSet<long>(oiSubPgs.Select(p => p.Id));
                pgView.Populate(availablePersonGroups);
            }
        }

        /// <summary>
        /// Only the first operator-group sub-object is shown. With no current group or no
        /// sub-object, id 0 selects the "none" item that Init added. Setting SelectedIndex does not
        /// raise SelectionChangeCommitted.
        /// </summary>
        private void PopulateAdGroupSubOperatorGroups()
        {
            if (SelectedOperatorGroup != null)
            {
                var selectedGroup = m_Model.OperatorGroups.AdGroups.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                long operatorGroupId = 0;
                IObjectContainer<string, long> oiGroupOperatorGroups;
                if (selectedGroup != null && selectedGroup.SubObjects.TryGet(out oiGroupOperatorGroups, m_Model.OperatorGroups.OperatorGroupList))
                {
                    var oiGroupOperatorGroup = oiGroupOperatorGroups.FirstOrDefault();
                    if (oiGroupOperatorGroup != null)
                    {
                        operatorGroupId = oiGroupOperatorGroup.Id;
                    }
                }

                SelectedOperatorGroup.SelectedIndex = SelectedOperatorGroup.FindItemIndex<ComboBoxItemOid>(i => i.Data == operatorGroupId);
            }
        }

        /// <summary>
        /// Checks if the ExchangeDriverSetup has been changed.
        /// To avoid check while populating, populate at the end of this method (finaly clause).
        /// </summary>
        private void DirtyCheck()
        {
            // Without a loaded setup there is no baseline to compare against.
            if (m_PopulatedDriverSetup == null)
            {
                return;
            }

            if (!IsPopulating)
            {
                // IsDirty is reset and then ORed with every difference, so one changed field is
                // enough. Example: only the username differs, so IsDirty ends true even though
                // every later comparison is false.
                IsDirty = false;

                IsDirty |= m_Model.Connection.Username != m_PopulatedDriverSetup.Connection.Username;
                IsDirty |= m_Model.Connection.Password != m_PopulatedDriverSetup.Connection.Password;
                IsDirty |= m_Model.Connection.DomainRoot != m_PopulatedDriverSetup.Connection.ServerUri;

                IsDirty |= m_Model.Synchronization.Mode != m_PopulatedDriverSetup.SynchronizationMode;
                IsDirty |= m_Model.Synchronization.FromDomainRootSpecificPath != m_PopulatedDriverSetup.SynchronizationFromDomainRootSpecificPath;
                IsDirty |= m_Model.Synchronization.FromDomainRootSearchPath != m_PopulatedDriverSetup.SynchronizationFromDomainRootSearchPath;
                IsDirty |= m_Model.Synchronization.ByDataFieldTarget != m_PopulatedDriverSetup.SynchronizationByDataFieldTarget;
                IsDirty |= m_Model.Synchronization.ByDataFieldSource != m_PopulatedDriverSetup.SynchronizationByDataFieldSource;
                IsDirty |= m_Model.Synchronization.ManuelFilteringSearchPath != m_PopulatedDriverSetup.SynchronizationManuelFilteringSearchPath;
                IsDirty |= m_Model.Synchronization.ManuelFilteringPersonFilter != m_PopulatedDriverSetup.SynchronizationManuelFilteringPersonFilter;

                IsDirty |= m_Model.Deletion.Mode != m_PopulatedDriverSetup.PersonDeletionMode;

                // Every value of ActiveDirectorySourceFieldId is compared, so both source-field
                // collections are indexed for each enum member.
                foreach (var sourceFieldId in (ActiveDirectorySourceFieldId[])Enum.GetValues(typeof(ActiveDirectorySourceFieldId)))
                {
                    IsDirty |= m_Model.MasterData.AdSourceFields[sourceFieldId] != m_PopulatedDriverSetup.ActiveDirectorySourceFields[sourceFieldId];
                }

                // Member groups are compared by count and then by ResourceId, without regard to
                // order. Saved {A,B} against model {B,A} stays clean, while model {A,C} is dirty.
                IsDirty |= m_Model.Synchronization.MembersOfAdGroups.ObjectsSelected.Count != m_PopulatedDriverSetup.SynchronizationMemberOfAdGroups.Count;
                foreach (var selectedSynchronizationMembersOfAdGroup in m_Model.Synchronization.MembersOfAdGroups.ObjectsSelected)
                {
                    if (!m_PopulatedDriverSetup.SynchronizationMemberOfAdGroups.Any(r => r.ResourceId == selectedSynchronizationMembersOfAdGroup.Id))
                    {
                        IsDirty = true;
                    }
                }

                IsDirty |= m_Model.AccessRights.ImportGroupAccessRights != m_PopulatedDriverSetup.ImportGroupAccessRights;
                IsDirty |= m_Model.AccessRights.AdGroups.ObjectsSelected.Count != m_PopulatedDriverSetup.AccessRightsAdGroups.Count;
                foreach (var selectedGroup in m_Model.AccessRights.AdGroups.ObjectsSelected.Cast<ObjectInfoHierarchicSort<uint, string>>())
                {
                    if (selectedGroup != null)
                    {
                        ImportActiveDirectoryGroupAccessRights savedGroup;
                        // A selected group counts as unchanged only if a saved entry has both its
                        // ResourceId and its sort key. Example: group X saved under key 1 but now
                        // at position 2 marks the setup dirty.
                        if (!m_PopulatedDriverSetup.AccessRightsAdGroups.Any(g => g.Value.ResourceId == selectedGroup.Id && g.Key == selectedGroup.SortId.Value))
                        {
                            IsDirty = true;
                        }
                        else if ((savedGroup = m_PopulatedDriverSetup.AccessRightsAdGroups.Values.SingleOrDefault(g => g.ResourceId == selectedGroup.Id)) != null)
                        {
                            // For a matching group, the number of person groups must be equal, and
                            // each person group in the model must appear in the saved entry with
                            // the same OID and sort position.
                            IsDirty |= selectedGroup.SubObjects.Count(m_Model.AccessRights.PersonGroupsList) != savedGroup.PersonGroups.Count;
                            IObjectContainer<uint, long> oiSelectedGroupSubPgs;
                            if (selectedGroup.SubObjects.TryGet(out oiSelectedGroupSubPgs, m_Model.AccessRights.PersonGroupsList))
                            {
                                foreach (var oiPersonGroup in oiSelectedGroupSubPgs)
                                {
                                    IsDirty |= !savedGroup.PersonGroups.Any(pg => pg.Value.OID == oiPersonGroup.Id && pg.Key == oiPersonGroup.SortId.Value);
                                }
                            }
                        }
                    }
                }

                IsDirty |= m_Model.OperatorGroups.ImportOperatorGroups != m_PopulatedDriverSetup.ImportOperatorGroups;
                IsDirty |= m_Model.OperatorGroups.AdGroups.ObjectsSelected.Count != m_PopulatedDriverSetup.OperatorGroupsAdGroups.Count;
                foreach (var selectedGroup in m_Model.OperatorGroups.AdGroups.ObjectsSelected.Cast<ObjectInfoHierarchicSort<uint, string>>())
                {
                    if (selectedGroup != null)
                    {
                        ImportActiveDirectoryGroupOperatorGroups savedGroup;
                        if (!m_PopulatedDriverSetup.OperatorGroupsAdGroups.Any(g => g.Value.ResourceId == selectedGroup.Id && g.Key == selectedGroup.SortId.Value))
                        {
                            IsDirty = true;
                        }
                        else if ((savedGroup = m_PopulatedDriverSetup.OperatorGroupsAdGroups.Values.SingleOrDefault(g => g.ResourceId == selectedGroup.Id)) != null)
                        {
                            // For operator groups the saved name is compared as well, and each
                            // model operator-group id must appear in the saved list. Their order
                            // is not compared.
                            IsDirty |= selectedGroup.Name != savedGroup.Name;
                            IObjectContainer<string, long> oiSelectedGroupSubOgs;
                            if (selectedGroup.SubObjects.TryGet(out oiSelectedGroupSubOgs, m_Model.OperatorGroups.OperatorGroupList))
                            {
                                foreach (var oiOperatorGroup in oiSelectedGroupSubOgs)
                                {
                                    IsDirty |= !savedGroup.OperatorGroups.Any(pg => pg.OID == oiOperatorGroup.Id);
                                }
                            }
                        }
                    }
                }

                // Listeners are notified after every completed check, whether or not IsDirty
                // changed.
                NotifyDirtyUpdate();
            }
        }

        /// <summary>
        /// Builds two identical grid setups with an image column and a Name column. An empty title
        /// falls back to the object type's singular indefinite name. Each grid gets its own row
        /// template, and row search is a full match on Name. A null image chooses the constructor
        /// without an image.
        /// </summary>
        private ObjectSelectorSetup GetGridSetup(UniLockObjectType objectType, bool handleDoubleClick, Image image, string textColumnTitle = "")
        {
            ULXceedGridSetupFactory gridSetupFactory = new ULXceedGridSetupFactory();

            List<ULXceedColumn> knownColumns = new List<ULXceedColumn>
            {
                gridSetupFactory.ColumnFactory.GetIconColumn("Image"),
                gridSetupFactory.ColumnFactory.GetTextColumn("Name", string.IsNullOrEmpty(textColumnTitle) ? UniLockFormatUtils.ObjectNameFromType(objectType, GrammarNouns.Singular, GrammarArticle.Indefinite) : textColumnTitle)
            };

            ULXceedGridSetup gridSetupAvailable = new ULXceedGridSetup(knownColumns, gridSetupFactory.GetDataRowTemplate(knownColumns, handleDoubleClick, true), false, objectType) { RowSearchType = RowSearchType.FullMatch, RowSearchFieldName = "Name" };
            ULXceedGridSetup gridSetupSelected = new ULXceedGridSetup(knownColumns, gridSetupFactory.GetDataRowTemplate(knownColumns, handleDoubleClick, true), false, objectType) { RowSearchType = RowSearchType.FullMatch, RowSearchFieldName = "Name" };
            return image == null ? new ObjectSelectorSetup(objectType, gridSetupAvailable, gridSetupSelected) : new ObjectSelectorSetup(objectType, gridSetupAvailable, gridSetupSelected, image);
        }

        /// <summary>
        /// Writes the model's connection values into the three boxes. Callers set IsPopulating
        /// first, so the change handlers ignore these writes.
        /// </summary>
        private void PopulateConnectionSetup()
        {
            UsernameTextBox.SetProperty("Text", m_Model.Connection.Username);
            PasswordTextBox.SetProperty("Password", m_Model.Connection.Password);
            DomainNameTextBox.SetProperty("Text", m_Model.Connection.DomainRoot);
        }

        /// <summary>
        /// Checks the radio button of the current mode and unchecks the others, then shows only
        /// that mode's panel. It also copies every synchronization text field from the model and
        /// re-gates the specific-path controls.
        /// </summary>
        private void PopulateSynchronizationSetup()
        {
            if (SynchronizationModeRadioButtons.SafeAny())
            {
                foreach (var valuePair in SynchronizationModeRadioButtons)
                {
                    valuePair.Key.SetProperty("Checked", m_Model.Synchronization.Mode == valuePair.Value);
                }
            }

            if (SynchronizationModeControls.SafeAny())
            {
                foreach (var valuePair in SynchronizationModeControls)
                {
                    valuePair.Value.SetProperty("Visible", valuePair.Key == m_Model.Synchronization.Mode);
                }
            }

            SynchronizationFromDomainRootSpecificPathCheckBox.SetProperty("Checked", m_Model.Synchronization.FromDomainRootSpecificPath);
            SynchronizationFromDomainRootSearchPathComboBox.SetProperty("Text", m_Model.Synchronization.FromDomainRootSearchPath);
            SynchronizationFromDomainRootSearchPathComboBox.SetProperty("Enabled", Enabled && m_Model.Synchronization.FromDomainRootSpecificPath);
            SynchronizationFromDomainRootGetOrganizationalUnitsButton.SetProperty("Enabled", Enabled && m_Model.Synchronization.FromDomainRootSpecificPath);
            SynchronizationByDataFieldSourceComboBox.SetProperty("Text", m_Model.Synchronization.ByDataFieldSource);
            SynchronizationManuelFilteringSearchPathComboBox.SetProperty("Text", m_Model.Synchronization.ManuelFilteringSearchPath);
            SynchronizationManuelFilteringPersonFilterTextBox.SetProperty("Text", m_Model.Synchronization.ManuelFilteringPersonFilter);
        }

        /// <summary>
        /// Checks the radio button whose mapped mode equals the model's deletion mode and unchecks
        /// the others.
        /// </summary>
        private void PopulateDeletionSetup()
        {
            if (PersonDeletionModeRadioButtons.SafeAny())
            {
                foreach (var valuePair in PersonDeletionModeRadioButtons)
                {
                    valuePair.Key.SetProperty("Checked", m_Model.Deletion.Mode == valuePair.Value);
                }
            }
        }

        /// <summary>
        /// A service call loads field names in en_US on every model update. A field gets a label,
        /// and a target-combo entry, only if a name exists and MasterDataFieldNumberUtils accepts
        /// the key. Its marker shows whether it is the BySingleDataField target. A target field
        /// shows ByDataFieldSource and is disabled.
        /// </summary>
        private void PopulateMasterDataSetup()
        {
            var mapping = new List<ComboBoxItemMasterData>();

            DomPersonMasterFieldNamingCollection localeData;
            ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out localeData, FieldNameCulture.en_US);
            foreach (var valuePair in MasterDataFieldSetups)
            {
                var synchronizeByCurrentField = m_Model.Synchronization.Mode == ActiveDirectorySynchronizationMode.BySingleDataField && valuePair.Key == (int)m_Model.Synchronization.ByDataFieldTarget;

                string fieldName;
                if (localeData != null && localeData.LookupField(valuePair.Key, out fieldName))
                {
                    valuePair.Value.MasterDataField.SetProperty("Text", fieldName);

                    MasterDataFieldNumber fieldIndex;
                    if (MasterDataFieldNumberUtils.TryGet(out fieldIndex, valuePair.Key))
                    {
                        mapping.Add(new ComboBoxItemMasterData(fieldIndex, fieldName));
                    }
                }

                valuePair.Value.Marker.SetProperty("Visible", synchronizeByCurrentField);

                // Fields without an entry in AdSourceFields keep their previous combo text and
                // enabled state.
                if (m_Model.MasterData.AdSourceFields.ContainsKey(valuePair.Value.ActiveDirectoryFieldId))
                {
                    string adFieldId = synchronizeByCurrentField ? m_Model.Synchronization.ByDataFieldSource : m_Model.MasterData.AdSourceFields[valuePair.Value.ActiveDirectoryFieldId];
                    valuePair.Value.ActiveDirectoryField.SetProperty("Text", adFieldId);
                    valuePair.Value.ActiveDirectoryField.SetProperty("Enabled", Enabled && !synchronizeByCurrentField);
                }
            }

            var selectedMasterDataField = mapping.FirstOrDefault(m => m.Data == m_Model.Synchronization.ByDataFieldTarget);

            // The target combo is a DropDownList showing up to 13 items. The entry matching
            // ByDataFieldTarget is preselected when mapping contains it.
            this.PopulateComboBox(SynchronizationByDataFieldTargetComboBox, mapping, selectedMasterDataField, ComboBoxStyle.DropDownList, 13);
        }

        /// <summary>
        /// Shares its gating rule with the Enabled setter: the grid needs the rights flag, and the
        /// person-group selector also needs a selected AD group.
        /// </summary>
        private void PopulateAccessRightsSetup()
        {
            ImportGroupAccessRightsCheckBox.SetProperty("Checked", m_Model.AccessRights.ImportGroupAccessRights);

            bool accessRightsEnabled = Enabled && m_Model.AccessRights.ImportGroupAccessRights;
            m_AccessorAdGroupsView.Enabled = accessRightsEnabled;
            IObjectSelectorViewBase portraitSelectorView;
            if (ObjectUtils.GetProperty(out portraitSelectorView, AccessRightsPersonGroupsSelector, "View"))
                portraitSelectorView.Enabled = accessRightsEnabled && m_Model.AccessRights.AdGroups.ObjectsSelected.Any();
        }

        /// <summary>
        /// Re-gates the operator-group grid, combo box and jump button with the rule the Enabled
        /// setter uses.
        /// </summary>
        private void PopulateOperatorGroupsSetup()
        {
            ImportOperatorGroupsCheckBox.SetProperty("Checked", m_Model.OperatorGroups.ImportOperatorGroups);

            bool operatorGroupsEnabled = Enabled && m_Model.OperatorGroups.ImportOperatorGroups;
            m_OperatorGroupAdGroupsView.Enabled = Enabled && m_Model.OperatorGroups.ImportOperatorGroups;
            SelectedOperatorGroup.SetProperty("Enabled", operatorGroupsEnabled && m_Model.OperatorGroups.AdGroups.ObjectsSelected.Any());
            JumpToOperatorGroupsButton.SetProperty("Enabled", operatorGroupsEnabled);
        }

        /// <summary>
        /// Drawing is suspended per parent while combos are cleared, and resumed when the parent
        /// changes and again at the end. Example: combos A and B in panel P1 and C in P2 give:
        /// suspend P1, clear A and B, resume P1, suspend P2, clear C, resume P2.
        /// </summary>
        private void ClearComboBoxes(IEnumerable<ComboBox> comboBoxes)
        {
            if (comboBoxes != null)
            {
                Control lastParent = null;
                foreach (var comboBox in comboBoxes)
                {
                    var thisParent = ObjectUtils.GetProperty<ComboBox, Control>(comboBox, "Parent");
                    if (thisParent != lastParent)
                    {
                        Win32Window.ResumeDrawing(lastParent);
                        Win32Window.SuspendDrawing(thisParent);
                    }

                    lastParent = thisParent;
                    ClearComboBox(comboBox);
                }

                Win32Window.ResumeDrawing(lastParent);
            }
        }
        /// <summary>
        /// Convenience overload that wraps the given combo boxes in a list for the enumerable
        /// version.
        /// </summary>
        private void ClearComboBoxes(params ComboBox[] comboBoxes)
        {
            ClearComboBoxes(comboBoxes.ToList());
        }

        /// <summary>
        /// Besides removing items, the combo switches to Simple style with autocomplete off, so it
        /// behaves as a plain text field until PopulateComboBox restores a dropdown style.
        /// </summary>
        private void ClearComboBox(ComboBox comboBox)
        {
            if (comboBox != null)
            {
                comboBox.DropDownStyle = ComboBoxStyle.Simple;
                comboBox.AutoCompleteMode = AutoCompleteMode.None;
                comboBox.AutoCompleteSource = AutoCompleteSource.None;
                comboBox.Items.Clear();
                comboBox.AutoCompleteCustomSource.Clear();
            }
        }

        /// <summary>
        /// Groups consecutive combos by parent like ClearComboBoxes, but suspends and resumes only
        /// visible parents.
        /// </summary>
        private void PopulateComboBoxes(List<string> items, IEnumerable<ComboBox> comboBoxes)
        {
            if (comboBoxes != null)
            {
                Control lastParent = null;
                foreach (var comboBox in comboBoxes)
                {
                    var thisParent = ObjectUtils.GetProperty<ComboBox, Control>(comboBox, "Parent");
                    if (thisParent != lastParent)
                    {
                        if (lastParent != null && lastParent.Visible)
                        {
                            Win32Window.ResumeDrawing(lastParent);
                        }

                        if (thisParent != null && thisParent.Visible)
                        {
                            Win32Window.SuspendDrawing(thisParent);
                        }
                    }

                    lastParent = thisParent;
                    this.PopulateComboBox(comboBox, items);
                }

                if (lastParent != null && lastParent.Visible)
                {
                    Win32Window.ResumeDrawing(lastParent);
                }
            }
        }
        /// <summary>
        /// Convenience overload that wraps the given combo boxes in a list for the enumerable
        /// version.
        /// </summary>
        private void PopulateComboBoxes(List<string> items, params ComboBox[] comboBoxes)
        {
            PopulateComboBoxes(items, comboBoxes.ToList());
        }

        /// <summary>
        /// The items are always replaced. Style, the dropdown item limit and autocomplete are
        /// applied only when the list is non-empty, so an empty list leaves a cleared combo in
        /// Simple style. The given item is selected only if present and not already selected, which
        /// avoids raising SelectedIndexChanged again.
        /// </summary>
        private void PopulateComboBox<TItem>(ComboBox comboBox, List<TItem> items, TItem item = default(TItem), ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDown, int maxDropDownItems = 8)
        {
            if (comboBox != null)
            {
                comboBox.Items.Clear();

                if (items.Any())
                {
                    comboBox.Items.AddRange(items.Cast<object>().ToArray());
                    comboBox.DropDownStyle = dropDownStyle;
                    comboBox.MaxDropDownItems = maxDropDownItems;
                    comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                    comboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
                }

                if (item != null && comboBox.Items.Contains(item) && comboBox.SelectedIndex != comboBox.Items.IndexOf(item))
                {
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(item);
                }
            }
        }

        /// <summary>
        /// Returns the cached server list itself whenever it has any entries. Otherwise it builds a
        /// fresh copy of the built-in attribute name list on each call and removes the excluded
        /// names from it.
        /// </summary>
        private List<string> GetPropertyNames()
        {
            if (m_PropertyNames.Any())
            {
                return m_PropertyNames;
            }

            // Fixed fallback list of directory attribute names. It is used until a server request
            // stores names in m_PropertyNames, and again whenever a request returns none.
            var propertyNames =  new List<string>
            {
                "cn",
                "instanceType",
                "nTSecurityDescriptor",
                "objectCategory",
                "objectClass",
                "objectSid",
                "sAMAccountName",
                "accountExpires",
                "accountNameHistory",
                "aCSPolicyName",
                "adminCount",
                "adminDescription",
                "adminDisplayName",
                "allowedAttributes",
                "allowedAttributesEffective",
                "allowedChildClasses",
                "allowedChildClassesEffective",
                "altRecipient",
                "altRecipientBL",
                "altSecurityIdentities",
                "assistant",
                "attributeCertificate",
                "attributeCertificateAttribute",
                "audio",
                "authOrig",
                "authOrigBL",
                "autoReply",
                "autoReplyMessage",
                "badPasswordTime",
                "badPwdCount",
                "bridgeheadServerListBL",
                "businessCategory",
                "businessRoles",
                "c",
                "canonicalName",
                "carLicense",
                "co",
                "codePage",
                "comment",
                "company",
                "controlAccessRights",
                "countryCode",
                "createTimeStamp",
                "dBCSPwd",
                "defaultClassStore",
                "deletedItemFlags",
                "delivContLength",
                "deliverAndRedirect",
                "deliveryMechanism",
                "delivExtContTypes",
                "department",
                "departmentNumber",
                "description",
                "desktopProfile",
                "destinationIndicator",
                "directReports",
                "displayName",
                "displayNamePrintable",
                "distinguishedName",
                "division",
                "dLMemDefault",
                "dLMemRejectPerms",
                "dLMemRejectPermsBL",
                "dLMemSubmitPerms",
                "dLMemSubmitPermsBL",
                "dnQualifier",
                "dSASignature",
                "dSCorePropagationData",
                "dynamicLDAPServer",
                "employeeID",
                "employeeNumber",
                "employeeType",
                "enabledProtocols",
                "expirationTime",
                "extensionAttribute1",
                "extensionAttribute10",
                "extensionAttribute11",
                "extensionAttribute12",
                "extensionAttribute13",
                "extensionAttribute14",
                "extensionAttribute15",
                "extensionAttribute2",
                "extensionAttribute3",
                "extensionAttribute4",
                "extensionAttribute5",
                "extensionAttribute6",
                "extensionAttribute7",
                "extensionAttribute8",
                "extensionAttribute9",
                "extensionData",
                "extensionName",
                "facsimileTelephoneNumber",
                "flags",
                "folderPathname",
                "formData",
                "forwardingAddress",
                "fromEntry",
                "frsComputerReferenceBL",
                "fRSMemberReferenceBL",
                "fSMORoleOwner",
                "garbageCollPeriod",
                "gecos",
                "generationQualifier",
                "gidNumber",
                "givenName",
                "groupMembershipSAM",
                "groupPriority",
                "groupsToIgnore",
                "heuristics",
                "homeDirectory",
                "homeDrive",
                "homeMDB",
                "homeMTA",
                "homePhone",
                "homePostalAddress",
                "houseIdentifier",
                "importedFrom",
                "info",
                "initials",
                "internationalISDNNumber",
                "internetEncoding",
                "ipPhone",
                "isCriticalSystemObject",
                "isDeleted",
                "isPrivilegeHolder",
                "isRecycled",
                "jpegPhoto",
                "kMServer",
                "l",
                "labeledURI",
                "language",
                "languageCode",
                "lastKnownParent",
                "lastLogoff",
                "lastLogon",
                "lastLogonTimestamp",
                "legacyExchangeDN",
                "lmPwdHistory",
                "localeID",
                "lockoutTime",
                "loginShell",
                "logonCount",
                "logonHours",
                "logonWorkstation",
                "mail",
                "mailNickname",
                "managedObjects",
                "manager",
                "mAPIRecipient",
                "masteredBy",
                "maxStorage",
                "mDBOverHardQuotaLimit",
                "mDBOverQuotaLimit",
                "mDBStorageQuota",
                "mDBUseDefaults",
                "memberOf",
                "mhsORAddress",
                "middleName",
                "mobile",
                "modifyTimeStamp",
                "mS-DS-ConsistencyChildCount",
                "mS-DS-ConsistencyGuid",
                "mS-DS-CreatorSID",
                "msCOM-PartitionSetLink",
                "msCOM-UserLink",
                "msCOM-UserPartitionSetLink",
                "msDFSR-ComputerReferenceBL",
                "msDFSR-MemberReferenceBL",
                "msDRM-IdentityCertificate",
                "msDS-AllowedToActOnBehalfOfOtherIdentity",
                "msDS-AllowedToDelegateTo",
                "msDS-Approx-Immed-Subordinates",
                "msDS-AssignedAuthNPolicy",
                "msDS-AssignedAuthNPolicySilo",
                "msDS-AuthenticatedAtDC",
                "msDS-AuthenticatedToAccountlist",
                "msDS-AuthNPolicySiloMembersBL",
                "msDS-Cached-Membership",
                "msDS-Cached-Membership-Time-Stamp",
                "msDS-ClaimSharesPossibleValuesWithBL",
                "msDS-cloudExtensionAttribute1",
                "msDS-cloudExtensionAttribute10",
                "msDS-cloudExtensionAttribute11",
                "msDS-cloudExtensionAttribute12",
                "msDS-cloudExtensionAttribute13",
                "msDS-cloudExtensionAttribute14",
                "msDS-cloudExtensionAttribute15",
                "msDS-cloudExtensionAttribute16",
                "msDS-cloudExtensionAttribute17",
                "msDS-cloudExtensionAttribute18",
                "msDS-cloudExtensionAttribute19",
                "msDS-cloudExtensionAttribute2",
                "msDS-cloudExtensionAttribute20",
                "msDS-cloudExtensionAttribute3",
                "msDS-cloudExtensionAttribute4",
                "msDS-cloudExtensionAttribute5",
                "msDS-cloudExtensionAttribute6",
                "msDS-cloudExtensionAttribute7",
                "msDS-cloudExtensionAttribute8",
                "msDS-cloudExtensionAttribute9",
                "msDS-EnabledFeatureBL",
                "msDS-FailedInteractiveLogonCount",
                "msDS-FailedInteractiveLogonCountAtLastSuccessfulLogon",
                "msDS-GeoCoordinatesAltitude",
                "msDS-GeoCoordinatesLatitude",
                "msDS-GeoCoordinatesLongitude",
                "msDS-HABSeniorityIndex",
                "msDS-HostServiceAccountBL",
                "msDS-IsDomainFor",
                "msDS-IsFullReplicaFor",
                "msDS-IsPartialReplicaFor",
                "msDS-IsPrimaryComputerFor",
                "msDS-KeyVersionNumber",
                "msDS-KrbTgtLinkBl",
                "msDS-LastFailedInteractiveLogonTime",
                "msDS-LastKnownRDN",
                "msDS-LastSuccessfulInteractiveLogonTime",
                "msDS-LocalEffectiveDeletionTime",
                "msDS-LocalEffectiveRecycleTime",
                "msDs-masteredBy",
                "msds-memberOfTransitive",
                "msDS-MembersForAzRoleBL",
                "msDS-MembersOfResourcePropertyListBL",
                "msds-memberTransitive",
                "msDS-NC-RO-Replica-Locations-BL",
                "msDS-NCReplCursors",
                "msDS-NCReplInboundNeighbors",
                "msDS-NCReplOutboundNeighbors",
                "msDS-NcType",
                "msDS-NonMembersBL",
                "msDS-ObjectReferenceBL",
                "msDS-OIDToGroupLinkBl",
                "msDS-OperationsForAzRoleBL",
                "msDS-OperationsForAzTaskBL",
                "msDS-parentdistname",
                "msDS-PhoneticCompanyName",
                "msDS-PhoneticDepartment",
                "msDS-PhoneticDisplayName",
                "msDS-PhoneticFirstName",
                "msDS-PhoneticLastName",
                "msDS-PrimaryComputer",
                "msDS-PrincipalName",
                "msDS-PSOApplied",
                "msDS-ReplAttributeMetaData",
                "msDS-ReplValueMetaData",
                "msDS-ReplValueMetaDataExt",
                "msDS-ResultantPSO",
                "msDS-RevealedDSAs",
                "msDS-RevealedListBL",
                "msDS-SecondaryKrbTgtNumber",
                "msDS-Site-Affinity",
                "msDS-SourceObjectDN",
                "msDS-SupportedEncryptionTypes",
                "msDS-SyncServerUrl",
                "msDS-TasksForAzRoleBL",
                "msDS-TasksForAzTaskBL",
                "msDS-TDOEgressBL",
                "msDS-TDOIngressBL",
                "msDS-User-Account-Control-Computed",
                "msDS-UserPasswordExpiryTimeComputed",
                "msDS-ValueTypeReferenceBL",
                "msExchADCGlobalNames",
                "msExchAddressBookFlags",
                "msExchAddressBookPolicyLink",
                "msExchAggregationSubscriptionCredential",
                "msExchALObjectVersion",
                "msExchAlternateMailboxes",
                "msExchApprovalApplicationLink",
                "msExchArbitrationMailbox",
                "msExchArchiveAddress",
                "msExchArchiveDatabaseBL",
                "msExchArchiveDatabaseLink",
                "msExchArchiveGUID",
                "msExchArchiveName",
                "msExchArchiveQuota",
                "msExchArchiveStatus",
                "msExchArchiveWarnQuota",
                "msExchAssistantName",
                "msExchAuditAdmin",
                "msExchAuditDelegate",
                "msExchAuditDelegateAdmin",
                "msExchAuditOwner",
                "msExchAvailabilityOrgWideAccountBL",
                "msExchAvailabilityPerUserAccountBL",
                "msExchBlockedSendersHash",
                "msExchBypassAudit",
                "msExchBypassModerationBL",
                "msExchBypassModerationFromDLMembersBL",
                "msExchBypassModerationFromDLMembersLink",
                "msExchBypassModerationLink",
                "msExchCalculatedTargetAddress",
                "msExchCalendarLoggingQuota",
                "msExchCalendarRepairDisabled",
                "msExchCapabilityIdentifiers",
                "msExchCoManagedObjectsBL",
                "msExchConferenceMailboxBL",
                "msExchConfigurationUnitBL",
                "msExchContentConversionSettings",
                "msExchControllingZone",
                "msExchCU",
                "msExchCustomProxyAddresses",
                "msExchDelegateListBL",
                "msExchDelegateListLink",
                "msExchDeviceAccessControlRuleBL",
                "msExchDirsyncID",
                "msExchDirsyncSourceObjectClass",
                "msExchDisabledArchiveDatabaseLink",
                "msExchDisabledArchiveGUID",
                "msExchDumpsterQuota",
                "msExchDumpsterWarningQuota",
                "msExchEdgeSyncCookies",
                "msExchEdgeSyncRetryCount",
                "msExchEdgeSyncSourceGuid",
                "msExchELCExpirySuspensionEnd",
                "msExchELCExpirySuspensionStart",
                "msExchELCMailboxFlags",
                "msExchEnableModeration",
                "msExchEwsApplicationAccessPolicy",
                "msExchEwsEnabled",
                "msExchEwsExceptions",
                "msExchEwsWellKnownApplicationPolicies",
                "msExchExpansionServerName",
                "msExchExtensionAttribute16",
                "msExchExtensionAttribute17",
                "msExchExtensionAttribute18",
                "msExchExtensionAttribute19",
                "msExchExtensionAttribute20",
                "msExchExtensionAttribute21",
                "msExchExtensionAttribute22",
                "msExchExtensionAttribute23",
                "msExchExtensionAttribute24",
                "msExchExtensionAttribute25",
                "msExchExtensionAttribute26",
                "msExchExtensionAttribute27",
                "msExchExtensionAttribute28",
                "msExchExtensionAttribute29",
                "msExchExtensionAttribute30",
                "msExchExtensionAttribute31",
                "msExchExtensionAttribute32",
                "msExchExtensionAttribute33",
                "msExchExtensionAttribute34",
                "msExchExtensionAttribute35",
                "msExchExtensionAttribute36",
                "msExchExtensionAttribute37",
                "msExchExtensionAttribute38",
                "msExchExtensionAttribute39",
                "msExchExtensionAttribute40",
                "msExchExtensionAttribute41",
                "msExchExtensionAttribute42",
                "msExchExtensionAttribute43",
                "msExchExtensionAttribute44",
                "msExchExtensionAttribute45",
                "msExchExtensionCustomAttribute1",
                "msExchExtensionCustomAttribute2",
                "msExchExtensionCustomAttribute3",
                "msExchExtensionCustomAttribute4",
                "msExchExtensionCustomAttribute5",
                "msExchExternalDirectoryObjectId",
                "msExchExternalOOFOptions",
                "msExchExternalSyncState",
                "msExchFBURL",
                "msExchForeignGroupSID",
                "msExchGenericForwardingAddress",
                "msExchHABRootDepartmentBL",
                "msExchHABShowInDepartments",
                "msExchHideFromAddressLists",
                "msExchHomeServerName",
                "msExchHouseIdentifier",
                "msExchIMACL",
                "msExchIMAddress",
                "msExchIMAP4Settings",
                "msExchIMAPOWAURLPrefixOverride",
                "msExchIMMetaPhysicalURL",
                "msExchImmutableId",
                "msExchIMPhysicalURL",
                "msExchIMVirtualServer",
                "msExchInconsistentState",
                "msExchIntendedMailboxPlanBL",
                "msExchIntendedMailboxPlanLink",
                "msExchInterruptUserOnAuditFailure",
                "msExchIsMSODirsynced",
                "msExchLabeledURI",
                "msExchLastExchangeChangedTime",
                "msExchLicenseToken",
                "msExchLitigationHoldDate",
                "msExchLitigationHoldOwner",
                "msExchMailboxAuditEnable",
                "msExchMailboxAuditLastAdminAccess",
                "msExchMailboxAuditLastDelegateAccess",
                "msExchMailboxAuditLastExternalAccess",
                "msExchMailboxAuditLogAgeLimit",
                "msExchMailboxFolderSet",
                "msExchMailboxFolderSet2",
                "msExchMailboxGuid",
                "msExchMailboxMoveBatchName",
                "msExchMailboxMoveFlags",
                "msExchMailboxMoveRemoteHostName",
                "msExchMailboxMoveSourceArchiveMDBBL",
                "msExchMailboxMoveSourceArchiveMDBLink",
                "msExchMailboxMoveSourceMDBBL",
                "msExchMailboxMoveSourceMDBLink",
                "msExchMailboxMoveSourceUserBL",
                "msExchMailboxMoveStatus",
                "msExchMailboxMoveStorageMDBBL",
                "msExchMailboxMoveTargetArchiveMDBBL",
                "msExchMailboxMoveTargetArchiveMDBLink",
                "msExchMailboxMoveTargetMDBBL",
                "msExchMailboxMoveTargetMDBLink",
                "msExchMailboxMoveTargetUserBL",
                "msExchMailboxOABVirtualDirectoriesLink",
                "msExchMailboxPlanType",
                "msExchMailboxSecurityDescriptor",
                "msExchMailboxTemplateLink",
                "msExchMailboxUrl",
                "msExchManagementSettings",
                "msExchMasterAccountSid",
                "msExchMaxBlockedSenders",
                "msExchMaxSafeSenders",
                "msExchMDBRulesQuota",
                "msExchMessageHygieneFlags",
                "msExchMessageHygieneSCLDeleteThreshold",
                "msExchMessageHygieneSCLJunkThreshold",
                "msExchMessageHygieneSCLQuarantineThreshold",
                "msExchMessageHygieneSCLRejectThreshold",
                "msExchMobileAllowedDeviceIDs",
                "msExchMobileBlockedDeviceIDs",
                "msExchMobileDebugLogging",
                "msExchMobileMailboxFlags",
                "msExchMobileMailboxPolicyLink",
                "msExchMobileRemoteDocumentsAllowedServersBL",
                "msExchMobileRemoteDocumentsBlockedServersBL",
                "msExchMobileRemoteDocumentsInternalDomainSuffixListBL",
                "msExchMobileSettings",
                "msExchModeratedByLink",
                "msExchModeratedObjectsBL",
                "msExchModerationFlags",
                "msExchObjectCountQuota",
                "msExchObjectID",
                "msExchOmaAdminExtendedSettings",
                "msExchOmaAdminWirelessEnable",
                "msExchOnPremiseObjectGuid",
                "msExchOrganizationsAddressBookRootsBL",
                "msExchOrganizationsGlobalAddressListsBL",
                "msExchOrganizationsTemplateRootsBL",
                "msExchOriginatingForest",
                "msExchOURoot",
                "msExchOWAAllowedFileTypesBL",
                "msExchOWAAllowedMimeTypesBL",
                "msExchOWABlockedFileTypesBL",
                "msExchOWABlockedMIMETypesBL",
                "msExchOWAForceSaveFileTypesBL",
                "msExchOWAForceSaveMIMETypesBL",
                "msExchOWAPolicy",
                "msExchOWARemoteDocumentsAllowedServersBL",
                "msExchOWARemoteDocumentsBlockedServersBL",
                "msExchOWARemoteDocumentsInternalDomainSuffixListBL",
                "msExchOWASettings",
                "msExchOWATranscodingFileTypesBL",
                "msExchOWATranscodingMimeTypesBL",
                "msExchParentPlanBL",
                "msExchParentPlanLink",
                "msExchPartnerGroupID",
                "msExchPfRootUrl",
                "msExchPoliciesExcluded",
                "msExchPoliciesIncluded",
                "msExchPolicyEnabled",
                "msExchPolicyOptionList",
                "msExchPOP3Settings",
                "msExchPreviousAccountSid",
                "msExchPreviousHomeMDB",
                "msExchPreviousMailboxGuid",
                "msExchProvisioningFlags",
                "msExchProxyCustomProxy",
                "msExchQueryBaseDN",
                "msExchRBACPolicyBL",
                "msExchRBACPolicyLink",
                "msExchRecipientDisplayType",
                "msExchRecipientTypeDetails",
                "msExchRecipientValidatorCookies",
                "msExchRecipLimit",
                "msExchRemoteRecipientType",
                "msExchRequireAuthToSendTo",
                "msExchResourceCapacity",
                "msExchResourceDisplay",
                "msExchResourceGUID",
                "msExchResourceMetaData",
                "msExchResourceProperties",
                "msExchResourceSearchProperties",
                "msExchRetentionComment",
                "msExchRetentionURL",
                "msExchRMSComputerAccountsBL",
                "msExchRMSComputerAccountsLink",
                "msExchSafeRecipientsHash",
                "msExchSafeSendersHash",
                "msExchSendAsAddresses",
                "msExchSenderHintTranslations",
                "msExchServerAssociationBL",
                "msExchServerAssociationLink",
                "msExchServerSiteBL",
                "msExchSetupStatus",
                "msExchShadowAssistantName",
                "msExchShadowC",
                "msExchShadowCo",
                "msExchShadowCompany",
                "msExchShadowCountryCode",
                "msExchShadowDepartment",
                "msExchShadowDisplayName",
                "msExchShadowFacsimileTelephoneNumber",
                "msExchShadowGivenName",
                "msExchShadowHomePhone",
                "msExchShadowInfo",
                "msExchShadowInitials",
                "msExchShadowL",
                "msExchShadowMailNickname",
                "msExchShadowManagerLink",
                "msExchShadowMobile",
                "msExchShadowOtherFacsimileTelephone",
                "msExchShadowOtherHomePhone",
                "msExchShadowOtherTelephone",
                "msExchShadowPager",
                "msExchShadowPhysicalDeliveryOfficeName",
                "msExchShadowPostalCode",
                "msExchShadowProxyAddresses",
                "msExchShadowSn",
                "msExchShadowSt",
                "msExchShadowStreetAddress",
                "msExchShadowTelephoneAssistant",
                "msExchShadowTelephoneNumber",
                "msExchShadowTitle",
                "msExchShadowWindowsLiveID",
                "msExchShadowWWWHomePage",
                "msExchSharingAnonymousIdentities",
                "msExchSharingPartnerIdentities",
                "msExchSharingPolicyLink",
                "msExchSignupAddresses",
                "msExchSMTPReceiveDefaultAcceptedDomainBL",
                "msExchSupervisionDLBL",
                "msExchSupervisionDLLink",
                "msExchSupervisionOneOffBL",
                "msExchSupervisionOneOffLink",
                "msExchSupervisionUserBL",
                "msExchSupervisionUserLink",
                "msExchSyncAccountsPolicyDN",
                "msExchTextMessagingState",
                "msExchThrottlingPolicyDN",
                "msExchTransportInboundSettings",
                "msExchTransportOutboundSettings",
                "msExchTransportRecipientSettingsFlags",
                "msExchTUIPassword",
                "msExchTUISpeed",
                "msExchTUIVolume",
                "msExchUCVoiceMailSettings",
                "msExchUMAddresses",
                "msExchUMAudioCodec",
                "msExchUMAudioCodec2",
                "msExchUMCallingLineIDs",
                "msExchUMDtmfMap",
                "msExchUMEnabledFlags",
                "msExchUMEnabledFlags2",
                "msExchUMFaxId",
                "msExchUMListInDirectorySearch",
                "msExchUMMailboxOVALanguage",
                "msExchUMMaxGreetingDuration",
                "msExchUMOperatorNumber",
                "msExchUMPhoneProvider",
                "msExchUMPinChecksum",
                "msExchUMRecipientDialPlanLink",
                "msExchUMServerWritableFlags",
                "msExchUMSpokenName",
                "msExchUMTemplateLink",
                "msExchUnmergedAttsPt",
                "msExchUsageLocation",
                "msExchUseOAB",
                "msExchUserAccountControl",
                "msExchUserBL",
                "msExchUserCulture",
                "msExchVersion",
                "msExchVoiceMailboxID",
                "msExchWhenMailboxCreated",
                "msExchWindowsLiveID",
                "msIIS-FTPDir",
                "msIIS-FTPRoot",
                "mSMQDigests",
                "mSMQDigestsMig",
                "mSMQSignCertificates",
                "mSMQSignCertificatesMig",
                "msNPAllowDialin",
                "msNPCallingStationID",
                "msNPSavedCallingStationID",
                "msOrg-LeadersBL",
                "msPKI-CredentialRoamingTokens",
                "msPKIAccountCredentials",
                "msPKIDPAPIMasterKeys",
                "msPKIRoamingTimeStamp",
                "msRADIUS-FramedInterfaceId",
                "msRADIUS-FramedIpv6Prefix",
                "msRADIUS-FramedIpv6Route",
                "msRADIUS-SavedFramedInterfaceId",
                "msRADIUS-SavedFramedIpv6Prefix",
                "msRADIUS-SavedFramedIpv6Route",
                "msRADIUSCallbackNumber",
                "msRADIUSFramedIPAddress",
                "msRADIUSFramedRoute",
                "msRADIUSServiceType",
                "msRASSavedCallbackNumber",
                "msRASSavedFramedIPAddress",
                "msRASSavedFramedRoute",
                "msSFU30Name",
                "msSFU30NisDomain",
                "msSFU30PosixMemberOf",
                "msTSAllowLogon",
                "msTSBrokenConnectionAction",
                "msTSConnectClientDrives",
                "msTSConnectPrinterDrives",
                "msTSDefaultToMainPrinter",
                "msTSExpireDate",
                "msTSExpireDate2",
                "msTSExpireDate3",
                "msTSExpireDate4",
                "msTSHomeDirectory",
                "msTSHomeDrive",
                "msTSInitialProgram",
                "msTSLicenseVersion",
                "msTSLicenseVersion2",
                "msTSLicenseVersion3",
                "msTSLicenseVersion4",
                "msTSLSProperty01",
                "msTSLSProperty02",
                "msTSManagingLS",
                "msTSManagingLS2",
                "msTSManagingLS3",
                "msTSManagingLS4",
                "msTSMaxConnectionTime",
                "msTSMaxDisconnectionTime",
                "msTSMaxIdleTime",
                "msTSPrimaryDesktop",
                "msTSProfilePath",
                "msTSProperty01",
                "msTSProperty02",
                "msTSReconnectionAction",
                "msTSRemoteControl",
                "msTSSecondaryDesktops",
                "msTSWorkDirectory",
                "name",
                "netbootSCPBL",
                "networkAddress",
                "nonSecurityMemberBL",
                "ntPwdHistory",
                "o",
                "objectGUID",
                "objectVersion",
                "operatorCount",
                "otherFacsimileTelephoneNumber",
                "otherHomePhone",
                "otherIpPhone",
                "otherLoginWorkstations",
                "otherMailbox",
                "otherMobile",
                "otherPager",
                "otherTelephone",
                "otherWellKnownObjects",
                "ou",
                "ownerBL",
                "pager",
                "partialAttributeDeletionList",
                "partialAttributeSet",
                "personalPager",
                "personalTitle",
                "photo",
                "physicalDeliveryOfficeName",
                "pOPCharacterSet",
                "pOPContentFormat",
                "possibleInferiors",
                "postalAddress",
                "postalCode",
                "postOfficeBox",
                "preferredDeliveryMethod",
                "preferredLanguage",
                "preferredOU",
                "primaryGroupID",
                "primaryInternationalISDNNumber",
                "primaryTelexNumber",
                "profilePath",
                "protocolSettings",
                "proxiedObjectName",
                "proxyAddresses",
                "publicDelegates",
                "publicDelegatesBL",
                "pwdLastSet",
                "queryPolicyBL",
                "registeredAddress",
                "replicatedObjectVersion",
                "replicationSensitivity",
                "replicationSignature",
                "replPropertyMetaData",
                "replUpToDateVector",
                "repsFrom",
                "repsTo",
                "revision",
                "rid",
                "roomNumber",
                "sAMAccountType",
                "scriptPath",
                "sDRightsEffective",
                "secretary",
                "securityIdentifier",
                "securityProtocol",
                "seeAlso",
                "serialNumber",
                "serverReferenceBL",
                "servicePrincipalName",
                "shadowExpire",
                "shadowFlag",
                "shadowInactive",
                "shadowLastChange",
                "shadowMax",
                "shadowMin",
                "shadowWarning",
                "showInAddressBook",
                "showInAdvancedViewOnly",
                "sIDHistory",
                "siteObjectBL",
                "sn",
                "st",
                "street",
                "streetAddress",
                "structuralObjectClass",
                "submissionContLength",
                "subRefs",
                "subSchemaSubEntry",
                "supplementalCredentials",
                "supportedAlgorithms",
                "systemFlags",
                "targetAddress",
                "telephoneAssistant",
                "telephoneNumber",
                "teletexTerminalIdentifier",
                "telexNumber",
                "terminalServer",
                "textEncodedORAddress",
                "thumbnailLogo",
                "thumbnailPhoto",
                "title",
                "tokenGroups",
                "tokenGroupsGlobalAndUniversal",
                "tokenGroupsNoGCAcceptable",
                "uid",
                "uidNumber",
                "unauthOrig",
                "unauthOrigBL",
                "unicodePwd",
                "unixHomeDirectory",
                "unixUserPassword",
                "unmergedAtts",
                "url",
                "userAccountControl",
                "userCert",
                "userCertificate",
                "userParameters",
                "userPassword",
                "userPKCS12",
                "userPrincipalName",
                "userSharedFolder",
                "userSharedFolderOther",
                "userSMIMECertificate",
                "userWorkstations",
                "uSNChanged",
                "uSNCreated",
                "uSNDSALastObjRemoved",
                "USNIntersite",
                "uSNLastObjRem",
                "uSNSource",
                "versionNumber",
                "wbemPath",
                "wellKnownObjects",
                "whenChanged",
                "whenCreated",
                "wWWHomePage",
                "x121Address",
                "x500uniqueIdentifier"
            };

            // The exclusion list is applied to the built-in names here and to server names in
            // HandelPropertyNamesCompleted, so excluded names never reach a combo.
            propertyNames.RemoveAll(n => GetPropertyNamesExclude().Contains(n));

            return propertyNames;
        }

        /// <summary>
        /// The attribute names removed from every property-name list before it reaches a combo box.
        /// </summary>
        private List<string> GetPropertyNamesExclude()
        {
            return new List<string>
            {
                "jpegPhoto",
                "thumbnailPhoto"
            };
        }

        #endregion

        #region Validate connection

        /// <summary>
        /// Any status other than Completed shows Failed. Otherwise the result is read as
        /// DataExchangeValidateConnectionData and its own status is shown, which may still be
        /// Failed or AccessDenied.
        /// </summary>
        private void HandelValidateConnectionCompleted(IAsyncTaskCompleted completed)
        {
            if (completed.Status != AsyncTaskStatus.Completed)
            {
                SetValidateConnectionStatus(DataExchangeValidateStatus.Failed);
            }
            else
            {
                HandelValidateConnectionData((DataExchangeValidateConnectionData)completed.Result);
            }
        }

        /// <summary>
        /// Progress reports carry the same data type as the final result, so interim states reuse
        /// HandelValidateConnectionData.
        /// </summary>
        private void HandelValidateConnectionProgress(IAsyncTaskProgress progress)
        {
            HandelValidateConnectionData((DataExchangeValidateConnectionData)progress.Data);
        }

        private void HandelValidateConnectionData(DataExchangeValidateConnectionData data)
        {
            SetValidateConnectionStatus(data.Status);
        }

        /// <summary>
        /// Sets the indicator and the text together, and makes the label visible from the first
        /// status on, including None, which shows empty text.
        /// </summary>
        private void SetValidateConnectionStatus(DataExchangeValidateStatus validateStatus)
        {
            ValidateConnectionStatusIndicator.SetProperty("Status", ConvertValidateStatus(validateStatus));
            ValidateConnectionLabel.SetProperty("Text", GetValidateConnectionDescription(validateStatus));
            ValidateConnectionLabel.SetProperty("Visible", true);
        }
        /// <summary>
        /// None and any unlisted status give an empty description.
        /// </summary>
        private string GetValidateConnectionDescription(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return UnilockResources.DATA_EXCHANGE_VALIDATING;
                case DataExchangeValidateStatus.Succeeded:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS;
                case DataExchangeValidateStatus.Failed:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED;
                case DataExchangeValidateStatus.AccessDenied:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Failed and AccessDenied both appear as Disconnected and are told apart only by the label
        /// text. None and unlisted statuses give Unused.
        /// </summary>
        private IOPortStatus ConvertValidateStatus(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return IOPortStatus.Waiting;
                case DataExchangeValidateStatus.Succeeded:
                    return IOPortStatus.Connected;
                case DataExchangeValidateStatus.Failed:
                    return IOPortStatus.Disconnected;
                case DataExchangeValidateStatus.AccessDenied:
                    return IOPortStatus.Disconnected;
                default:
                    return IOPortStatus.Unused;
            }
        }

        #endregion

        #region Validate filter

        /// <summary>
        /// A task that does not complete shows Failed with no info and count -1. Otherwise the
        /// result is read as DataExchangeValidateFilterData.
        /// </summary>
        private void HandelValidateFilterCompleted(IAsyncTaskCompleted completed)
        {
            if (completed.Status != AsyncTaskStatus.Completed)
            {
                SetValidateFilterStatus(DataExchangeValidateStatus.Failed, string.Empty, -1);
            }
            else
            {
                HandelValidateFilterData((DataExchangeValidateFilterData)completed.Result);
            }
        }

        private void HandelValidateFilterData(DataExchangeValidateFilterData data)
        {
            SetValidateFilterStatus(data.Status, data.Info, data.Count);
        }

        /// <summary>
        /// The indicator and label get the same text, also set as their tooltips. The label is
        /// shown only while the model is in ByManuelFiltering mode.
        /// </summary>
        private void SetValidateFilterStatus(DataExchangeValidateStatus validateStatus, string info, int count)
        {
            var text = GetValidateFilterDescription(validateStatus, info, count);

            SynchronizationManuelFilteringValidateFilterStatusIndicator.SetProperty("Status", ConvertValidateStatus(validateStatus));
            ToolTip.InvokeMethod("SetToolTip", SynchronizationManuelFilteringValidateFilterStatusIndicator, text);

            SynchronizationManuelFilteringValidateFilterLabel.SetProperty("Text", text);
            SynchronizationManuelFilteringValidateFilterLabel.SetProperty("Visible", m_Model.Synchronization.Mode == ActiveDirectorySynchronizationMode.ByManuelFiltering);
            ToolTip.InvokeMethod("SetToolTip", SynchronizationManuelFilteringValidateFilterLabel, text);
        }

        /// <summary>
        /// Succeeded formats the match count into the success text, for example a count of 42.
        /// Failed formats the server's info string. Any other status, AccessDenied included, gives
        /// an empty text.
        /// </summary>
        private string GetValidateFilterDescription(DataExchangeValidateStatus validateStatus, string info, int count)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return UnilockResources.DATA_EXCHANGE_VALIDATING;
                case DataExchangeValidateStatus.Succeeded:
                    return string.Format(UnilockResources.DATA_EXCHANGE_VALIDATE_FILTER_SUCCESS, count);
                case DataExchangeValidateStatus.Failed:
                    return string.Format(UnilockResources.DATA_EXCHANGE_VALIDATE_FILTER_FAILED, info);
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Get organizational units

        /// <summary>
        /// Success needs both a completed task and a true data status. Null objects become an empty
        /// list, and both search path combos receive the same OU list. Otherwise an error is shown
        /// and the combos stay as ClearComboBoxes left them.
        /// </summary>
        private void HandelOrganizationalUnitsCompleted(IAsyncTaskCompleted completed)
        {
            bool success = false;
            DataExchangeObjectsData<string> data = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                data = (DataExchangeObjectsData<string>)completed.Result;
                success = data.Status;
            }

            if (success)
            {
                PopulateComboBoxes(data.Objects ?? new List<string>(), SynchronizationFromDomainRootSearchPathComboBox, SynchronizationManuelFilteringSearchPathComboBox);
            }
            else
            {
                UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_ORGANIZATIONAL_UNITS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, exception: completed.Exception);
            }
        }

        #endregion

        #region Get property names

        /// <summary>
        /// Server names replace the cache, minus the excluded ones. Example: if the server returns
        /// only excluded names, the cache ends up empty, so GetPropertyNames falls back to the
        /// built-in list for the combo boxes.
        /// </summary>
        private void HandelPropertyNamesCompleted(IAsyncTaskCompleted completed)
        {
            bool success = false;
            DataExchangeObjectsData<string> data = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                data = (DataExchangeObjectsData<string>)completed.Result;
                success = data.Status;
            }

            if (success)
            {
                m_PropertyNames = data.Objects ?? new List<string>();
                m_PropertyNames.RemoveAll(n => GetPropertyNamesExclude().Contains(n));
                var propertyNames = GetPropertyNames();
                PopulateComboBoxes(propertyNames, SynchronizationByDataFieldSourceComboBox);
                PopulateComboBoxes(propertyNames, cb_ActiveDirectoryFields.Keys);
            }
            else
            {
                UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_AUTO_COMPLETE_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, exception: completed.Exception);
            }
        }

        #endregion

        #region Get AdGroups

        /// <summary>
        /// On success, all three reload labels are updated and the fetched groups go to
        /// InitAdGroupsAvailable. On failure, only an error is shown, and the available lists stay
        /// empty from the reload request.
        /// </summary>
        private void HandelAdGroupsAvailableUpdateCompleted(IAsyncTaskCompleted completed)
        {
            bool success = false;
            DataExchangeObjectsData<ExchangeExternalResourceId> data = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                data = (DataExchangeObjectsData<ExchangeExternalResourceId>)completed.Result;
                success = data.Status;
            }

            if (success)
            {
                m_SynchronizationMembersOfAdGroupsView.AvailableReloadLabel.Text = "Opdateret";
                m_AccessorAdGroupsView.AvailableReloadLabel.Text = "Opdateret";
                m_OperatorGroupAdGroupsView.AvailableReloadLabel.Text = "Opdateret";
                InitAdGroupsAvailable(data.Objects);
            }
            else
            {
                UMessageBox.Show(UnilockResources.ACTIVE_DIRECTORY_GET_GROUPS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, exception: completed.Exception);
            }
        }

        /// <summary>
        /// A null list changes nothing. Otherwise all three selectors get the same ObjectInfo list.
        /// Each one unbinds its available grid, loads the list into its model, refreshes the names
        /// of its selected groups and recomputes button enabling.
        /// </summary>
        private void InitAdGroupsAvailable(IEnumerable<ExchangeExternalResourceId> adGroupsAvailable)
        {
            if (adGroupsAvailable == null) { return; }

            var oiAdGroups = adGroupsAvailable.Select(r => new ObjectInfo<string>(r.ResourceId, m_AdGroupImage, r.Name)).ToList();

            m_SynchronizationMembersOfAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.Synchronization.MembersOfAdGroups.Init(oiAdGroups, true);
            UpdateSynchronizeGroupNames(oiAdGroups);
            m_SynchronizationMembersOfAdGroupsView.SetButtonsEnabling();

            m_AccessorAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.AccessRights.AdGroups.Init(oiAdGroups, true);
            UpdateAccessorGroupNames(oiAdGroups);
            m_AccessorAdGroupsView.SetButtonsEnabling();

            m_OperatorGroupAdGroupsView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.OperatorGroups.AdGroups.Init(oiAdGroups, true);
            UpdateOperatorGroupGroupNames(oiAdGroups);
            m_OperatorGroupAdGroupsView.SetButtonsEnabling();
        }

        /// <summary>
        /// Each selected member group whose ResourceId appears in the fetched list takes the
        /// fetched name. Groups not found keep their current name. Example: selected id "g1" named
        /// "Old" becomes "New" if the fetch has g1 as "New".
        /// </summary>
        private void UpdateSynchronizeGroupNames(List<ObjectInfo<string>> oiGroups)
        {
            foreach (var oi in m_Model.Synchronization.MembersOfAdGroups.ObjectsSelected.GetIds())
            {
                ObjectInfoBase<string, string> adGroup = m_Model.Synchronization.MembersOfAdGroups.ObjectsSelected.GetObjectFromId(oi);
                adGroup.Name = oiGroups.FirstOrDefault(x => x.Id == adGroup.Id)?.Name ?? adGroup.Name;
            }
        }

        /// <summary>
        /// Same renaming as for member groups. The id lookup goes through GetIds and
        /// GetObjectFromId, and the match compares adGroup.Id with each fetched group's id.
        /// </summary>
        private void UpdateAccessorGroupNames(List<ObjectInfo<string>> oiGroups)
        {
            foreach (var oi in m_Model.AccessRights.AdGroups.ObjectsSelected.GetIds())
            {
                ObjectInfoBase<uint, string> adGroup = m_Model.AccessRights.AdGroups.ObjectsSelected.GetObjectFromId(oi);
                adGroup.Name = oiGroups.FirstOrDefault(x => x.Id == adGroup.Id)?.Name ?? adGroup.Name;
            }
        }

        /// <summary>
        /// Same renaming applied to the operator-group selector's selected AD groups.
        /// </summary>
        private void UpdateOperatorGroupGroupNames(List<ObjectInfo<string>> oiGroups)
        {
            foreach (var oi in m_Model.OperatorGroups.AdGroups.ObjectsSelected.GetIds())
            {
                ObjectInfoBase<uint, string> adGroup = m_Model.OperatorGroups.AdGroups.ObjectsSelected.GetObjectFromId(oi);
                adGroup.Name = oiGroups.FirstOrDefault(x => x.Id == adGroup.Id)?.Name ?? adGroup.Name;
            }
        }

        #endregion

        /// <summary>
        /// Raises JumpToLicense with this view as sender when a handler is attached, and does
        /// nothing otherwise.
        /// </summary>
        private void NotifyJumpToLicense()
        {
            JumpToLicense?.Invoke(this, new EventArgs());
        }
    }
}
