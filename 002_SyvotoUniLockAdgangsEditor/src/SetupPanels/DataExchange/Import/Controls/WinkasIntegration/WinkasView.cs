/*
 * Provides the settings panel for a Winkas import driver: the login fields, connection validation,
 * and a list of booking resources that each carry their own person groups and shared exception
 * periods. Control data flows one way through an MVC trio. UI events go through the controller
 * into the model. The model's Updated event writes values back to the boxes. The IsPopulating flag
 * keeps these programmatic writes from feeding back into the controller. Populate loads a saved
 * driver setup and keeps it as the baseline for DirtyCheck. Persist writes the model back into a
 * driver setup. The slow server calls (validate connection, reload resources) run through the
 * async task starter and finish in the Handel… callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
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
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.MVC;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasView : DataExchangeViewBase<IWinkasModel, IWinkasController, IImportDriverSetupWinkas>, IWinkasView
    {
        /// <summary>
        /// Two-list selector for booking resources, built in the constructor over the shared
        /// model's and controller's Resources. Its current row in the selected list decides which
        /// resource the two sub-selectors edit.
        /// </summary>
        private readonly IObjectSelectorViewSortGeneral<uint, string> m_BookingResourcesView;

        #region UI_Controls

        #region UI_Controls_Event
        
        private TextBox tb_Username;
        private UlPasswordTextBox ptb_Password;
        private TextBox tb_LicenseNumber;
        private Button b_ValidateConnection;
        private UExternalResourceSelector ers_BookingResources;
        private ULTextBox ultb_BookingHighlightedResource;
        
        private UObjectSelector os_BookingPersonGroups;
        private UObjectSelector os_BookingSharedExceptionPeriods;

        #endregion UI_Controls_Event

        #region UI_Controls_Get

        /// <summary>
        /// Setting this re-applies the flag to every control it reaches. The two sub-selectors are
        /// enabled only while at least one resource is selected, because they have no resource to
        /// attach their choices to otherwise.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;

                m_BookingResourcesView.Enabled = Enabled;

                ObjectUtils.SetProperty(UsernameTextBox, "Enabled", Enabled);
                ObjectUtils.SetProperty(PasswordTextBox, "Enabled", Enabled);
                ObjectUtils.SetProperty(LicenseNumberTextBox, "Enabled", Enabled);
                ObjectUtils.SetProperty(ValidateConnectionButton, "Enabled", Enabled);

                if (ObjectUtils.GetProperty(out IObjectSelectorViewBase view1, BookingPersonGroupsSelector, "View"))
                {
                    view1.Enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();
                }
                if (ObjectUtils.GetProperty(out IObjectSelectorViewBase view2, BookingSharedExceptionPeriodsSelector, "View"))
                {
                    view2.Enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();
                }
            }
        }

        public TextBox UsernameTextBox
        {
            get { return tb_Username; }
            set
            {
                // Delegates compare equal when they share target and method, so removing a fresh
                // EventHandler detaches the one added earlier. Assigning the same box twice
                // therefore leaves one subscription, not two.
                ObjectUtils.RemoveEventHandler(tb_Username, "TextChanged", new EventHandler(UiOnUsernameChanged));
                tb_Username = value;
                ObjectUtils.AddEventHandler(tb_Username, "TextChanged", new EventHandler(UiOnUsernameChanged));

                // A control assigned after Enabled was set picks up the current state here rather
                // than keeping its designer default.
                ObjectUtils.SetProperty(tb_Username, "Enabled", Enabled);
            }
        }

        public UlPasswordTextBox PasswordTextBox
        {
            get { return ptb_Password; }
            set
            {
                ObjectUtils.RemoveEventHandler(ptb_Password, "PasswordChanged", new EventHandler(UiOnPasswordChanged));
                ptb_Password = value;
                ObjectUtils.AddEventHandler(ptb_Password, "PasswordChanged", new EventHandler(UiOnPasswordChanged));

                ObjectUtils.SetProperty(ptb_Password, "Enabled", Enabled);

                // Before Populate there is no driver setup to read the encryption flag from.
                // Populate calls SetPasswordChar again once one is known.
                SetPasswordChar();
            }
        }

        public TextBox LicenseNumberTextBox
        {
            get { return tb_LicenseNumber; }
            set
            {
                ObjectUtils.RemoveEventHandler(tb_LicenseNumber, "TextChanged", new EventHandler(UiOnLicenseNumberChanged));
                tb_LicenseNumber = value;
                ObjectUtils.AddEventHandler(tb_LicenseNumber, "TextChanged", new EventHandler(UiOnLicenseNumberChanged));

                ObjectUtils.SetProperty(tb_LicenseNumber, "Enabled", Enabled);
            }
        }

        public Button ValidateConnectionButton
        {
            get { return b_ValidateConnection; }
            set
            {
                ObjectUtils.RemoveEventHandler(b_ValidateConnection, "Click", new EventHandler(UiOnValidateConnection));
                b_ValidateConnection = value;
                ObjectUtils.AddEventHandler(b_ValidateConnection, "Click", new EventHandler(UiOnValidateConnection));

                ObjectUtils.SetProperty(b_ValidateConnection, "Enabled", Enabled);
            }
        }

        public StatusIndicator ValidateConnectionStatusIndicator { get; set; }

        public Label ValidateConnectionLabel { get; set; }

        public UExternalResourceSelector BookingResourcesSelector
        {
            get { return ers_BookingResources; }
            set
            {
                ers_BookingResources = value;
                // The selector control gets the view built in the constructor, so the control and
                // this class share one view and its events.
                ObjectUtils.InvokeMethod(ers_BookingResources, "InitView", m_BookingResourcesView);
            }
        }

        public ULTextBox BookingHighlightedResourceUlTextBox
        {
            get { return ultb_BookingHighlightedResource; }
            set
            {
                ultb_BookingHighlightedResource = value;
                // Kept disabled as a read-only label for the current resource's name.
                // OverrideDisabledStyle and the colours stop it from looking greyed out.
                ObjectUtils.SetProperty(ultb_BookingHighlightedResource, "Enabled", false);
                ObjectUtils.SetProperty(ultb_BookingHighlightedResource, "OverrideDisabledStyle", true);
                ObjectUtils.SetProperty(ultb_BookingHighlightedResource, "ForeColor", Color.Navy);
                ObjectUtils.SetProperty(ultb_BookingHighlightedResource, "BackColor", SystemColors.Control);
            }
        }

        public UObjectSelector BookingPersonGroupsSelector
        {
            get { return os_BookingPersonGroups; }
            set
            {
                // Handlers are unhooked from the old view before it is replaced, so a replaced
                // selector no longer raises updates into this class.
                if (os_BookingPersonGroups?.View != null)
                {
                    os_BookingPersonGroups.View.Updated -= UiOnPersonGroupsUpdated;
                    os_BookingPersonGroups.View.JumpToObject -= NotifyJumpToObject;
                }

                os_BookingPersonGroups = value;
                // Assigning null only detaches the old selector; nothing else is set up.
                if (os_BookingPersonGroups == null) { return; }
                // Person groups use the sortable view because their order matters: Persist and
                // DirtyCheck key each group by its SortId, which forms the priority order.
                os_BookingPersonGroups.InitView(new ObjectSelectorViewSort<long>());
                os_BookingPersonGroups.View.Setup(GetGridSetup(UniLockObjectType.PersonGroup, true, null));
                os_BookingPersonGroups.View.AvailableObjectDescription = "Valgbare persongrupper";
                os_BookingPersonGroups.View.SelectedObjectDescription = "Valgte persongrupper";
                os_BookingPersonGroups.View.JumpButtonsVisible = true;
                os_BookingPersonGroups.View.Enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();
                os_BookingPersonGroups.View.Updated += UiOnPersonGroupsUpdated;
                os_BookingPersonGroups.View.JumpToObject += NotifyJumpToObject;
            }
        }

        public UObjectSelector BookingSharedExceptionPeriodsSelector
        {
            get { return os_BookingSharedExceptionPeriods; }
            set
            {
                if (os_BookingSharedExceptionPeriods?.View != null)
                {
                    os_BookingSharedExceptionPeriods.View.Updated -= UiOnSharedExceptionPeriodsUpdated;
                    os_BookingSharedExceptionPeriods.View.JumpToObject -= NotifyJumpToObject;
                }

                os_BookingSharedExceptionPeriods = value;
                if (os_BookingSharedExceptionPeriods == null) { return; }
                // Shared exception periods use the plain, unsorted view. Persist stores them as an
                // ordinary list, and DirtyCheck compares only their ids.
                os_BookingSharedExceptionPeriods.InitView(new ObjectSelectorView<long>());
                os_BookingSharedExceptionPeriods.View.Setup(GetGridSetup(UniLockObjectType.SharedExceptionPeriod, true, null));
                os_BookingSharedExceptionPeriods.View.JumpButtonsVisible = true;
                os_BookingSharedExceptionPeriods.View.AvailableObjectDescription = "Valgbare delte undtagelsesperioder";
                os_BookingSharedExceptionPeriods.View.SelectedObjectDescription = "Valgte delte undtagelsesperioder";
                os_BookingSharedExceptionPeriods.View.Enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();
                os_BookingSharedExceptionPeriods.View.Updated += UiOnSharedExceptionPeriodsUpdated;
                os_BookingSharedExceptionPeriods.View.JumpToObject += NotifyJumpToObject;
            }
        }

        #endregion UI_Controls_Get

        #endregion UI_Controls

        #region Class_Init

        /// <summary>
        /// The public constructor creates the model. The private one passes that same instance to
        /// the base class and to the controller, so controller changes land in the model that this
        /// view reads.
        /// </summary>
        public WinkasView() : this(new WinkasModel()) { }

        private WinkasView(WinkasModel model) : base(model, new WinkasController(model))
        {
            // Model updates (for example after Populate or a controller setter) are pushed back
            // into the text boxes by UiOnModelUpdated.
            m_Model.Updated += UiOnModelUpdated;

            m_BookingResourcesView = new ObjectSelectorViewSortGeneral<uint, string, IObjectSelectorModelHierarchic<uint, string, IObjectContainerSort<uint, string>>>(m_Model.Resources, m_Controller.Resources);
            m_BookingResourcesView.Setup(GetGridSetup(UniLockObjectType.UniLockSystem, false, Properties.Resources.IMG153_Door_Closed_Gray_16x16));
            m_BookingResourcesView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.WINKAS_RESOURCES);
            m_BookingResourcesView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.WINKAS_RESOURCES);
            // Moving a resource to the selected list makes it current at once, so the
            // sub-selectors switch straight to it.
            m_BookingResourcesView.SetCurrentOnSelect = true; // Set CurrentObject when moved from available to selected
            m_BookingResourcesView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_BookingResourcesView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_BookingResourcesView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;
            // Reload is raised by the resource view and triggers a server fetch of the available
            // Winkas resources.
            m_BookingResourcesView.Reload += UiOnReloadResources;
            m_BookingResourcesView.Validated += UiOnResourceValidated;
        }

        #endregion Class_Init

        #region Region_External
        
        /// <summary>
        /// Fills both sub-selectors with the objects that can be picked. Each list is also
        /// registered on the resources model under its list key, so every resource can later hold a
        /// subset of it.
        /// </summary>
        public void Init(
            IEnumerable<dbPersonGruppe> personGroups,
            IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods)
        {
            // If either list is null, the method returns before touching either selector, so
            // neither gets initialised.
            if (personGroups == null) { return; }
            if (sharedExceptionPeriods == null) { return; }
            
            if (ObjectUtils.GetProperty(out IObjectSelectorViewSort<long> bpgView, BookingPersonGroupsSelector, "View"))
            {
                // Each entry reuses the view's own image so rows match the grid's icon column.
                List<ObjectInfo<long>> personGroupsOIs = personGroups
                    .Select(pg => new ObjectInfo<long>(pg.OID, bpgView.Image, pg.ObjectName))
                    .ToList();
                // The model and the view receive the same list instance. Sub-object ids stored per
                // resource later refer to these OIDs.
                m_Model.Resources.InitSub(m_Model.PersonGroupsList, personGroupsOIs, true);
                bpgView.Init(personGroupsOIs);
            }

            if (ObjectUtils.GetProperty(out IObjectSelectorView<long> bsepView, BookingSharedExceptionPeriodsSelector, "View"))
            {
                List<ObjectInfo<long>> sharedExceptionPeriodsOIs = sharedExceptionPeriods
                    .Select(sep => new ObjectInfo<long>(sep.OID, bsepView.Image, sep.ObjectName))
                    .ToList();
                m_Model.Resources.InitSub(m_Model.SharedExceptionPeriodsList, sharedExceptionPeriodsOIs, true);
                bsepView.Init(sharedExceptionPeriodsOIs);
            }
        }

        /// <summary>
        /// Loads a saved driver setup into the model and UI and keeps it as the clean baseline that
        /// DirtyCheck compares against.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                // While true, the text box handlers, UiOnCurrentObjectChanged and DirtyCheck
                // ignore the many changes this method causes.
                IsPopulating = true;

                // Both resource lists are unbound during the reload so the grid does not follow
                // each intermediate model change. The finally block rebinds them even if a step
                // throws.
                m_BookingResourcesView.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                Reset();
                // A setup of any other type becomes null here. Later steps read
                // m_PopulatedDriverSetup and so see no baseline.
                m_PopulatedDriverSetup = driverSetup as IImportDriverSetupWinkas;
                SetPasswordChar();

                m_Model.Populate(m_PopulatedDriverSetup, m_BookingResourcesView.Image);
                m_Model.IsUpdated();

                // Loads the current resource's person groups and periods into the sub-selectors,
                // which were emptied by the reset.
                PopulateResourceSubObjects();

                m_BookingResourcesView.SetButtonsEnabling();
            }
            finally
            {
                m_BookingResourcesView.Bind();
                // IsPopulating is cleared before InitCurrentRow. If that call raises
                // CurrentObjectChanged, the handler is no longer suppressed and reloads the
                // sub-selectors for the chosen row.
                IsPopulating = false;
                m_BookingResourcesView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected);
                // Runs with populating off. Right after a load the model should equal the
                // baseline, so this normally reports not dirty.
                DirtyCheck();
            }
        }

        /// <summary>
        /// Copies the model into the given setup and returns OK in every case. A setup of another
        /// type is left unchanged.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            if (driverSetup is IImportDriverSetupWinkas driverSetupWinkas)
            {
                driverSetupWinkas.Username = m_Model.Username;
                driverSetupWinkas.Password = m_Model.Password;
                driverSetupWinkas.LicenseNumber = m_Model.LicenseNumber;

                // The resource list is rebuilt from scratch, so resources removed in the UI
                // disappear from the saved setup.
                driverSetupWinkas.BookingResources.Clear();
                foreach (ObjectInfoBase<uint, string> selectedObject in m_Model.Resources.ObjectsSelected)
                {
                    // Only hierarchic sortable entries are saved; any other kind of selected entry
                    // is skipped.
                    if (selectedObject is ObjectInfoHierarchicSort<uint, string> oh)
                    {
                        // The SortedList keys each group by its sort position, so the saved groups
                        // come out in priority order. SortedList.Add throws if two groups in one
                        // resource share a sort id.
                        var prioritizedPersonGroups = new SortedList<uint, ImportSubObjectPrioritized>();
                        var sharedExceptionPeriods = new List<ImportSubObject>();

                        if (oh.SubObjects.TryGet(out IObjectContainer<uint, long> personGroups, m_Model.PersonGroupsList))
                        {
                            foreach (var personGroup in personGroups)
                            {
                                prioritizedPersonGroups.Add(personGroup.SortId.Value, new ImportSubObjectPrioritized(personGroup.Id));
                            }
                        }

                        if (oh.SubObjects.TryGet(out IObjectContainer<string, long> sharedExceptionPeriodsSO, m_Model.SharedExceptionPeriodsList))
                        {
                            // Periods keep only their id; their order is not stored.
                            sharedExceptionPeriods = sharedExceptionPeriodsSO.Select(p => new ImportSubObject(p.Id)).ToList();
                        }

                        // The resource's own sort position is the key, so the resource order in
                        // the UI is saved as well.
                        driverSetupWinkas.BookingResources.Add(
                            oh.SortId.Value,
                            new ImportWinkasResource(0, oh.Id, oh.Name, prioritizedPersonGroups, sharedExceptionPeriods));
                    }
                }
            }

            return UniLockDBResult.OK;
        }
        #endregion Region_External

        #region Region_Update

        #region Event
        private void UiOnUsernameChanged(object sender, EventArgs e)
        {
            // Writes made by Populate or UiOnModelUpdated are skipped, so the controller only
            // hears about typing by the user.
            if (!IsPopulating)
            {
                if (ObjectUtils.GetProperty(out string username, UsernameTextBox, "Text"))
                {
                    m_Controller.SetUsername(username);
                }
            }
        }

        private void UiOnPasswordChanged(object sender, EventArgs e)
        {
            if (!IsPopulating)
            {
                if (ObjectUtils.GetProperty(out string password, PasswordTextBox, "Password"))
                {
                    m_Controller.SetPassword(password);
                }
            }
        }

        private void UiOnLicenseNumberChanged(object sender, EventArgs e)
        {
            if (!IsPopulating)
            {
                if (ObjectUtils.GetProperty(out string licenseNumber, LicenseNumberTextBox, "Text"))
                {
                    m_Controller.SetLicenseNumber(licenseNumber);
                }
            }
        }

        /// <summary>
        /// Asks the server to test the stored Winkas connection for this channel and shows the
        /// progress and outcome next to the button.
        /// </summary>
        private void UiOnValidateConnection(object sender, EventArgs e)
        {
            try
            {
                // The server call receives only the channel number, so it tests the saved
                // settings. Unsaved edits would not be tested, and the user is asked to save
                // first.
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle);
                    return;
                }

                // Resets the indicator to the enum's default value. Unless that default is one of
                // the three handled members, the indicator shows DontCare and the label text is
                // empty.
                SetValidateConnectionStatus(default(DataExchangeValidateStatus));
                AsyncTaskStatus taskStatus = m_AsyncTaskStarter.Start(
                    () => ULServiceClient.UniqueInstance.Data.WinkasValidateConnection(m_PopulatedDriverSetup.Info.Id.ChannelNumber),
                    0,
                    HandelValidateConnectionProgress,
                    HandelValidateConnectionCompleted);

                // Processing is shown only once the task has really started. A task that could not
                // start is reported as Invalid straight away.
                if (taskStatus == AsyncTaskStatus.Started)
                {
                    SetValidateConnectionStatus(DataExchangeValidateStatus.Processing);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("WinkasView::UiOnValidateConnection failed");
                    SetValidateConnectionStatus(DataExchangeValidateStatus.Invalid);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only traced; the indicator keeps whatever state was set last.
                SyvotoTrace.Tracer.TraceError("WinkasView::UiOnValidateConnection  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Fetches the available resources from the server for the saved channel. The same
        /// save-first rule applies because only the channel number is sent.
        /// </summary>
        private void UiOnReloadResources(object sender, EventArgs e)
        {
            if (IsViewDirty() || IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle);
                return;
            }

            AsyncTaskStatus taskStatus = m_AsyncTaskStarter.Start(
                () => ULServiceClient.UniqueInstance.Data.WinkasGetResources(m_PopulatedDriverSetup.Info.Id.ChannelNumber),
                0,
                null,
                HandelResourcesAvailableUpdateCompleted);

            if (taskStatus == AsyncTaskStatus.Started)
            {
                // The available list is cleared while the fetch runs.
                // HandelResourcesAvailableUpdateCompleted fills it when the result arrives.
                InitResourcesAvailable(new List<ExchangeExternalResourceId>());
                return;
            }

            SyvotoTrace.Tracer.TraceWarning("WinkasView::UiOnReloadResources failed");
            UMessageBox.Show(UnilockResources.WINKAS_GET_RESOURCES_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Saves the person group choice for the current resource. The view returns sort position →
        /// (id, name), and only the id is passed on, keyed by position, so the controller receives
        /// the priority order.
        /// </summary>
        private void UiOnPersonGroupsUpdated(object sender, EventArgs e)
        {
            if (ObjectUtils.GetProperty(out IObjectSelectorViewSort<long> view, BookingPersonGroupsSelector, "View"))
            {
                view.Persist(out Dictionary<UInt32, Tuple<long, string>> selectedObjects);
                m_Controller.UpdateCurrentResource(
                    DataExchangeSetupType.UniLock,
                    selectedObjects.ToDictionary(so => so.Key, so => so.Value.Item1));

                DirtyCheck();
            }
        }

        /// <summary>
        /// Only a too-long resource name produces a message. Other validation results are ignored
        /// here.
        /// </summary>
        private static void UiOnResourceValidated(object sender, ValidationResultEventArgs e)
        {
            if (e.ValidationResult is ExternalResourceNameTooLong erntl)
            {
                UMessageBox.Show(
                    string.Format(
                        UnilockResources.DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG,
                        UnilockResources.WINKAS_RESOURCE,
                        erntl.ObjectName,
                        erntl.MaxNameLength),
                    UnilockResources.Global_UniLockNetTitle);
            }
        }

        private void UiOnSharedExceptionPeriodsUpdated(object sender, EventArgs e)
        {
            if (ObjectUtils.GetProperty(out IObjectSelectorView<long> view, BookingSharedExceptionPeriodsSelector, "View"))
            {
                // For periods only the list of chosen ids is passed on; there is no ordering.
                view.Persist(out List<long> selectedObjects);
                m_Controller.UpdateCurrentResource(DataExchangeSetupType.UniLock, selectedObjects);

                DirtyCheck();
            }
        }

        /// <summary>
        /// Copies the model's credentials into the boxes. IsPopulating is forced on during the
        /// writes so the box change handlers do not call the controller and start a loop.
        /// </summary>
        private void UiOnModelUpdated(object sender, EventArgs e)
        {
            bool isPopulating = IsPopulating;
            try
            {
                IsPopulating = true;
                ObjectUtils.SetProperty(UsernameTextBox, "Text", m_Model.Username);
                ObjectUtils.SetProperty(PasswordTextBox, "Password", m_Model.Password);
                ObjectUtils.SetProperty(LicenseNumberTextBox, "Text", m_Model.LicenseNumber);
            }
            finally
            {
                // The earlier value is restored rather than set to false, so a model update raised
                // inside Populate does not end its populating state early.
                IsPopulating = isPopulating;
                DirtyCheck();
            }
        }

        /// <summary>
        /// Tracks how many rows are highlighted in the selected resources list and switches the
        /// sub-selectors to match.
        /// </summary>
        private void UiOnHighlightingUpdated(object sender, HighlightingUpdatedEventArgs e)
        {
            if (e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                // Zero or one highlighted row counts as a single current resource. For example,
                // three highlighted rows give false, and both sub-selectors are deactivated and
                // disabled because they edit only one resource at a time.
                bool isCurrentObject = e.RowsCount <= 1;
                bool enabled = isCurrentObject && Enabled && m_Model.Resources.ObjectsSelected.Any();

                // The name text comes from the base helper, given whether a single resource is
                // current.
                ObjectUtils.SetProperty(BookingHighlightedResourceUlTextBox, "Text", GetCurrentObjectSelectedName(isCurrentObject, m_Model.Resources));

                if (ObjectUtils.GetProperty(out IObjectSelectorViewBase personGroupSelector, BookingPersonGroupsSelector, "View"))
                {
                    personGroupSelector.Activated = isCurrentObject;
                    personGroupSelector.Enabled = enabled;
                }

                if (ObjectUtils.GetProperty(out IObjectSelectorViewBase sharedExceptionSelector, BookingSharedExceptionPeriodsSelector, "View"))
                {
                    sharedExceptionSelector.Activated = isCurrentObject;
                    sharedExceptionSelector.Enabled = enabled;
                }
            }
        }

        private void UiOnCurrentObjectChanged(object sender, CurrentObjectChangedEventArgs e)
        {
            // During Populate, changes of current row are ignored; Populate loads the sub-objects
            // itself once.
            if (!IsPopulating)
            {
                if (e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
                {
                    // Moving to another selected resource reloads both sub-selectors with that
                    // resource's own choices.
                    PopulateResourceSubObjects();
                }
            }
        }

        /// <summary>
        /// Selecting or removing resources can empty or fill the selected list, so the
        /// sub-selectors' enabling is recalculated on every change.
        /// </summary>
        private void UiOnSelectedObjectsChanged(object sender, EventArgs e)
        {
            bool enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();

            if (ObjectUtils.GetProperty(out IObjectSelectorViewBase personGroupSelector, BookingPersonGroupsSelector, "View"))
            {
                personGroupSelector.Enabled = enabled;
            }

            if (ObjectUtils.GetProperty(out IObjectSelectorViewBase sharedExceptionSelector, BookingSharedExceptionPeriodsSelector, "View"))
            {
                sharedExceptionSelector.Enabled = enabled;
            }
        }

        #endregion Event
        
        /// <summary>
        /// Shows the current selected resource's stored person groups and periods in the two
        /// sub-selectors.
        /// </summary>
        private void PopulateResourceSubObjects()
        {
            ObjectInfoHierarchicSort<uint, string> oh = m_Model.Resources.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();

            if (ObjectUtils.GetProperty(out IObjectSelectorViewSort<long> pgView, BookingPersonGroupsSelector, "View"))
            {
                HashSet<long> personGroups;
                // With no current resource, or no stored container for the list, an empty set is
                // used, so the selector shows nothing chosen instead of keeping the previous
                // resource's choices.
                if (oh == null || oh.SubObjects.TryGet(out IObjectContainer<uint, long> pgSO, m_Model.PersonGroupsList) == false)
                {
                    personGroups = new HashSet<long>();
                }
                else
                {
                    personGroups = new HashSet<long>(pgSO.Select(p => p.Id));
                }

                pgView.Populate(personGroups);
            }

            if (ObjectUtils.GetProperty(out IObjectSelectorView<long> sepView, BookingSharedExceptionPeriodsSelector, "View"))
            {
                HashSet<long> sharedExceptionPeriods;
                if (oh == null || oh.SubObjects.TryGet(out IObjectContainer<string, long> sepSO, m_Model.SharedExceptionPeriodsList) == false)
                {
                    sharedExceptionPeriods = new HashSet<long>();
                }
                else
                {
                    sharedExceptionPeriods = new HashSet<long>(sepSO.Select(p => p.Id));
                }

                sepView.Populate(sharedExceptionPeriods);
            }

        }

        /// <summary>
        /// Sets IsDirty by comparing the model with the baseline kept by Populate, then notifies.
        /// Nothing happens before a setup has been populated or while populating.
        /// </summary>
        private void DirtyCheck()
        {
            if (m_PopulatedDriverSetup == null) { return; }

            if (!IsPopulating)
            {
                // Reset first, then every check can only switch it on, so one difference is
                // enough.
                IsDirty = false;

                IsDirty |= m_Model.Username != m_PopulatedDriverSetup.Username;
                IsDirty |= m_Model.Password != m_PopulatedDriverSetup.Password;
                IsDirty |= m_Model.LicenseNumber != m_PopulatedDriverSetup.LicenseNumber;
                // Comparing the counts catches resources that were removed, which the loop below,
                // running only over selected items, would miss.
                IsDirty |= m_Model.Resources.ObjectsSelected.Count != m_PopulatedDriverSetup.BookingResources.Count;
                foreach (ObjectInfoHierarchicSort<uint, string> selectedBookingResource in m_Model.Resources.ObjectsSelected.Cast<ObjectInfoHierarchicSort<uint, string>>())
                {
                    if (selectedBookingResource != null)
                    {
                        // A resource must appear in the baseline with the same id under the same
                        // sort key. For example, baseline {1: A, 2: B} against selected B at 1 and
                        // A at 2 matches neither, so changing the order alone makes the setup
                        // dirty.
                        if (!m_PopulatedDriverSetup.BookingResources
                            .Any(r => r.Value.ResourceId == selectedBookingResource.Id && r.Key == selectedBookingResource.SortId.Value))
                        {
                            IsDirty = true;
                            // Once this resource is known to differ, its sub-object checks are
                            // skipped.
                            continue;
                        }

                        ImportWinkasResource populatedBookingResource = m_PopulatedDriverSetup.BookingResources
                            .Values.SingleOrDefault(r => r.ResourceId == selectedBookingResource.Id);

                        if (populatedBookingResource != null)
                        {
                            IsDirty |= selectedBookingResource.SubObjects.Count(m_Model.PersonGroupsList) != populatedBookingResource.PersonGroups.Count;
                            if (selectedBookingResource.SubObjects.TryGet(out IObjectContainer<uint, long> personGroups, m_Model.PersonGroupsList))
                            {
                                foreach (var oiPersonGroup in personGroups)
                                {
                                    // A person group matches only with the same OID and the same
                                    // priority key, so reordering groups also counts as a change.
                                    IsDirty |= !populatedBookingResource.PersonGroups
                                        .Any(g => g.Value.OID == oiPersonGroup.Id && g.Key == oiPersonGroup.SortId.Value);
                                }
                            }

                            IsDirty |= selectedBookingResource.SubObjects.Count(m_Model.SharedExceptionPeriodsList) != populatedBookingResource.SharedExceptionPeriods.Count;
                            if (selectedBookingResource.SubObjects.TryGet(out IObjectContainer<string, long> sharedExceptionPeriods, m_Model.SharedExceptionPeriodsList))
                            {
                                foreach (var oiSharedExceptionPeriod in sharedExceptionPeriods)
                                {
                                    // Periods are matched by OID only, so their order never makes
                                    // the setup dirty.
                                    IsDirty |= !populatedBookingResource.SharedExceptionPeriods
                                        .Any(p => p.OID == oiSharedExceptionPeriod.Id);
                                }
                            }
                        }
                    }
                }

                NotifyDirtyUpdate();
            }
        }

        /// <summary>
        /// Builds the grid setup used by every selector in this class: an icon column plus a Name
        /// column that is searchable by row and by column.
        /// </summary>
        private ObjectSelectorSetup GetGridSetup(
            UniLockObjectType objectType,
            bool handleDoubleClick,
            Image image,
            String textColumnTitle = "")
        {
            // The two grid setups below are built with the same columns and search settings;
            // ObjectSelectorSetup receives both.
            var grandSetupFactory = new ULXceedGridSetupFactory();

            var columns = new List<ULXceedColumn>
            {
                grandSetupFactory.ColumnFactory.GetIconColumn("Image"),
                grandSetupFactory.ColumnFactory.GetTextColumn("Name",
                    string.IsNullOrEmpty(textColumnTitle) ? UniLockFormatUtils.ObjectNameFromType(objectType) : textColumnTitle)
            };
            var rowSearchSetup = new ULXceedGridSetup(columns, grandSetupFactory.GetDataRowTemplate(columns, handleDoubleClick, true), false, objectType)
            {
                RowSearchType = RowSearchType.Combined,
                RowSearchFieldName = "Name"
            };
            var columnSearchSetup = new ULXceedGridSetup(columns, grandSetupFactory.GetDataRowTemplate(columns, handleDoubleClick, true), false, objectType)
            {
                RowSearchType = RowSearchType.Combined,
                RowSearchFieldName = "Name"
            };

            // Only the resource view passes an image; the sub-selectors use the overload without
            // one.
            return image == null
                ? new ObjectSelectorSetup(objectType, rowSearchSetup, columnSearchSetup)
                : new ObjectSelectorSetup(objectType, rowSearchSetup, columnSearchSetup, image);
        }

        #region Validation
        
        /// <summary>
        /// Progress reports go through the same path as the final result, so the indicator can
        /// change state before the task ends.
        /// </summary>
        private void HandelValidateConnectionProgress(IAsyncTaskProgress progress)
        {
            HandelValidateConnectionData(progress.Data as DataExchangeValidateConnectionData);
        }

        private void HandelValidateConnectionCompleted(IAsyncTaskCompleted completed)
        {
            // A task that was cancelled or failed is shown as Invalid, not left at Processing.
            if (completed.Status != AsyncTaskStatus.Completed)
            {
                SetValidateConnectionStatus(DataExchangeValidateStatus.Invalid);
                return;
            }

            HandelValidateConnectionData(completed.Result as DataExchangeValidateConnectionData);
        }

        private void HandelValidateConnectionData(DataExchangeValidateConnectionData data)
        {
            SetValidateConnectionStatus(data.Status);
        }

        private void SetValidateConnectionStatus(DataExchangeValidateStatus validateStatus)
        {
            ObjectUtils.SetProperty(ValidateConnectionStatusIndicator, "Status", ConvertValidateStatus(validateStatus));
            ObjectUtils.SetProperty(ValidateConnectionLabel, "Text", GetValidateConnectionDescription(validateStatus));
            ObjectUtils.SetProperty(ValidateConnectionLabel, "Visible", true);
        }

        /// <summary>
        /// Maps validation states onto the shared status indicator: Processing → In, Valid → Valid,
        /// Invalid → Locked. Any other value → DontCare.
        /// </summary>
        private IOPortStatus ConvertValidateStatus(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Processing:
                    return IOPortStatus.In;

                case DataExchangeValidateStatus.Valid:
                    return IOPortStatus.Valid;

                case DataExchangeValidateStatus.Invalid:
                    return IOPortStatus.Locked;
            }

            return IOPortStatus.DontCare;
        }

        /// <summary>
        /// Label text for each state. Values not listed give an empty string, matching DontCare
        /// above.
        /// </summary>
        private string GetValidateConnectionDescription(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Processing:
                    return UnilockResources.DATA_EXCHANGE_VALIDATING;

                case DataExchangeValidateStatus.Valid:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_SYNC_ID_SUCCEEDED;

                case DataExchangeValidateStatus.Invalid:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_SYNC_ID_FAILED;
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles the end of a resource fetch. The available list is refreshed only when the task
        /// completed and the returned data reports success. In every other case an error message is
        /// shown with the task's exception, and the list stays empty as UiOnReloadResources left
        /// it.
        /// </summary>
        private void HandelResourcesAvailableUpdateCompleted(IAsyncTaskCompleted completed)
        {
            bool status = false;

            DataExchangeObjectsData<ExchangeExternalResourceId> resourcesData = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                resourcesData = completed.Result as DataExchangeObjectsData<ExchangeExternalResourceId>;
                status = resourcesData.Status;
            }

            if (status)
            {
                InitResourcesAvailable(resourcesData.Objects);
            }
            else
            {
                UMessageBox.Show(UnilockResources.WINKAS_GET_RESOURCES_FAILED, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, null, completed.Exception);
            }
        }

        /// <summary>
        /// Replaces the available resources with the given external ones. A null argument leaves
        /// the list as it is.
        /// </summary>
        private void InitResourcesAvailable(IEnumerable<ExchangeExternalResourceId> resourcesAvailable)
        {
            if (resourcesAvailable == null) { return; }

            var objectList = resourcesAvailable
                .Select(oa => new ObjectInfo<string>(oa.ResourceId, m_BookingResourcesView.Image, oa.Name))
                .ToList();

            // Only the available list is unbound; the selected list stays bound so the user's
            // current choices keep showing.
            m_BookingResourcesView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.Resources.Init(objectList, true);
            m_BookingResourcesView.SetButtonsEnabling();
        }

        #endregion Validation

        /// <summary>
        /// Applies the setup's UseEncryption flag to the password box, setting both Encrypt and
        /// UseHashing. If the flag cannot be read, the box keeps its current settings.
        /// </summary>
        private void SetPasswordChar()
        {
            if (ObjectUtils.GetProperty(out bool useEncryption, m_PopulatedDriverSetup, "UseEncryption"))
            {
                ObjectUtils.SetProperty(ptb_Password, "Encrypt", useEncryption);
                ObjectUtils.SetProperty(ptb_Password, "UseHashing", useEncryption);
            }
        }

        #endregion Region_Update
    }
}
