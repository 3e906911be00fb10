/*
 * Edits the import setup for a Conventus data exchange: a synchronization id, a
 * phone-number-as-key flag, a chosen set of admittance units and, for each selected unit, ordered
 * person groups, shared exception periods and three booking flags. Populate copies a driver setup
 * into the model and the controls. Control events go through the controller into the model, and
 * the model's Updated event writes the id and flag back to the controls. DirtyCheck compares the
 * model with the setup last populated, and Persist writes the model into a setup. Connection
 * validation and unit reload run as async service tasks.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Syvoto.SharedLibrary.Exceptions;
    using Syvoto.SharedLibrary.Objects;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.SharedLibrary.Winforms;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
    using Syvoto.UniLock.AdgangsEditor.Properties;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.MVC;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.AsyncTasks;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Common.UnilockControls;
    using Syvoto.UniLock.Common.UnilockControls.EventArguments;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

    /// <summary>
    /// The generic arguments tie the shared data exchange base to the Conventus model, controller
    /// and import setup types. m_Model, m_Controller, IsPopulating, IsDirty, m_PopulatedDriverSetup
    /// and m_AsyncTaskStarter are inherited from that base.
    /// </summary>
    public class ConventusView : DataExchangeViewBase<IConventusModel, IConventusController, IImportDriverSetupConventus>,
                                  IConventusView
    {
        #region | Constructors |

        /// <summary>
        /// Creates a fresh model and chains to the private constructor, so the view and its
        /// controller share one ConventusModel instance.
        /// </summary>
        public ConventusView()
            : this(new ConventusModel())
        {
        }

        private ConventusView(ConventusModel model)
            : base(model, new ConventusController(model))
        {
            // From here on, every model Updated event refreshes the synchronization id text box
            // and the phone-key check box through UiOnModelUpdated.
            m_Model.Updated += UiOnModelUpdated;

            // The units selector wraps the model's Units container and the controller's unit
            // handling. Each unit has a uint sort id, a string external resource id and hierarchic
            // sub-objects that hold its person groups, periods and booking flags.
            m_AdmittanceUnitsView = new ObjectSelectorViewSortGeneral<uint, string, IObjectSelectorModelHierarchic<uint, string, IObjectContainerSort<uint, string>>>(m_Model.Units, m_Controller.Units);
            // Unit rows ignore double-click, show a door image, and use the unit resource text as
            // the name column header.
            m_AdmittanceUnitsView.Setup(GetGridSetup(UniLockObjectType.ConventusUnit, false, Resources.IMG153_Door_Closed_Gray_16x16, UnilockResources.CONVENTUS_UNIT));
            m_AdmittanceUnitsView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.CONVENTUS_UNITS);
            m_AdmittanceUnitsView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.CONVENTUS_UNITS);
            m_AdmittanceUnitsView.SetCurrentOnSelect = true;
            // Highlighting handles multi-selection, current-object changes refresh the sub-object
            // editors, selection changes enable or disable them, Reload fetches units from the
            // service, and Validated reports over-long unit names.
            m_AdmittanceUnitsView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_AdmittanceUnitsView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_AdmittanceUnitsView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;
            m_AdmittanceUnitsView.Reload += UiOnReloadUnits;
            m_AdmittanceUnitsView.Validated += UiOnUnitValidated;
        }

        #endregion
        #region | Private Fields |

        /// <summary>
        /// Built once in the constructor with all its events wired there. It is handed to the
        /// external resource selector when AdmittanceUnitsSelector is assigned.
        /// </summary>
        private readonly IObjectSelectorViewSortGeneral<uint, string> m_AdmittanceUnitsView;
        /// <summary>
        /// Backing fields for controls supplied from outside through the properties below. The
        /// handlers read these fields directly.
        /// </summary>
        private TextBox tb_SynchronizationId;
        private Button b_ValidateConnection;
        private CheckBox cb_UsePhoneNumberAsKey;
        private UExternalResourceSelector ers_AdmittanceUnits;
        private ULTextBox ultb_AdmittanceHighlightedUnit;
        private UObjectSelector os_AdmittancePersonGroups;
        private CheckBox cb_SharedExceptionPeriodOnBookingUnlocked;
        private CheckBox cb_SharedExceptionPeriodOnBookingPin;
        private CheckBox cb_SharedExceptionPeriodOnBookingMember;
        private UObjectSelector os_AdmittanceSharedExceptionPeriods;

        #endregion
        #region | Public Properties |

        /// <summary>
        /// The views enabling/disabling state
        /// </summary>
        public bool Enabled
        {
            get => m_Enabled;
            set
            {
                // Store view state locally
                m_Enabled = value;

                // Enable/disable all controls/labels etc. on the view
                m_AdmittanceUnitsView.Enabled = Enabled;
                // The control setters below copy this same state into each newly assigned control,
                // so a control assigned later still matches the view.
                SynchronizationIdTextBox.SetProperty(_ => _.Enabled, Enabled);
                ValidateConnectionButton.SetProperty(_ => _.Enabled, Enabled);
                UsePhoneNumberAsKeyCheckBox.SetProperty(_ => _.Enabled, Enabled);

                // The sub-object selectors also need at least one selected unit, because their
                // contents belong to the current selected unit.
                if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewBase view, _ => _.View))
                {
                    view.Enabled = Enabled && m_Model.Units.ObjectsSelected.Any();
                }

                if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out view, _ => _.View))
                {
                    view.Enabled = Enabled && m_Model.Units.ObjectsSelected.Any();
                }

                // The three booking check boxes follow the view state alone, unlike the two
                // selectors above, which also require a selected unit.
                SharedExceptionPeriodOnBookingUnlockedCheckBox.SetProperty(_ => _.Enabled, m_Enabled);
                SharedExceptionPeriodOnBookingPinCheckBox.SetProperty(_ => _.Enabled, m_Enabled);
                SharedExceptionPeriodOnBookingMemberCheckBox.SetProperty(_ => _.Enabled, m_Enabled);
            }
        }

        public TextBox SynchronizationIdTextBox
        {
            get => tb_SynchronizationId;

            set
            {
                // The handler is detached from the old text box before the swap, so a replaced
                // control no longer writes into the controller. The new control then gets the
                // handler and the current enabled state.
                tb_SynchronizationId.RemoveEventHandler("TextChanged", UiOnSynchronizationIdChanged);
                tb_SynchronizationId = value;

                tb_SynchronizationId.AddEventHandler("TextChanged", UiOnSynchronizationIdChanged);
                tb_SynchronizationId.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        public Button ValidateConnectionButton
        {
            get => b_ValidateConnection;

            set
            {
                // Same swap pattern: the old button loses its Click handler, and the new one gets
                // it together with the current enabled state.
                b_ValidateConnection.RemoveEventHandler("Click", UiOnValidateConnection);
                b_ValidateConnection = value;

                b_ValidateConnection.AddEventHandler("Click", UiOnValidateConnection);
                b_ValidateConnection.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        /// <summary>
        /// These two are written only by SetValidateConnectionStatus and carry no handlers, so they
        /// are plain auto-properties.
        /// </summary>
        public StatusIndicator ValidateConnectionStatusIndicator { get; set; }
        public Label ValidateConnectionLabel { get; set; }

        public CheckBox UsePhoneNumberAsKeyCheckBox
        {
            get => cb_UsePhoneNumberAsKey;

            set
            {
                // Same swap pattern as the other inputs, so only the current check box forwards
                // its changes to the controller.
                cb_UsePhoneNumberAsKey.RemoveEventHandler("CheckedChanged", UiOnUsePhoneNumberAsKeyChanged);
                cb_UsePhoneNumberAsKey = value;

                cb_UsePhoneNumberAsKey.AddEventHandler("CheckedChanged", UiOnUsePhoneNumberAsKeyChanged);
                cb_UsePhoneNumberAsKey.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        public UExternalResourceSelector AdmittanceUnitsSelector
        {
            get => ers_AdmittanceUnits;

            set
            {
                ers_AdmittanceUnits = value;
                // The supplied selector control is given the units view built in the constructor.
                // No handlers need moving, since the view's events were wired once in the
                // constructor.
                ers_AdmittanceUnits.InvokeMethod(_ => _.InitView(m_AdmittanceUnitsView));
            }
        }

        public ULTextBox AdmittanceHighlightedUnitUlTextBox
        {
            get => ultb_AdmittanceHighlightedUnit;

            set
            {
                ultb_AdmittanceHighlightedUnit = value;

                // The box only displays the current unit's name: it is disabled, but its disabled
                // styling is overridden so it keeps the navy text on the control colour.
                ultb_AdmittanceHighlightedUnit.SetProperty(_ => _.Enabled, false);
                ultb_AdmittanceHighlightedUnit.SetProperty(_ => _.OverrideDisabledStyle, true);
                ultb_AdmittanceHighlightedUnit.SetProperty(_ => _.ForeColor, Color.Navy);
                ultb_AdmittanceHighlightedUnit.SetProperty(_ => _.BackColor, SystemColors.Control);
            }
        }

        public UObjectSelector AdmittancePersonGroupsSelector
        {
            get => os_AdmittancePersonGroups;

            set
            {
                // The old selector's view, if any, is unhooked before replacement. The null checks
                // cover the first assignment, when no selector exists yet.
                if (os_AdmittancePersonGroups?.View != null)
                {
                    os_AdmittancePersonGroups.View.Updated -= UiOnPersonGroupsUpdated;
                    os_AdmittancePersonGroups.View.JumpToObject -= NotifyJumpToObject;
                }

                os_AdmittancePersonGroups = value;

                if (os_AdmittancePersonGroups != null)
                {
                    // A sortable view is used, so the person groups chosen for a unit carry sort
                    // ids. Persist and DirtyCheck use these sort ids as priority keys.
                    os_AdmittancePersonGroups.InitView(new ObjectSelectorViewSort<long>());
                    // Person group rows handle double-click, and with no image or title given they
                    // take the header text derived from the object type.
                    os_AdmittancePersonGroups.View.Setup(GetGridSetup(UniLockObjectType.PersonGroup, true, null));
                    os_AdmittancePersonGroups.View.AvailableObjectDescription = "Valgbare persongrupper";
                    os_AdmittancePersonGroups.View.SelectedObjectDescription = "Valgte persongrupper";
                    // Jump buttons raise JumpToObject, which is forwarded through
                    // NotifyJumpToObject.
                    os_AdmittancePersonGroups.View.JumpButtonsVisible = true;
                    // Uses the same enabling rule as the Enabled setter: the view must be enabled
                    // and at least one unit must be selected.
                    os_AdmittancePersonGroups.View.Enabled = Enabled && m_Model.Units.ObjectsSelected.Any();
                    os_AdmittancePersonGroups.View.Updated += UiOnPersonGroupsUpdated;
                    os_AdmittancePersonGroups.View.JumpToObject += NotifyJumpToObject;
                }
            }
        }

        /// <summary>
        /// The three booking check box properties repeat the detach, swap and attach pattern, each
        /// with its own handler that writes one flag to the current unit.
        /// </summary>
        public CheckBox SharedExceptionPeriodOnBookingUnlockedCheckBox
        {
            get => cb_SharedExceptionPeriodOnBookingUnlocked;

            set
            {
                cb_SharedExceptionPeriodOnBookingUnlocked.RemoveEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnUnlockedChanged);
                cb_SharedExceptionPeriodOnBookingUnlocked = value;

                cb_SharedExceptionPeriodOnBookingUnlocked.AddEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnUnlockedChanged);
                cb_SharedExceptionPeriodOnBookingUnlocked.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        public CheckBox SharedExceptionPeriodOnBookingPinCheckBox
        {
            get => cb_SharedExceptionPeriodOnBookingPin;

            set
            {
                cb_SharedExceptionPeriodOnBookingPin.RemoveEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnPinChanged);
                cb_SharedExceptionPeriodOnBookingPin = value;

                cb_SharedExceptionPeriodOnBookingPin.AddEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnPinChanged);
                cb_SharedExceptionPeriodOnBookingPin.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        public CheckBox SharedExceptionPeriodOnBookingMemberCheckBox
        {
            get => cb_SharedExceptionPeriodOnBookingMember;

            set
            {
                cb_SharedExceptionPeriodOnBookingMember.RemoveEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnMembersChanged);
                cb_SharedExceptionPeriodOnBookingMember = value;

                cb_SharedExceptionPeriodOnBookingMember.AddEventHandler("CheckedChanged", UiOnSharedExceptionPeriodOnMembersChanged);
                cb_SharedExceptionPeriodOnBookingMember.SetProperty(_ => _.Enabled, Enabled);
            }
        }

        public UObjectSelector AdmittanceSharedExceptionPeriodsSelector
        {
            get => os_AdmittanceSharedExceptionPeriods;

            set
            {
                // Unhooks the previous period view before replacement, the same way as for person
                // groups.
                if (os_AdmittanceSharedExceptionPeriods?.View != null)
                {
                    os_AdmittanceSharedExceptionPeriods.View.Updated -= UiOnSharedExceptionPeriodsUpdated;
                    os_AdmittanceSharedExceptionPeriods.View.JumpToObject -= NotifyJumpToObject;
                }

                os_AdmittanceSharedExceptionPeriods = value;

                if (os_AdmittanceSharedExceptionPeriods != null)
                {
                    // Unlike person groups, this is a plain unsorted view, because each unit's
                    // shared exception periods are stored as an unordered list.
                    os_AdmittanceSharedExceptionPeriods.InitView(new ObjectSelectorView<long>());
                    os_AdmittanceSharedExceptionPeriods.View.Setup(GetGridSetup(UniLockObjectType.SharedExceptionPeriod, true, null));
                    os_AdmittanceSharedExceptionPeriods.View.JumpButtonsVisible = true;
                    os_AdmittanceSharedExceptionPeriods.View.AvailableObjectDescription = "Valgbare delte undtagelsesperioder";
                    os_AdmittanceSharedExceptionPeriods.View.SelectedObjectDescription = "Valgte delte undtagelsesperioder";
                    os_AdmittanceSharedExceptionPeriods.View.Enabled = Enabled && m_Model.Units.ObjectsSelected.Any();
                    os_AdmittanceSharedExceptionPeriods.View.Updated += UiOnSharedExceptionPeriodsUpdated;
                    os_AdmittanceSharedExceptionPeriods.View.JumpToObject += NotifyJumpToObject;
                }
            }
        }

        #endregion
        #region | Public Methods |

        /// <summary>
        /// Turns the database objects into candidate rows and registers each candidate list with
        /// the units container. The matching view is then filled with it. If personGroups is null,
        /// nothing happens at all, including for the periods. A selector whose view cannot be read
        /// is skipped.
        /// </summary>
        public void Init(IEnumerable<dbPersonGruppe> personGroups, IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods)
        {
            if (personGroups == null)
            {
                return;
            }

            if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewSort<long> pgView, _ => _.View))
            {
                // Each row takes the database OID as its id, the view's image and the object name.
                List<ObjectInfo<long>> personGroupsView = personGroups.Select(pg => new ObjectInfo<long>(pg.OID, pgView.Image, pg.ObjectName)).ToList();
                // The candidate list is registered under m_Model.PersonGroupsList. The same key is
                // later used in SubObjects.TryGet to find a unit's chosen groups.
                m_Model.Units.InitSub(m_Model.PersonGroupsList, personGroupsView, true);
                pgView.Init(personGroupsView);
            }

            if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out IObjectSelectorView<long> sepView, _ => _.View))
            {
                List<ObjectInfo<long>> sharedExceptionPeriodView = sharedExceptionPeriods.Select(sep => new ObjectInfo<long>(sep.OID, sepView.Image, sep.ObjectName)).ToList();
                // Periods are registered under m_Model.SharedExceptionPeriodsList, the key that
                // PopulateUnitSubObjects, Persist and DirtyCheck use for them.
                m_Model.Units.InitSub(m_Model.SharedExceptionPeriodsList, sharedExceptionPeriodView, true);
                sepView.Init(sharedExceptionPeriodView);
            }
        }

        /// <summary>
        /// Populate the view from a given object.
        /// </summary>
        /// <param name="driverSetup">The data transfer object to populate from.</param>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                // IsPopulating stays true until the finally block. This keeps the control handlers
                // fired by Reset and by model updates from sending values back to the controller
                // or recomputing dirtiness.
                IsPopulating = true;

                // Unbind data sources
                m_AdmittanceUnitsView.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

                // Reset all controls/labels etc. on the view
                Reset();
                // Kept as the baseline for DirtyCheck and as the source of the channel number for
                // the async service calls. If the setup is not a Conventus import setup, this is
                // null, and DirtyCheck then returns at once.
                m_PopulatedDriverSetup = driverSetup as IImportDriverSetupConventus;
                
                // Unit rows are given the units view's image.
                m_Model.Populate(m_PopulatedDriverSetup, m_AdmittanceUnitsView.Image);

                m_Model.IsUpdated();

                // Fills the sub-object editors for whichever unit the model now reports as
                // current.
                PopulateUnitSubObjects();
                m_AdmittanceUnitsView.SetButtonsEnabling();
            }
            finally
            {
                // Re-bind data source
                m_AdmittanceUnitsView.Bind();
                // IsPopulating is cleared only after the data source is bound again. The
                // current-row change that follows is then handled normally and refreshes the
                // sub-object editors.
                IsPopulating = false;
                // Row 0 of the selected units becomes current, so the first selected unit's
                // sub-objects are shown after loading.
                m_AdmittanceUnitsView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected, 0);
                // Runs last, with IsPopulating already false, so IsDirty is recomputed against the
                // new baseline even if populating threw.
                DirtyCheck();
            }
        }

        /// <summary>
        /// Persist the view to a data transfer object.
        /// </summary>
        /// <param name="driverSetup">The domain object to populate.</param>
        /// <returns>Always "OK".</returns>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            // Any setup other than a Conventus import setup is left untouched, and the result is
            // OK either way.
            if (driverSetup is IImportDriverSetupConventus importConventus)
            {
                importConventus.SynchronizationId = m_Model.SynchronizationId;
                importConventus.UsePhoneNumberAsKey = m_Model.UsePhoneNumberAsKey;
                // The units are rebuilt from scratch, so units removed in the view also disappear
                // from the setup.
                importConventus.AdmittanceUnits.Clear();

                {
                    foreach (ObjectInfoBase<uint, string> selectedAdmittanceUnit in m_Model.Units.ObjectsSelected)
                    {
                        // Only hierarchic sortable entries carry a sort id and sub-objects. Any
                        // other entry is skipped and is not persisted.
                        if (!(selectedAdmittanceUnit is ObjectInfoHierarchicSort<uint, string> oiHSSelectedAdmittanceUnit))
                        {
                            continue;
                        }

                        // Person groups are keyed by sort id, so the SortedList keeps them in
                        // priority order. Add throws if two groups share a sort id.
                        SortedList<uint, ImportSubObjectPrioritized> personGroups = new SortedList<uint, ImportSubObjectPrioritized>();
                        List<ImportSubObject> sharedExceptionPeriods = new List<ImportSubObject>();
                        // Each flag ends up false when the unit has no sub-item list, or when the
                        // entry is missing or is not a bool value.
                        ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemUnlocked = null;
                        ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemPin = null;
                        ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemMembers = null;

                        // Person groups
                        if (oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<uint, long> pgSelected, m_Model.PersonGroupsList))
                        {
                            foreach (ObjectInfoBase<uint, long> oiPersonGroup in pgSelected)
                            {
                                // SortId.Value throws if a group has no sort id.
                                personGroups.Add(oiPersonGroup.SortId.Value, new ImportSubObjectPrioritized(oiPersonGroup.Id));
                            }
                        }

                        // General shared exception periods
                        if (oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, long> sepSelected, m_Model.SharedExceptionPeriodsList))
                        {
                            // Periods keep only their ids, in the order the container yields them.
                            sharedExceptionPeriods = sepSelected.Select(p => new ImportSubObject(p.Id)).ToList();
                        }

                        // How shared exception periods will be handled
                        if (oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> subItemsSelected, m_Model.SubItemsList))
                        {
                            subItemUnlocked = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingUnlocked) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                            subItemPin = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingPin) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                            subItemMembers = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingMember) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                        }

                        // Units are also keyed by their sort id, and the first constructor
                        // argument is always 0L here. A duplicate unit sort id would make Add
                        // throw.
                        importConventus.AdmittanceUnits.Add(
                            oiHSSelectedAdmittanceUnit.SortId.Value,
                            new ImportConventusUnit(
                                0L,
                                oiHSSelectedAdmittanceUnit.Id,
                                oiHSSelectedAdmittanceUnit.Name,
                                personGroups,
                                sharedExceptionPeriods,
                                subItemUnlocked?.Value ?? false,
                                subItemPin?.Value ?? false,
                                subItemMembers?.Value ?? false));
                    }
                }
            }

            return UniLockDBResult.OK;
        }
        #endregion
        #region | Updated Event Handlers |

        private void UiOnSynchronizationIdChanged(object sender, EventArgs e)
        {
            // Forwards typed text to the controller unless the change came from code while
            // populating. This handler does not call DirtyCheck itself.
            if (!IsPopulating &&
                tb_SynchronizationId.GetProperty(out string value, _ => _.Text))
            {
                m_Controller.SetSynchronizationId(value);
            }
        }
        private void UiOnValidateConnection(object sender, EventArgs e)
        {
            try
            {
                // Validation is refused while there are unsaved edits, because the service call
                // receives only the saved setup's channel number, not the values on screen.
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Clears the previous result before a new attempt.
                SetValidateConnectionStatus(DataExchangeValidateStatus.None);
                // Runs the service check through the async starter. Progress and completion
                // callbacks both update the indicator, and only a started task shows Validating.
                if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ConventusValidateSyncId(m_PopulatedDriverSetup.Info.Id.ChannelNumber),
                                         0,
                                         HandelValidateConnectionProgress,
                                         HandelValidateConnectionCompleted) == AsyncTaskStatus.Started)
                {
                    SetValidateConnectionStatus(DataExchangeValidateStatus.Validating);
                }
                else
                {
                    // If the task could not start, a warning is traced and the failed state is
                    // shown.
                    SyvotoTrace.Tracer.TraceWarning("ConventusView::UiOnValidateConnection failed");
                    SetValidateConnectionStatus(DataExchangeValidateStatus.ValidateFailed);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced and swallowed, so the indicator keeps whatever state it
                // last reached.
                SyvotoTrace.Tracer.TraceError("ConventusView::UiOnValidateConnection  Exception  {0}", ex.ToString());
            }
        }
        private void UiOnReloadUnits(object sender, EventArgs e)
        {
            // Uses the same unsaved-changes guard as validation, because units are fetched by the
            // saved setup's channel number.
            if (IsViewDirty() || IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.ConventusGetUnits(m_PopulatedDriverSetup.Info.Id.ChannelNumber),
                                     0,
                                     null,
                                     HandelUnitsAvailableUpdateCompleted) == AsyncTaskStatus.Started)
            {
                // Once the task starts, the available list is emptied at once.
                // HandelUnitsAvailableUpdateCompleted fills it when the service answers.
                InitUnitsAvailable(new List<ExchangeExternalResourceId>());
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning("ConventusView::UiOnUpdateAvailable failed");
                UMessageBox.Show(UnilockResources.CONVENTUS_GET_UNITS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void UiOnPersonGroupsUpdated(object sender, EventArgs e)
        {
            // The sender check makes sure only updates from the person group view currently held
            // by the selector are forwarded.
            if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewSort<long> view, _ => _.View) &&
                sender == view)
            {
                // Persist yields sort id mapped to (id, name). Only the sort id and id go to the
                // controller for the current unit.
                view.Persist(out Dictionary<uint, Tuple<long, string>> objectsSelected);
                m_Controller.UpdateCurrentUnit(DataExchangeSetupType.Import, objectsSelected.ToDictionary(so => so.Key, so => so.Value.Item1));
                DirtyCheck();
            }
        }

        /// <summary>
        /// Static because it only shows a message. For an over-long name it reports the unit text,
        /// the name and the length limit, and every other validation result is ignored.
        /// </summary>
        private static void UiOnUnitValidated(object sender, ValidationResultEventArgs e)
        {
            // Handle validation of sub objects e.g. units
            if (e.ValidationResult is ExternalResourceNameTooLong res)
            {
                UMessageBox.Show(
                    string.Format(UnilockResources.DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG, UnilockResources.CONVENTUS_UNIT, res.ObjectName, res.MaxNameLength),
                    UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void UiOnSharedExceptionPeriodOnUnlockedChanged(object sender, EventArgs e)
        {
            // Writes this flag on the current unit through the controller and rechecks dirtiness.
            // It is skipped while populating, when the boxes are being set from the unit itself.
            if (!IsPopulating &&
                cb_SharedExceptionPeriodOnBookingUnlocked.GetProperty(out bool value, _ => _.Checked))
            {
                m_Controller.UpdateCurrentUnit(DataExchangeSetupType.Import, DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingUnlocked, value);
                DirtyCheck();
            }
        }
        private void UiOnSharedExceptionPeriodOnPinChanged(object sender, EventArgs e)
        {
            // Same as the unlocked flag, but for the PIN booking flag.
            if (!IsPopulating &&
                cb_SharedExceptionPeriodOnBookingPin.GetProperty(out bool value, _ => _.Checked))
            {
                m_Controller.UpdateCurrentUnit(DataExchangeSetupType.Import, DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingPin, value);
                DirtyCheck();
            }
        }
        private void UiOnSharedExceptionPeriodOnMembersChanged(object sender, EventArgs e)
        {
            // Same as the unlocked flag, but for the member booking flag.
            if (!IsPopulating &&
                cb_SharedExceptionPeriodOnBookingMember.GetProperty(out bool value, _ => _.Checked))
            {
                m_Controller.UpdateCurrentUnit(DataExchangeSetupType.Import, DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingMember, value);
                DirtyCheck();
            }
        }
        private void UiOnSharedExceptionPeriodsUpdated(object sender, EventArgs e)
        {
            // Unlike the person group handler, there is no sender check. The whole selected id
            // list goes to the controller for the current unit.
            if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out IObjectSelectorView<long> view, _ => _.View))
            {
                view.Persist(out List<long> objectsSelected);
                m_Controller.UpdateCurrentUnit(DataExchangeSetupType.Import, objectsSelected);
                DirtyCheck();
            }
        }

        private void UiOnUsePhoneNumberAsKeyChanged(object sender, EventArgs e)
        {
            // Sends the flag to the controller except while populating. As with the id text box,
            // dirtiness is left to the model update path.
            if (!IsPopulating
                && cb_UsePhoneNumberAsKey.GetProperty(out bool value, _ => _.Checked))
            {
                m_Controller.SetUsePhoneNumberAsKey(value);
            }
        }

        private void UiOnModelUpdated(object sender, EventArgs e)
        {
            // The caller's IsPopulating is saved and restored rather than reset to false, so a
            // model update during Populate does not end its suppression early.
            bool isPopulating = IsPopulating;
            try
            {
                // Setting the controls below fires their change handlers. With IsPopulating true,
                // those handlers do not send the same values back to the controller.
                IsPopulating = true;

                tb_SynchronizationId.SetProperty(_ => _.Text, m_Model.SynchronizationId);
                cb_UsePhoneNumberAsKey.SetProperty(_ => _.Checked, m_Model.UsePhoneNumberAsKey);
            }
            finally
            {
                IsPopulating = isPopulating;
                // Has no effect while the restored flag is still true, as it is inside Populate.
                DirtyCheck();
            }
        }
        private void UiOnHighlightingUpdated(object sender, HighlightingUpdatedEventArgs e)
        {
            // Handle multiselect
            if (e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                // multiSel is true when RowsCount is 0 or 1. For example, with 3 highlighted rows
                // it is false, so both selectors are deactivated and disabled and the booking
                // boxes are disabled.
                bool multiSel = e.RowsCount <= 1;
                if (sender == m_AdmittanceUnitsView)
                {
                    // Editing also requires the view to be enabled and at least one unit to be
                    // selected, the same rule used elsewhere.
                    bool enableOwn = multiSel && Enabled && m_Model.Units.ObjectsSelected.Any();
                    // The name box text comes from GetCurrentObjectSelectedName, which is given
                    // multiSel and the units container.
                    AdmittanceHighlightedUnitUlTextBox.SetProperty(_ => _.Text, this.GetCurrentObjectSelectedName(multiSel, m_Model.Units));
                    if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewBase view, _ => _.View))
                    {
                        view.Activated = multiSel;
                        view.Enabled = enableOwn;
                    }
                    if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out view, _ => _.View))
                    {
                        view.Activated = multiSel;
                        view.Enabled = enableOwn;
                    }

                    SharedExceptionPeriodOnBookingUnlockedCheckBox.SetProperty(_ => _.Enabled, enableOwn);
                    SharedExceptionPeriodOnBookingPinCheckBox.SetProperty(_ => _.Enabled, enableOwn);
                    SharedExceptionPeriodOnBookingMemberCheckBox.SetProperty(_ => _.Enabled, enableOwn);
                }
            }
        }

        private void UiOnCurrentObjectChanged(object sender, CurrentObjectChangedEventArgs e)
        {
            // Refreshes the sub-object editors when the current selected unit changes. Populate is
            // excluded because it calls PopulateUnitSubObjects itself.
            if (!IsPopulating &&
                e.ObjectListType == ObjectSelectionListType.ObjectsSelected &&
                sender == m_AdmittanceUnitsView)
            {
                PopulateUnitSubObjects();
            }
        }

        private void UiOnSelectedObjectsChanged(object sender, EventArgs e)
        {
            // Adding or removing units re-evaluates whether any unit is selected. When none is
            // left, every sub-object editor and booking box is disabled.
            if (sender == m_AdmittanceUnitsView)
            {
                bool enableSub = Enabled && m_Model.Units.ObjectsSelected.Any();
                if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewBase view, _ => _.View))
                {
                    view.Enabled = enableSub;
                }
                if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out view, _ => _.View))
                {
                    view.Enabled = enableSub;
                }

                SharedExceptionPeriodOnBookingUnlockedCheckBox.SetProperty(_ => _.Enabled, enableSub);
                SharedExceptionPeriodOnBookingPinCheckBox.SetProperty(_ => _.Enabled, enableSub);
                SharedExceptionPeriodOnBookingMemberCheckBox.SetProperty(_ => _.Enabled, enableSub);

            }
        }

        #endregion

        #region | IsDirty |

        /// <summary>
        /// Shows the current selected unit's sub-objects in the editors. With no current unit, or
        /// no stored list of a kind, that editor gets an empty id set. The booking boxes are set
        /// only when the period view can be read, and each box is unchecked when its entry is
        /// missing.
        /// </summary>
        private void PopulateUnitSubObjects()
        {
            ObjectInfoHierarchicSort<uint, string> oiHSSelectedAdmittanceUnit = m_Model.Units.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();

            if (AdmittancePersonGroupsSelector.GetProperty(out IObjectSelectorViewSort<long> pgView, _ => _.View))
            {
                // Only the ids are handed over. The person group sort order is not passed to the
                // view here.
                HashSet<long> pgIds = oiHSSelectedAdmittanceUnit == null || !oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<uint, long> pgSelected, m_Model.PersonGroupsList)
                    ? new HashSet<long>()
                    : new HashSet<long>(pgSelected.Select(p => p.Id));

                pgView.Populate(pgIds);
            }

            if (AdmittanceSharedExceptionPeriodsSelector.GetProperty(out IObjectSelectorView<long> sepView, _ => _.View))
            {
                HashSet<long> sepIds = oiHSSelectedAdmittanceUnit == null || !oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, long> sepSelected, m_Model.SharedExceptionPeriodsList)
                    ? new HashSet<long>()
                    : new HashSet<long>(sepSelected.Select(p => p.Id));

                sepView.Populate(sepIds);

                // Handle how shared exeption periods are handled
                ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemUnlocked = null;
                ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemPin = null;
                ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemMembers = null;
                // The flags are looked up in the unit's sub-item list, stored under
                // m_Model.SubItemsList, the same way Persist reads them.
                if (oiHSSelectedAdmittanceUnit != null &&
                    oiHSSelectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> subItemsSelected, m_Model.SubItemsList))
                {
                    subItemUnlocked = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingUnlocked) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                    subItemPin = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingPin) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                    subItemMembers = subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingMember) as ObjectInfoVal<string, DataExchangeItemIdEnum, bool>;
                }

                // Outside Populate, a changed Checked value fires the booking handlers, which
                // write the same value back to the current unit and recheck dirtiness.
                SharedExceptionPeriodOnBookingUnlockedCheckBox.SetProperty(_ => _.Checked, subItemUnlocked?.Value ?? false);
                SharedExceptionPeriodOnBookingPinCheckBox.SetProperty(_ => _.Checked, subItemPin?.Value ?? false);
                SharedExceptionPeriodOnBookingMemberCheckBox.SetProperty(_ => _.Checked, subItemMembers?.Value ?? false);
            }
        }

        private void DirtyCheck()
        {
            // Before any Conventus setup has been populated, there is no baseline to compare with.
            if (m_PopulatedDriverSetup == null)
            {
                return;
            }

            if (!IsPopulating)
            {
                // IsDirty starts clean and each difference is ORed in, so one differing value is
                // enough to make it dirty.
                IsDirty = false;

                IsDirty |= m_Model.SynchronizationId != m_PopulatedDriverSetup.SynchronizationId;
                IsDirty |= m_Model.UsePhoneNumberAsKey != m_PopulatedDriverSetup.UsePhoneNumberAsKey;
                // The count check catches saved units that were removed, which the loop below
                // cannot see. For example, with 3 saved units and 2 selected, the view is dirty
                // even if both remaining units match.
                IsDirty |= m_Model.Units.ObjectsSelected.Count != m_PopulatedDriverSetup.AdmittanceUnits.Count;

                foreach (ObjectInfoHierarchicSort<uint, string> selectedAdmittanceUnit in m_Model.Units.ObjectsSelected.Cast<ObjectInfoHierarchicSort<uint, string>>())
                {
                    if (selectedAdmittanceUnit is null)
                    {
                        continue;
                    }

                    // A unit counts as unchanged only if the setup has the same resource id under
                    // the same sort id key. Moving a unit to another position therefore makes the
                    // view dirty.
                    if (!m_PopulatedDriverSetup.AdmittanceUnits.Any(u => u.Value.ResourceId == selectedAdmittanceUnit.Id && u.Key == selectedAdmittanceUnit.SortId.Value))
                    {
                        IsDirty = true;
                    }
                    else
                    {
                        // SingleOrDefault throws if two saved units share the same resource id.
                        ImportConventusUnit admittanceUnit = m_PopulatedDriverSetup.AdmittanceUnits.Values.SingleOrDefault(u => u.ResourceId == selectedAdmittanceUnit.Id);
                        if (admittanceUnit != null)
                        {
                            // The count check catches removed groups, and the loop below catches
                            // added or reordered ones.
                            IsDirty |= selectedAdmittanceUnit.SubObjects.Count(m_Model.PersonGroupsList) != admittanceUnit.PersonGroups.Count;
                            if (selectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<uint, long> pgSelected, m_Model.PersonGroupsList))
                            {
                                foreach (ObjectInfoBase<uint, long> oiPersonGroup in pgSelected)
                                {
                                    // Each group must match both the OID and the sort key, so
                                    // changing only the priority order also counts as dirty.
                                    IsDirty |= !admittanceUnit.PersonGroups.Any(pg => pg.Value.OID == oiPersonGroup.Id && pg.Key == oiPersonGroup.SortId.Value);
                                }
                            }
                            IsDirty |= selectedAdmittanceUnit.SubObjects.Count(m_Model.SharedExceptionPeriodsList) != admittanceUnit.SharedExceptionPeriods.Count;
                            if (selectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, long> spSelected, m_Model.SharedExceptionPeriodsList))
                            {
                                foreach (ObjectInfoBase<string, long> oiSharedExceptionPeriod in spSelected)
                                {
                                    // Periods are compared by OID only, so their order never makes
                                    // the view dirty.
                                    IsDirty |= !admittanceUnit.SharedExceptionPeriods.Any(p => p.OID == oiSharedExceptionPeriod.Id);
                                }
                            }
                            if (selectedAdmittanceUnit.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> subItemsSelected, m_Model.SubItemsList))
                            {
                                // A flag is compared only when its entry exists in the unit's
                                // sub-item list.
                                if (subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingUnlocked) is ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemUnlocked)
                                {
                                    IsDirty |= admittanceUnit.SharedExceptionPeriodOnBookingUnlocked != subItemUnlocked.Value;
                                }
                                if (subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingPin) is ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemPin)
                                {
                                    IsDirty |= admittanceUnit.SharedExceptionPeriodOnBookingPin != subItemPin.Value;
                                }
                                if (subItemsSelected.GetObjectFromId(DataExchangeItemIdEnum.SharedExceptionPeriodOnBookingMember) is ObjectInfoVal<string, DataExchangeItemIdEnum, bool> subItemMembers)
                                {
                                    IsDirty |= admittanceUnit.SharedExceptionPeriodOnBookingMember != subItemMembers.Value;
                                }
                            }
                        }
                    }
                }
                
                // Runs after every recomputation, whether the result is dirty or clean.
                NotifyDirtyUpdate();
            }
        }

        #endregion
        #region | Private Methods |

        /// <summary>
        /// Get data grid setup.
        /// </summary>
        /// <param name="handleDoubleClick">Determines whether or not double click is to be handled</param>
        /// <param name="image">Custom image for the data grid row template</param>
        /// <param name="textColumnTitle">Overwrite standard header text</param>
        /// <returns>Data grid setup object</returns>
        private ObjectSelectorSetup GetGridSetup(UniLockObjectType objectType, bool handleDoubleClick, Image image, string textColumnTitle = "")
        {
            // Builds matching grid setups for the selected and available lists: an image column
            // and a name column searchable by string. The name header is textColumnTitle, or a
            // name derived from the object type when that is null or empty. Both setups share one
            // column list but get separate row templates.
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

            //--- Grid columns.
            List<ULXceedColumn> columns = new List<ULXceedColumn>
            {
                 setupFactory.ColumnFactory.GetIconColumn("Image", 0),
                 setupFactory.ColumnFactory.GetTextColumn("Name", string.IsNullOrEmpty(textColumnTitle) ? UniLockFormatUtils.ObjectNameFromType(objectType) : textColumnTitle)
            };

            //--- Selected
            ULXceedGridSetup selGridSetup = new ULXceedGridSetup(
                columns,
                setupFactory.GetDataRowTemplate(columns, handleDoubleClick, true),
                false,
                objectType)
            {
                RowSearchType = RowSearchType.ByString,
                RowSearchFieldName = "Name"
            };

            //--- Available
            ULXceedGridSetup avaGridSetup = new ULXceedGridSetup(
                columns,
                setupFactory.GetDataRowTemplate(columns, handleDoubleClick, true),
                false,
                objectType)
            {
                RowSearchType = RowSearchType.ByString,
                RowSearchFieldName = "Name"
            };

            // The image overload is used only when an image is given. Otherwise the setup is built
            // from the object type and the two grid setups alone.
            return image == null
                ? new ObjectSelectorSetup(objectType, selGridSetup, avaGridSetup)
                : new ObjectSelectorSetup(objectType, selGridSetup, avaGridSetup, image);
        }

        #endregion

        #region | Data handlers |

        private void HandelValidateConnectionProgress(IAsyncTaskProgress progress)
        {
            // The cast throws if the progress data is not DataExchangeValidateConnectionData.
            HandelValidateConnectionData((DataExchangeValidateConnectionData)progress.Data);
        }

        private void HandelValidateConnectionCompleted(IAsyncTaskCompleted completed)
        {
            // Any status other than Completed shows the failed state. Only a completed task's
            // result is read.
            if (completed.Status != AsyncTaskStatus.Completed)
            {
                SetValidateConnectionStatus(DataExchangeValidateStatus.ValidateFailed);
            }
            else
            {
                // The cast throws if the result is not DataExchangeValidateConnectionData.
                HandelValidateConnectionData((DataExchangeValidateConnectionData)completed.Result);
            }
        }

        private void HandelValidateConnectionData(DataExchangeValidateConnectionData data)
        {
            SetValidateConnectionStatus(data.Status);
        }

        /// <summary>
        /// The label is made visible on every status change, including None, for which its text is
        /// empty.
        /// </summary>
        private void SetValidateConnectionStatus(DataExchangeValidateStatus validateStatus)
        {
            ValidateConnectionStatusIndicator.SetProperty(_ => _.Status, ConvertValidateStatus(validateStatus));
            ValidateConnectionLabel.SetProperty(_ => _.Text, GetValidateConnectionDescription(validateStatus));
            ValidateConnectionLabel.SetProperty(_ => _.Visible, true);
        }

        private IOPortStatus ConvertValidateStatus(DataExchangeValidateStatus validateStatus)
        {
            // Each of validating, succeeded and failed maps to its own indicator state. Any other
            // status, such as None, shows Unknown.
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return IOPortStatus.Dissconnecting;
                case DataExchangeValidateStatus.ValidateSucceded:
                    return IOPortStatus.Connected;
                case DataExchangeValidateStatus.ValidateFailed:
                    return IOPortStatus.Disconnected;
                default:
                    return IOPortStatus.Unknown;
            }
        }
        private string GetValidateConnectionDescription(DataExchangeValidateStatus validateStatus)
        {
            // Any status without its own text gives an empty string, which leaves the label blank.
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return UnilockResources.DATA_EXCHANGE_VALIDATING;
                case DataExchangeValidateStatus.ValidateSucceded:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_SYNC_ID_SUCCEEDED;
                case DataExchangeValidateStatus.ValidateFailed:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_SYNC_ID_FAILED;
                default:
                    return string.Empty;
            }
        }

        private void HandelUnitsAvailableUpdateCompleted(IAsyncTaskCompleted completed)
        {
            // validateOk stays false unless the task completed and the returned data reports
            // success.
            bool validateOk = false;
            DataExchangeObjectsData<ExchangeExternalResourceId> data = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                data = (DataExchangeObjectsData<ExchangeExternalResourceId>)completed.Result;
                validateOk = data.Status;
            }

            if (validateOk)
            {
                InitUnitsAvailable(data.Objects);
            }
            else
            {
                // On failure, the message box also receives the task's exception, if any.
                UMessageBox.Show(UnilockResources.CONVENTUS_GET_UNITS_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, null, completed.Exception);
            }
        }

        private void InitUnitsAvailable(List<ExchangeExternalResourceId> unitsAvailable)
        {
            // A null list leaves the available units as they are.
            if (unitsAvailable == null)
            {
                return;
            }

            // Each available unit takes its external resource id as its id, the units view's image
            // and its name.
            List<ObjectInfo<string>> oiUnits = unitsAvailable.Select(oa => new ObjectInfo<string>(oa.ResourceId, m_AdmittanceUnitsView.Image, oa.Name)).ToList();

            // Only the available list is unbound for the swap, so the selected units stay as they
            // are.
            m_AdmittanceUnitsView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.Units.Init(oiUnits, true);
            // Recomputes the selector buttons for the new available list.
            m_AdmittanceUnitsView.SetButtonsEnabling();
        }
        #endregion
    }
}
