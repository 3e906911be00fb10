/*
 * Edits the Pronestor import driver setup in a WinForms panel: network credential, connection,
 * location ids, the chosen booking rooms and, for each room, its shared exception periods and
 * pre/post minutes. Each control setter swaps change handlers onto the new control, and user edits
 * go to the controller only while IsPopulating is false. The model's Updated event writes the
 * values back into the controls and recomputes which controls are enabled. Populate loads a driver
 * setup into the model and keeps it as the baseline that DirtyCheck compares against, and Persist
 * copies the model back into a setup. Validating the connection and reloading rooms call the
 * server asynchronously with the stored setup's channel number, so both are refused while there
 * are unsaved changes.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
    using Syvoto.UniLock.AdgangsEditor.Properties;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.MVC;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Common.UnilockControls;
    using Syvoto.UniLock.Common.UnilockControls.EventArguments;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
    using Syvoto.SharedLibrary.Exceptions;
    using Syvoto.SharedLibrary.Objects;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.SharedLibrary.Winforms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.AsyncTasks;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;

    /// <summary>
    /// Acts as the view for an IPronestorModel and IPronestorController pair, and also serves the
    /// enabling and populate contracts used by the data exchange panels.
    /// </summary>
    public class PronestorView : DataExchangeViewBase<IPronestorModel, IPronestorController, IImportDriverSetupPronestor>, IPronestorView, ISPExchangeViewEnabling, ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        /// <summary>
        /// Selector for the booking rooms. It is bound to m_Model.Rooms and m_Controller.Rooms, so
        /// selecting a room changes the model through the controller, not through this view.
        /// </summary>
        private readonly IObjectSelectorViewGeneral<string> m_BookingRoomsView;

        /// <summary>
        /// Each control field is filled through its public property. The setter moves the event
        /// handlers from the old control to the new one.
        /// </summary>
        private UlCheckBox cb_NetworkCredentialEnabled;
        private ULTextBox ultb_NetworkCredentialDefaultDomain;
        private TextBox tb_NetworkCredentialAlternativeDomain;
        private TextBox tb_NetworkCredentialUsername;
        private UlPasswordTextBox ptb_NetworkCredentialPassword;
        private TextBox tb_ConnectionUsername;
        private UlPasswordTextBox ptb_ConnectionPassword;
        private TextBox tb_ConnectionServerUri;
        private Button b_ConnectionValidate;
        private TextBox tb_LocationIds;
        private UExternalResourceSelector ers_BookingRooms;
        private ULTextBox ultb_BookingHighlightedResource;
        private UObjectSelector os_BookingSharedExceptionPeriods;
        private NumericUpDown nud_PreMinutes;
        private NumericUpDown nud_PostMinutes;

        /// <summary>
        /// Creates a fresh model and passes it to the private constructor, so the view and its
        /// controller share that one model instance.
        /// </summary>
        public PronestorView()
            : this(new PronestorModel())
        {
        }

        /// <summary>
        /// Builds the controller on the same model that the base receives. Changes the controller
        /// makes are then seen by m_Model and reported through its Updated event.
        /// </summary>
        private PronestorView(PronestorModel model)
            : base(model, new PronestorController(model))
        {
            // Subscribed first so that any later model update refreshes the controls.
            m_Model.Updated += UiOnModelUpdated;

            // The room selector is hierarchic. Each room can carry sub-object containers, such as
            // the shared exception periods list and the sub-items list, that the other booking
            // controls read and write.
            m_BookingRoomsView = new ObjectSelectorViewGeneral<string, string, IObjectSelectorModelHierarchic<string, string, IObjectContainer<string, string>>>(m_Model.Rooms, m_Controller.Rooms);
            // Rooms do not handle double click, and their name column uses the Pronestor room
            // title rather than the default name from the object type.
            m_BookingRoomsView.Setup(GetGridSetup(UniLockObjectType.uId_Pronestor_Room, false, Resources.IMG153_Door_Closed_Gray_16x16, UnilockResources.PRONESTOR_ROOM));
            m_BookingRoomsView.SelectedObjectDescription = string.Format(UnilockResources.RESOURCES_SELECTED, UnilockResources.PRONESTOR_ROOMS);
            m_BookingRoomsView.AvailableObjectDescription = string.Format(UnilockResources.RESOURCES_AVAILABLE, UnilockResources.PRONESTOR_ROOMS);
            // Makes a room the current object when it is selected, which raises
            // CurrentObjectChanged and refreshes the sub-object controls.
            m_BookingRoomsView.SetCurrentOnSelect = true;
            m_BookingRoomsView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_BookingRoomsView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_BookingRoomsView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;
            m_BookingRoomsView.Reload += UiOnReloadRooms;
            // Only used to warn the user when a room name is too long.
            m_BookingRoomsView.Validated += UiOnRoomValidated;
        }

        #region   ISPExchangeViewEnabling

        /// <summary>
        /// Enables or disables the whole panel. Some controls also depend on model state, through
        /// NetworkCredentialEnabled, BookingRoomsSelectorEnabled and
        /// BookingSubObjectControlsEnabled.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;

                // Evaluated after m_Enabled is stored, because NetworkCredentialEnabled reads
                // Enabled. For example, disabling the panel turns the credential fields off even
                // when the model has credentials enabled.
                var networkCredentialEnabled = NetworkCredentialEnabled();

                NetworkCredentialEnabledCheckBox.SetProperty(x => x.Enabled, Enabled);

                NetworkCredentialAlternativeDomainTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);
                NetworkCredentialUsernameTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);
                NetworkCredentialPasswordTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);

                ConnectionUsernameTextBox.SetProperty(x => x.Enabled, Enabled);
                ConnectionPasswordTextBox.SetProperty(x => x.Enabled, Enabled);

                ConnectionServerUriTextBox.SetProperty(x => x.Enabled, Enabled);
                ConnectionValidateButton.SetProperty(x => x.Enabled, Enabled);
                // When the panel is disabled, the validation indicator returns to the Disabled
                // state and its text is cleared, so an old result is not shown.
                if (!Enabled)
                {
                    ConnectionValidateStatusIndicator.SetProperty(x => x.Status, IOPortStatus.Disabled);
                    ConnectionValidateLabel.SetProperty(x => x.Text, string.Empty);
                }

                LocationIdsTextBox.SetProperty(x => x.Enabled, Enabled);

                // The room selector also needs location ids. With Enabled true and LocationIds
                // empty, it stays disabled.
                m_BookingRoomsView.Enabled = BookingRoomsSelectorEnabled();

                var bookingSubObjectsEnabled = BookingSubObjectControlsEnabled();

                // The exception periods view is changed only when GetProperty yields it.
                if (BookingSharedExceptionPeriodsSelector.GetProperty(x => x.View, out IObjectSelectorViewBase bookingExceptionPeriodsView))
                {
                    bookingExceptionPeriodsView.Enabled = bookingSubObjectsEnabled;
                }
                PreMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
                PostMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
            }
        }

        #endregion

        #region   NetworkCredentialenabledCheckBox

        public UlCheckBox NetworkCredentialEnabledCheckBox
        {
            get { return cb_NetworkCredentialEnabled; }
            set
            {
                // Unhooking the old control first keeps a replaced checkbox from still writing to
                // the controller.
                cb_NetworkCredentialEnabled.RemoveEventHandler("CheckedChanged", UiOnNetworkCredentialEnabledChanged);
                cb_NetworkCredentialEnabled = value;
                cb_NetworkCredentialEnabled.AddEventHandler("CheckedChanged", UiOnNetworkCredentialEnabledChanged);

                cb_NetworkCredentialEnabled.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnNetworkCredentialEnabledChanged(object sender, EventArgs e)
        {
            // IsPopulating is set while UiOnModelUpdated and Populate write into the controls. The
            // check stops those writes from being sent back to the controller as if the user had
            // made them.
            if (!IsPopulating && NetworkCredentialEnabledCheckBox.GetProperty(x => x.Checked, out bool enabled))
                m_Controller.NetworkCredential.SetEnabled(enabled);
        }

        #endregion

        #region   NetworkCredentialDefaultDomainUlTextBox

        /// <summary>
        /// Display-only field that shows the current user's domain from the service client. No
        /// change handler is attached and its value is never persisted.
        /// </summary>
        public ULTextBox NetworkCredentialDefaultDomainUlTextBox
        {
            get
            {
                return ultb_NetworkCredentialDefaultDomain;
            }
            set
            {
                ultb_NetworkCredentialDefaultDomain = value;

                // Disabled so it cannot be edited. OverrideDisabledStyle, together with the
                // explicit colours, keeps the text readable instead of greyed out.
                ultb_NetworkCredentialDefaultDomain.SetProperty(x => x.Enabled, false);
                ultb_NetworkCredentialDefaultDomain.SetProperty(x => x.OverrideDisabledStyle, true);
                ultb_NetworkCredentialDefaultDomain.SetProperty(x => x.ForeColor, Color.Black);
                ultb_NetworkCredentialDefaultDomain.SetProperty(x => x.BackColor, SystemColors.Control);
                ultb_NetworkCredentialDefaultDomain.SetProperty(x => x.Text, ULServiceClient.UniqueInstance.Data.UserDomainName());
            }
        }

        #endregion

        #region   NetworkCredentialAlternativDomainTextBox

        public TextBox NetworkCredentialAlternativeDomainTextBox
        {
            get { return tb_NetworkCredentialAlternativeDomain; }
            set
            {
                tb_NetworkCredentialAlternativeDomain.RemoveEventHandler("TextChanged", UiOnNetworkCredentialAlternativeDomainChanged);
                tb_NetworkCredentialAlternativeDomain = value;
                tb_NetworkCredentialAlternativeDomain.AddEventHandler("TextChanged", UiOnNetworkCredentialAlternativeDomainChanged);

                tb_NetworkCredentialAlternativeDomain.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnNetworkCredentialAlternativeDomainChanged(object sender, EventArgs e)
        {
            // The typed domain goes straight to the controller. DirtyCheck then compares it with
            // the populated setup once the model reports the update.
            if (!IsPopulating && NetworkCredentialAlternativeDomainTextBox.GetProperty(x => x.Text, out string domain))
                m_Controller.NetworkCredential.SetDomain(domain);
        }

        #endregion

        #region   NetworkCredentialUsernameTextBox

        public TextBox NetworkCredentialUsernameTextBox
        {
            get { return tb_NetworkCredentialUsername; }
            set
            {
                tb_NetworkCredentialUsername.RemoveEventHandler("TextChanged", UiOnNetworkCredentialUsernameChanged);
                tb_NetworkCredentialUsername = value;
                tb_NetworkCredentialUsername.AddEventHandler("TextChanged", UiOnNetworkCredentialUsernameChanged);

                tb_NetworkCredentialUsername.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnNetworkCredentialUsernameChanged(object sender, EventArgs e)
        {
            if (!IsPopulating && NetworkCredentialUsernameTextBox.GetProperty(x => x.Text, out string username))
                m_Controller.NetworkCredential.SetUsername(username);
        }

        #endregion

        #region   NetworkCredentialPasswordTextBox

        public UlPasswordTextBox NetworkCredentialPasswordTextBox
        {
            get { return ptb_NetworkCredentialPassword; }
            set
            {
                ptb_NetworkCredentialPassword.RemoveEventHandler("PasswordChanged", UiOnNetworkCredentialPasswordChanged);
                ptb_NetworkCredentialPassword = value;
                ptb_NetworkCredentialPassword.AddEventHandler("PasswordChanged", UiOnNetworkCredentialPasswordChanged);

                ptb_NetworkCredentialPassword.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnNetworkCredentialPasswordChanged(object sender, EventArgs e)
        {
            // Reads the Password property rather than Text, because the password box exposes its
            // value there and raises PasswordChanged.
            if (!IsPopulating && NetworkCredentialPasswordTextBox.GetProperty(x => x.Password, out string password))
                m_Controller.NetworkCredential.SetPassword(password);
        }

        #endregion

        #region   ConnectionUsernameTextBox

        public TextBox ConnectionUsernameTextBox
        {
            get { return tb_ConnectionUsername; }
            set
            {
                tb_ConnectionUsername.RemoveEventHandler("TextChanged", UiOnConnectionUsernameChanged);
                tb_ConnectionUsername = value;
                tb_ConnectionUsername.AddEventHandler("TextChanged", UiOnConnectionUsernameChanged);

                tb_ConnectionUsername.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnConnectionUsernameChanged(object sender, EventArgs e)
        {
            // Connection credentials go to a controller section separate from the network
            // credential section, and each is stored in its own part of the setup.
            if (!IsPopulating && ConnectionUsernameTextBox.GetProperty(x => x.Text, out string username))
                m_Controller.Connection.SetUsername(username);
        }

        #endregion

        #region   ConnectionPasswordTextBox

        public UlPasswordTextBox ConnectionPasswordTextBox
        {
            get { return ptb_ConnectionPassword; }
            set
            {
                ptb_ConnectionPassword.RemoveEventHandler("PasswordChanged", UiOnConnectionPasswordChanged);
                ptb_ConnectionPassword = value;
                ptb_ConnectionPassword.AddEventHandler("PasswordChanged", UiOnConnectionPasswordChanged);

                ptb_ConnectionPassword.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnConnectionPasswordChanged(object sender, EventArgs e)
        {
            if (!IsPopulating && ConnectionPasswordTextBox.GetProperty(x => x.Password, out string password))
                m_Controller.Connection.SetPassword(password);
        }

        #endregion

        #region   ConnectionServerUriTextBox

        public TextBox ConnectionServerUriTextBox
        {
            get { return tb_ConnectionServerUri; }
            set
            {
                tb_ConnectionServerUri.RemoveEventHandler("TextChanged", UiOnConnectionServerUriChanged);
                tb_ConnectionServerUri = value;
                tb_ConnectionServerUri.AddEventHandler("TextChanged", UiOnConnectionServerUriChanged);

                tb_ConnectionServerUri.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnConnectionServerUriChanged(object sender, EventArgs e)
        {
            if (!IsPopulating && ConnectionServerUriTextBox.GetProperty(x => x.Text, out string serverUri))
                m_Controller.Connection.SetServerUri(serverUri);
        }

        #endregion

        #region   ConnectionValidateButton

        public Button ConnectionValidateButton
        {
            get { return b_ConnectionValidate; }
            set
            {
                b_ConnectionValidate.RemoveEventHandler("Click", UiOnConnectionValidate);
                b_ConnectionValidate = value;
                b_ConnectionValidate.AddEventHandler("Click", UiOnConnectionValidate);

                b_ConnectionValidate.SetProperty(x => x.Enabled, Enabled);
            }
        }

        /// <summary>
        /// Asks the server to validate the connection of the saved channel. The request sends only
        /// m_PopulatedDriverSetup's channel number, so unsaved edits would not be tested, and the
        /// user is asked to save first.
        /// </summary>
        private void UiOnConnectionValidate(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Resets the indicator (None shows Disabled with empty text) before starting, so
                // an earlier result does not stay on screen.
                SetValidateStatus(DataExchangeValidateStatus.None);

                // Start returns at once. Busy means the task is running and will report through
                // the progress and completed callbacks. Any other status means it was not started.
                var validateResult = m_AsyncTaskStarter.Start(
                    asyncTask: () => { return ULServiceClient.UniqueInstance.Data.PronestorValidateConnection(m_PopulatedDriverSetup.Info.Id.ChannelNumber); },
                    subTaskNo: 0,
                    progress: HandelServerValidateProgress,
                    completed: HandelServerValidateCompleted);
                if (validateResult == AsyncTaskStatus.Busy)
                    SetValidateStatus(DataExchangeValidateStatus.Validating);
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("PronestorView::UiOnValidate failed");
                    SetValidateStatus(DataExchangeValidateStatus.ConnectFailed);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced. The indicator keeps whatever status was last set.
                SyvotoTrace.Tracer.TraceError("PronestorView::UiOnValidate  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Set from outside, and used only by SetValidateStatus and the Enabled setter.
        /// </summary>
        public StatusIndicator ConnectionValidateStatusIndicator { get; set; }
        public Label ConnectionValidateLabel { get; set; }

        #endregion

        #region   LocationIdsTextBox

        public TextBox LocationIdsTextBox
        {
            get { return tb_LocationIds; }
            set
            {
                tb_LocationIds.RemoveEventHandler("TextChanged", UiOnLocationIdsChanged);
                tb_LocationIds = value;
                tb_LocationIds.AddEventHandler("TextChanged", UiOnLocationIdsChanged);

                tb_LocationIds.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnLocationIdsChanged(object sender, EventArgs e)
        {
            // Stored as raw text. UiOnReloadRooms later splits it on commas and parses each part
            // as an int.
            if (!IsPopulating && LocationIdsTextBox.GetProperty(x => x.Text, out string locationIds))
                m_Controller.SetLocationIds(locationIds);
        }

        #endregion

        #region   BookingRoomsSelector

        public UExternalResourceSelector BookingRoomsSelector
        {
            get { return ers_BookingRooms; }
            set
            {
                ers_BookingRooms = value;
                // Connects the selector control to the shared m_BookingRoomsView built in the
                // constructor.
                ers_BookingRooms.InvokeMethod(x => x.InitView(m_BookingRoomsView));
            }
        }
        #endregion

        #region   BookingHighlightedResourceUlTextBox

        /// <summary>
        /// Read-only display of the highlighted selected room's name, styled like the default
        /// domain box but in navy. UiOnHighlightingUpdated fills it.
        /// </summary>
        public ULTextBox BookingHighlightedResourceUlTextBox
        {
            get
            {
                return ultb_BookingHighlightedResource;
            }
            set
            {
                ultb_BookingHighlightedResource = value;

                ultb_BookingHighlightedResource.SetProperty(x => x.Enabled, false);
                ultb_BookingHighlightedResource.SetProperty(x => x.OverrideDisabledStyle, true);
                ultb_BookingHighlightedResource.SetProperty(x => x.ForeColor, Color.Navy);
                ultb_BookingHighlightedResource.SetProperty(x => x.BackColor, SystemColors.Control);
            }
        }

        #endregion

        #region   BookingExceptionPeriodsSelector

        public UObjectSelector BookingSharedExceptionPeriodsSelector
        {
            get { return os_BookingSharedExceptionPeriods; }
            set
            {
                // Unhooks the previous view so a replaced selector stops updating the current
                // room.
                if (os_BookingSharedExceptionPeriods?.View != null)
                {
                    os_BookingSharedExceptionPeriods.View.Updated -= UiOnSharedExceptionPeriodsUpdated;
                    os_BookingSharedExceptionPeriods.View.JumpToObject -= NotifyJumpToObject;
                }

                os_BookingSharedExceptionPeriods = value;

                if (os_BookingSharedExceptionPeriods != null)
                {
                    // Each assignment creates a new view. Init must be called after this setter,
                    // since Init loads the exception periods into that view.
                    os_BookingSharedExceptionPeriods.InitView(new ObjectSelectorView<long>());

                    // Exception periods handle double click, have no image, and pass an empty
                    // title, so GetGridSetup names the column from the object type.
                    os_BookingSharedExceptionPeriods.View.Setup(GetGridSetup(UniLockObjectType.uId_SharedExceptionPeriod, true, null, ""));
                    os_BookingSharedExceptionPeriods.View.JumpButtonsVisible = true;

                    os_BookingSharedExceptionPeriods.View.AvailableObjectDescription = "Valgbare delte undtagelsesperioder";
                    os_BookingSharedExceptionPeriods.View.SelectedObjectDescription = "Valgte delte undtagelsesperioder";
                    // The view starts enabled only if the panel is enabled and at least one room
                    // is already selected.
                    os_BookingSharedExceptionPeriods.View.Enabled = Enabled && m_Model.Rooms.ObjectsSelected.Any();

                    os_BookingSharedExceptionPeriods.View.Updated += UiOnSharedExceptionPeriodsUpdated;
                    os_BookingSharedExceptionPeriods.View.JumpToObject += NotifyJumpToObject;
                }
            }
        }

        /// <summary>
        /// Loads the list of available shared exception periods. The same ObjectInfo list is
        /// registered with the room model as the SharedExceptionPeriodsList sub-object source and
        /// given to the view as its choices. A null argument leaves both unchanged.
        /// </summary>
        public void Init(IEnumerable<dbSharedExceptionPeriod> sharedExceptionPeriods)
        {
            if (sharedExceptionPeriods == null)
                return;

            if (BookingSharedExceptionPeriodsSelector.GetProperty(x => (IObjectSelectorView<long>)x.View, out IObjectSelectorView<long> sepView))
            {
                var sepSetupList = sharedExceptionPeriods
                    .Select(sep => new ObjectInfo<long>(sep.OID, sepView.Image, sep.ObjectName)).ToList();
                m_Model.Rooms.InitSub(m_Model.SharedExceptionPeriodsList, sepSetupList);
                sepView.Init(sepSetupList);
            }
        }

        /// <summary>
        /// Copies the selected period ids from the view into the current room through the
        /// controller. Unlike the text handlers there is no IsPopulating check here, although
        /// DirtyCheck returns early while populating.
        /// </summary>
        private void UiOnSharedExceptionPeriodsUpdated(object sender, EventArgs e)
        {
            if (BookingSharedExceptionPeriodsSelector.GetProperty(x => (IObjectSelectorView<long>)x.View, out IObjectSelectorView<long> selector))
            {
                // Persist yields the full set of selected ids, so the room's periods are replaced
                // as a whole rather than changed one at a time.
                selector.Persist(out List<long> sharedExceptionPeriodIds);
                m_Controller.UpdateCurrentRoom(DataExchangeSetupType.DataExchangeSetupImport, sharedExceptionPeriodIds);

                DirtyCheck();
            }
        }
        #endregion

        #region   PreMinutesNumericUpDown

        public NumericUpDown PreMinutesNumericUpDown
        {
            get { return nud_PreMinutes; }
            set
            {
                nud_PreMinutes.RemoveEventHandler("TextChanged", UiOnPreMinutesChanged);
                nud_PreMinutes = value;
                // Listens to TextChanged, and the handler then reads Value.
                nud_PreMinutes.AddEventHandler("TextChanged", UiOnPreMinutesChanged);

                nud_PreMinutes.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnPreMinutesChanged(object sender, EventArgs e)
        {
            // Value is a decimal and is cast to uint for the room's sub-item. For example, a value
            // of 15 is stored as 15 under uId_SeDeBo_PreMinutes on the current room.
            if (!IsPopulating && PreMinutesNumericUpDown.GetProperty(c => c.Value, out decimal preMinutes))
            {
                m_Controller.UpdateCurrentRoom(DataExchangeSetupType.DataExchangeSetupImport, DataExchangeItemIdEnum.uId_SeDeBo_PreMinutes, (uint)preMinutes);
                DirtyCheck();
            }
        }

        #endregion

        #region   PostMinutesNumericUpDown

        public NumericUpDown PostMinutesNumericUpDown
        {
            get { return nud_PostMinutes; }
            set
            {
                nud_PostMinutes.RemoveEventHandler("TextChanged", UiOnPostMinutesChanged);
                nud_PostMinutes = value;
                nud_PostMinutes.AddEventHandler("TextChanged", UiOnPostMinutesChanged);

                nud_PostMinutes.SetProperty(x => x.Enabled, Enabled);
            }
        }

        private void UiOnPostMinutesChanged(object sender, EventArgs e)
        {
            if (!IsPopulating && PostMinutesNumericUpDown.GetProperty(c => c.Value, out decimal postMinutes))
            {
                // Same as pre minutes, but stored under uId_SeDeBo_PostMinutes.
                m_Controller.UpdateCurrentRoom(DataExchangeSetupType.DataExchangeSetupImport, DataExchangeItemIdEnum.uId_SeDeBo_PostMinutes, (uint)postMinutes);
                DirtyCheck();
            }
        }

        #endregion

        #region   Handlers

        /// <summary>
        /// Copies the model into the controls and refreshes enabling. The earlier IsPopulating
        /// value is saved and restored, so a call made during Populate leaves it true and
        /// DirtyCheck skips at the end.
        /// </summary>
        private void UiOnModelUpdated(object sender, EventArgs e)
        {
            var viewPopulating = IsPopulating;
            try
            {
                // Setting Text, Checked or Password below raises the controls' change events. With
                // IsPopulating true, those handlers do not write back to the controller.
                IsPopulating = true;

                NetworkCredentialEnabledCheckBox.SetProperty(x => x.Checked, m_Model.NetworkCredential.Enabled);
                NetworkCredentialAlternativeDomainTextBox.SetProperty(textbox => textbox.Text, m_Model.NetworkCredential.Domain);
                NetworkCredentialUsernameTextBox.SetProperty(textbox => textbox.Text, m_Model.NetworkCredential.Username);
                NetworkCredentialPasswordTextBox.SetProperty(textbox => textbox.Password, m_Model.NetworkCredential.Password);

                ConnectionUsernameTextBox.SetProperty(textbox => textbox.Text, m_Model.Connection.Username);
                ConnectionPasswordTextBox.SetProperty(textbox => textbox.Password, m_Model.Connection.Password);
                ConnectionServerUriTextBox.SetProperty(textbox => textbox.Text, m_Model.Connection.ServerUri);

                // Enabling is worked out after the checkbox value is written, so ticking
                // credentials on in the model enables the three credential fields in the same
                // pass.
                var networkCredentialEnabled = NetworkCredentialEnabled();
                NetworkCredentialAlternativeDomainTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);
                NetworkCredentialUsernameTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);
                NetworkCredentialPasswordTextBox.SetProperty(x => x.Enabled, networkCredentialEnabled);

                LocationIdsTextBox.SetProperty(textbox => textbox.Text, m_Model.LocationIds);

                m_BookingRoomsView.Enabled = BookingRoomsSelectorEnabled();

                // Sub-object controls need an enabled room selector and at least one selected
                // room.
                var bookingSubObjectsEnabled = BookingSubObjectControlsEnabled();

                if (BookingSharedExceptionPeriodsSelector.GetProperty(x => x.View, out IObjectSelectorViewBase bookingExceptionPeriodsView))
                {
                    bookingExceptionPeriodsView.Enabled = bookingSubObjectsEnabled;
                }
                PreMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
                PostMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
            }
            finally
            {
                IsPopulating = viewPopulating;
                DirtyCheck();
            }
        }

        /// <summary>
        /// Reacts only to highlighting in the selected rooms list. Per-room controls stay usable
        /// only when at most one row is highlighted.
        /// </summary>
        private void UiOnHighlightingUpdated(object sender, HighlightingUpdatedEventArgs e)
        {
            if (e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                // RowsCount of 0 or 1 counts as single. With 3 rows highlighted, the exception
                // periods view is deactivated and disabled, and the minute fields are disabled.
                var singleRowHighlighted = e.RowsCount <= 1;
                var bookingSubObjectsEnabled = singleRowHighlighted && BookingSubObjectControlsEnabled();
                BookingHighlightedResourceUlTextBox.SetProperty(x => x.Text, GetCurrentObjectSelectedName(singleRowHighlighted, m_Model.Rooms));
                if (BookingSharedExceptionPeriodsSelector.GetProperty(x => x.View, out IObjectSelectorViewBase bookingExceptionPeriodsView))
                {
                    bookingExceptionPeriodsView.Activated = singleRowHighlighted;
                    bookingExceptionPeriodsView.Enabled = bookingSubObjectsEnabled;
                }
                PreMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
                PostMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
            }
        }

        /// <summary>
        /// Loads the new current room's sub-objects into the booking controls. It is skipped during
        /// Populate, which calls PopulateRoomSubObjects itself.
        /// </summary>
        private void UiOnCurrentObjectChanged(object sender, CurrentObjectChangedEventArgs e)
        {
            if (!IsPopulating && e.ObjectListType == ObjectSelectionListType.ObjectsSelected)
            {
                PopulateRoomSubObjects();
            }

        }

        /// <summary>
        /// Adding or removing selected rooms may change whether any room is selected. Removing the
        /// last one, for example, disables the per-room controls.
        /// </summary>
        private void UiOnSelectedObjectsChanged(object sender, EventArgs e)
        {
            var bookingSubObjectsEnabled = BookingSubObjectControlsEnabled();
            if (BookingSharedExceptionPeriodsSelector.GetProperty(x => x.View, out IObjectSelectorViewBase bookingExceptionPeriodsView))
            {
                bookingExceptionPeriodsView.Enabled = bookingSubObjectsEnabled;
            }
            PreMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
            PostMinutesNumericUpDown.SetProperty(x => x.Enabled, bookingSubObjectsEnabled);
        }
        #endregion

        #region   Private Methods

        /// <summary>
        /// Shows the current room's shared exception periods and pre/post minutes. With no current
        /// room, or a room without those sub-objects, the periods view gets an empty set and both
        /// minute fields show 0.
        /// </summary>
        private void PopulateRoomSubObjects()
        {
            var currentRoom = m_Model.Rooms.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchic<string>>();
            if (BookingSharedExceptionPeriodsSelector.GetProperty(x => (IObjectSelectorView<long>)x.View, out IObjectSelectorView<long> searchView))
            {
                // TryGet looks up the container registered under SharedExceptionPeriodsList. A
                // missing container is treated the same as no current room.
                var exceptionPeriodsPopulate = currentRoom == null || !currentRoom.SubObjects.TryGet(out IObjectContainer<string, long> exceptionPeriodsInRoom, m_Model.SharedExceptionPeriodsList)
                    ? new HashSet<long>()
                    : new HashSet<long>(exceptionPeriodsInRoom.Select(p => p.Id));
                searchView.Populate(exceptionPeriodsPopulate);

                ObjectInfoVal<string, DataExchangeItemIdEnum, uint> preMinutes = null, postMinutes = null;
                // Pre/post minutes live in a separate sub-items container keyed by
                // DataExchangeItemIdEnum. An item that is missing, or not a uint value object,
                // gives null here and shows as 0.
                if (currentRoom != null && currentRoom.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> roomSubItems, m_Model.SubItemsList))
                {
                    preMinutes = roomSubItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PreMinutes) as ObjectInfoVal<string, DataExchangeItemIdEnum, uint>;
                    postMinutes = roomSubItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PostMinutes) as ObjectInfoVal<string, DataExchangeItemIdEnum, uint>;
                }
                PreMinutesNumericUpDown.SetProperty(x => x.Value, preMinutes?.Value ?? 0);
                PostMinutesNumericUpDown.SetProperty(x => x.Value, postMinutes?.Value ?? 0);
            }
        }

        /// <summary>
        /// Recomputes IsDirty from scratch by comparing the model with the setup last given to
        /// Populate. Nothing happens before a setup has been populated or while populating.
        /// </summary>
        private void DirtyCheck()
        {
            if (m_PopulatedDriverSetup == null)
                return;

            if (IsPopulating)
                return;

            // Reset first, then each comparison ORs into it, so one difference is enough to leave
            // it true.
            IsDirty = false;

            IsDirty |= m_Model.NetworkCredential.Enabled != m_PopulatedDriverSetup.NetworkCredential.Enabled;
            IsDirty |= m_Model.NetworkCredential.Domain != m_PopulatedDriverSetup.NetworkCredential.Domain;
            IsDirty |= m_Model.NetworkCredential.Username != m_PopulatedDriverSetup.NetworkCredential.Username;
            IsDirty |= m_Model.NetworkCredential.Password != m_PopulatedDriverSetup.NetworkCredential.Password;

            IsDirty |= m_Model.Connection.Username != m_PopulatedDriverSetup.Connection.Username;
            IsDirty |= m_Model.Connection.Password != m_PopulatedDriverSetup.Connection.Password;
            IsDirty |= m_Model.Connection.ServerUri != m_PopulatedDriverSetup.Connection.ServerUri;

            IsDirty |= m_Model.LocationIds != m_PopulatedDriverSetup.LocationIds;

            // A different count of selected rooms is dirty. Equal counts still need the per-room
            // checks below.
            IsDirty |= m_Model.Rooms.ObjectsSelected.Count != m_PopulatedDriverSetup.BookingRooms.Count;

            foreach (var selectedBookingRoom in m_Model.Rooms.ObjectsSelected.Cast<ObjectInfoHierarchic<string>>())
            {
                if (selectedBookingRoom == null) continue;
                // Rooms are matched by ResourceId. SingleOrDefault throws if the populated setup
                // holds two rooms with the same ResourceId, so that list must keep ids unique.
                var populatedBookingRoom =
                    m_PopulatedDriverSetup.BookingRooms.SingleOrDefault(r =>
                        r.ResourceId == selectedBookingRoom.Id);
                if (populatedBookingRoom == null)
                {
                    IsDirty = true;
                    continue;
                }

                // Counts and containment together detect changes. For example, populated periods
                // {1,2} against model periods {1,3} have equal counts, but 3 is not found, so the
                // view is dirty.
                IsDirty |=
                    selectedBookingRoom.SubObjects.Count(m_Model.SharedExceptionPeriodsList) !=
                    populatedBookingRoom.SharedExceptionPeriods.Count;
                if (selectedBookingRoom.SubObjects.TryGet(out IObjectContainer<string, long> sharedExceptionPeriods, m_Model.SharedExceptionPeriodsList))
                    foreach (var oiSharedExceptionPeriod in sharedExceptionPeriods)
                        IsDirty |=
                            !populatedBookingRoom.SharedExceptionPeriods.Any(sep =>
                                sep.OID == oiSharedExceptionPeriod.Id);

                // Minutes are compared only when the sub-item exists in the model. A room without
                // sub-items does not count as dirty for its minutes.
                if (selectedBookingRoom.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> subItems, m_Model.SubItemsList))
                {
                    if ((subItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PreMinutes) is
                        ObjectInfoVal<string, DataExchangeItemIdEnum, uint> preMinutes))
                        IsDirty |= populatedBookingRoom.PreMinutes != preMinutes.Value;
                    if ((subItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PostMinutes) is
                        ObjectInfoVal<string, DataExchangeItemIdEnum, uint> postMinutes))
                        IsDirty |= populatedBookingRoom.PostMinutes != postMinutes.Value;
                }
            }

            // The outcome is reported even when it is unchanged.
            NotifyDirtyUpdate();
        }

        /// <summary>
        /// Builds the grid setup for an object selector: an icon column and a name column. The name
        /// column title is textColumnTitle, or a name from objectType when that title is empty.
        /// </summary>
        private ObjectSelectorSetup GetGridSetup(UniLockObjectType objectType, bool handleDoubleClick, Image image, string textColumnTitle = "")
        {
            var setupFactory = new ULXceedGridSetupFactory();

            var columns = new List<ULXceedColumn>
            {
                setupFactory.ColumnFactory.GetIconColumn(nameof(ObjectInfo<int>.Image), 0),
                setupFactory.ColumnFactory.GetTextColumn(nameof(ObjectInfo<int>.Name),
                    string.IsNullOrEmpty(textColumnTitle)
                        ? UniLockFormatUtils.ObjectNameFromType(objectType)
                        : textColumnTitle)
            };

            // The editable and non-editable templates are built from the same columns and
            // arguments, so both lists of the selector look the same.
            var editableRowTemplate = new ULXceedGridSetup(columns,
                setupFactory.GetDataRowTemplate(columns, handleDoubleClick, true),
                false,
                objectType)
            {
                RowSearchType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None,
                RowSearchFieldName = nameof(ObjectInfo<int>.Name)
            };
            var nonEditableRowTemplate =
                new ULXceedGridSetup(columns, setupFactory.GetDataRowTemplate(columns, handleDoubleClick, true),
                    false, objectType)
                {
                    RowSearchType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None,
                    RowSearchFieldName = nameof(ObjectInfo<int>.Name)
                };

            // The image is passed only when one is given. The exception periods call passes null
            // and uses the constructor without an image.
            if (image == null)
            {
                return new ObjectSelectorSetup(objectType,
                    editableRowTemplate,
                    nonEditableRowTemplate);
            }
            else
            {
                return new ObjectSelectorSetup(objectType,
                    editableRowTemplate,
                    nonEditableRowTemplate,
                    image);
            }
        }

        /// <summary>
        /// Progress data is cast directly to DataExchangeValidateConnectionData, so progress
        /// reports for this task must carry that type.
        /// </summary>
        private void HandelServerValidateProgress(IAsyncTaskProgress progress)
        {
            HandelServerValidateData((DataExchangeValidateConnectionData)progress.Data);
        }

        private void HandelServerValidateCompleted(IAsyncTaskCompleted completed)
        {
            // Any status other than Completed, such as a failure or cancellation, is shown as
            // ConnectFailed. Only a completed task's result carries the server's own status.
            if (completed.Status != AsyncTaskStatus.Completed)
            {
                SetValidateStatus(DataExchangeValidateStatus.ConnectFailed);
                return;
            }

            HandelServerValidateData((DataExchangeValidateConnectionData)completed.Result);
        }

        private void HandelServerValidateData(DataExchangeValidateConnectionData data)
        {
            SetValidateStatus(data.Status);
        }

        /// <summary>
        /// Maps the validation state to the indicator. Ok shows Enabled, both failure kinds show
        /// Alarm, and None or any unlisted value shows Disabled.
        /// </summary>
        private IOPortStatus ConvertValidateStatus(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return IOPortStatus.Busy;
                case DataExchangeValidateStatus.Ok:
                    return IOPortStatus.Enabled;
                case DataExchangeValidateStatus.ConnectFailed:
                case DataExchangeValidateStatus.AccessDenied:
                    return IOPortStatus.Alarm;
            }
            return IOPortStatus.Disabled;
        }

        /// <summary>
        /// Text shown next to the indicator. None or any unlisted value gives an empty string, so
        /// the label has no text.
        /// </summary>
        private string GetValidateStatusDescription(DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case DataExchangeValidateStatus.Validating:
                    return UnilockResources.DATA_EXCHANGE_VALIDATING;
                case DataExchangeValidateStatus.Ok:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS;
                case DataExchangeValidateStatus.ConnectFailed:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED;
                case DataExchangeValidateStatus.AccessDenied:
                    return UnilockResources.DATA_EXCHANGE_VALIDATE_ACCESS_DENIED;
            }
            return string.Empty;
        }

        /// <summary>
        /// Completion callback for the room reload. It fails either when the task did not complete
        /// or when the returned data reports Status false, and the error box then includes
        /// completed.Exception.
        /// </summary>
        private void HandelRoomsAvailableUpdateCompleted(IAsyncTaskCompleted completed)
        {
            var success = false;
            DataExchangeObjectsData<ExchangeExternalResourceId> roomsAvailable = null;
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                roomsAvailable = (DataExchangeObjectsData<ExchangeExternalResourceId>)completed.Result;
                success = roomsAvailable.Status;
            }

            if (success)
            {
                // The returned Objects replace the available rooms. A null Objects list leaves
                // them unchanged, because InitRoomsAvailable returns early.
                InitRoomsAvailable(roomsAvailable.Objects);
            }
            else
            { 
                UMessageBox.Show($"{UnilockResources.PRONESTOR_GET_ROOMS_FAILED}", UnilockResources.Global_UniLockNetTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error, null, completed.Exception);
            }
        }

        /// <summary>
        /// Replaces the available rooms with the given list, building each entry from ResourceId
        /// and Name with the room selector's image.
        /// </summary>
        private void InitRoomsAvailable(IEnumerable<ExchangeExternalResourceId> roomsAvailable)
        {
            if (roomsAvailable == null)
                return;

            var roomSetupList = roomsAvailable
                .Select(r => new ObjectInfo<string>(r.ResourceId, m_BookingRoomsView.Image, r.Name)).ToList();
            // The available list is unbound before the room model is re-initialised.
            m_BookingRoomsView.Unbind(ObjectSelectionListType.ObjectsAvailable);
            m_Model.Rooms.Init(roomSetupList);

            // Buttons are recalculated because the available list may have changed from empty to
            // filled or the other way round.
            m_BookingRoomsView.SetButtonsEnabling();
        }

        /// <summary>
        /// Credential fields are usable only when the panel is enabled and the model has network
        /// credentials switched on.
        /// </summary>
        private bool NetworkCredentialEnabled()
        {
            return Enabled && m_Model.NetworkCredential.Enabled;
        }

        private bool BookingRoomsSelectorEnabled()
        {
            return Enabled && !string.IsNullOrEmpty(m_Model.LocationIds);
        }

        /// <summary>
        /// For example, with Enabled true, LocationIds "12,15" and no selected rooms, the room
        /// selector is enabled but the per-room controls are disabled.
        /// </summary>
        private bool BookingSubObjectControlsEnabled()
        {
            return BookingRoomsSelectorEnabled() && m_Model.Rooms.ObjectsSelected.Any();

        }

        #endregion

        /// <summary>
        /// Static because it only shows a message. Validation results other than
        /// ExternalResourceNameTooLong are ignored.
        /// </summary>
        private static void UiOnRoomValidated(object sender, ValidationResultEventArgs e)
        {
            if (e.ValidationResult is ExternalResourceNameTooLong nameTooLong)
            {
                UMessageBox.Show($"{string.Format(UnilockResources.DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG, UnilockResources.PRONESTOR_ROOM, nameTooLong.ObjectName, nameTooLong.MaxNameLength)}",
                    UnilockResources.Global_UniLockNetTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fetches the rooms for the saved location ids from the server. As with validation, it
        /// needs a saved state, because the request uses the stored channel number.
        /// </summary>
        private void UiOnReloadRooms(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // "12,,15" becomes [12, 15], since empty parts are dropped. A non-numeric part
                // makes int.Parse throw, and the catch below only traces it, with no message for
                // the user.
                var locationIds = string.IsNullOrEmpty(m_Model.LocationIds)
                    ? new List<int>()
                    : m_Model.LocationIds.Split(',').Where(s => !String.IsNullOrEmpty(s)).Select(int.Parse).ToList();

                var rooms = m_AsyncTaskStarter.Start(
                    asyncTask: () => ULServiceClient.UniqueInstance.Data.PronestorGetRooms(m_PopulatedDriverSetup.Info.Id.ChannelNumber, locationIds),
                    subTaskNo: 0,
                    progress: null,
                    completed: HandelRoomsAvailableUpdateCompleted);
                // While the task runs, the available list is emptied at once.
                // HandelRoomsAvailableUpdateCompleted fills it when the task ends.
                if (rooms == AsyncTaskStatus.Busy)
                {
                    InitRoomsAvailable(new List<ExchangeExternalResourceId>());
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("PronestorView::UiOnReloadRooms failed");
                    UMessageBox.Show($"{UnilockResources.PRONESTOR_GET_ROOMS_FAILED}", UnilockResources.Global_UniLockNetTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("PronestorView::UiOnReloadRooms  Exception  {0}", ex);
            }
        }

        #region   ISPExchangeViewPopulate<ExchangeDriverSetup> Support

        /// <summary>
        /// Loads a driver setup into the model and stores it as the baseline for DirtyCheck. A
        /// setup of another type gives a null baseline, and DirtyCheck then does nothing.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;

                // The room selector is unbound and the controller reset before the model is
                // filled, and Bind in the finally block reconnects the selector even if a step
                // throws.
                m_BookingRoomsView.Unbind();
                m_Controller.Reset();
                m_PopulatedDriverSetup = driverSetup as IImportDriverSetupPronestor;

                m_Model.Populate(m_PopulatedDriverSetup, m_BookingRoomsView.Image);

                // Called here because UiOnCurrentObjectChanged ignores changes while IsPopulating
                // is true.
                PopulateRoomSubObjects();

                m_Model.IsUpdated();
                m_BookingRoomsView.SetButtonsEnabling();
            }
            finally
            {
                m_BookingRoomsView.Bind();
                // IsPopulating is cleared before InitCurrentRow, so a CurrentObjectChanged it
                // raises reaches UiOnCurrentObjectChanged. DirtyCheck comes last and compares the
                // freshly loaded model with its baseline.
                IsPopulating = false;
                m_BookingRoomsView.InitCurrentRow(ObjectSelectionListType.ObjectsSelected);
                DirtyCheck();
            }
        }

        #endregion

        #region   Persist Support

        /// <summary>
        /// Copies the model into a Pronestor setup. Any other setup type is left untouched, and the
        /// result is OK in both cases.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var importPronestorSetup = driverSetup as IImportDriverSetupPronestor;
            if (importPronestorSetup != null)
            {
                importPronestorSetup.NetworkCredential.Enabled = m_Model.NetworkCredential.Enabled;
                importPronestorSetup.NetworkCredential.Domain = m_Model.NetworkCredential.Domain;
                importPronestorSetup.NetworkCredential.Username = m_Model.NetworkCredential.Username;
                importPronestorSetup.NetworkCredential.Password = m_Model.NetworkCredential.Password;
                importPronestorSetup.Connection.Username = m_Model.Connection.Username;
                importPronestorSetup.Connection.Password = m_Model.Connection.Password;
                importPronestorSetup.Connection.ServerUri = m_Model.Connection.ServerUri;

                // Stored trimmed, so " 12,15 " is saved as "12,15".
                importPronestorSetup.LocationIds = m_Model.LocationIds.Trim();

                // Booking rooms are rebuilt from the current selection rather than merged, so a
                // deselected room disappears from the setup.
                importPronestorSetup.BookingRooms.Clear();
                foreach (var objectInfo in m_Model.Rooms.ObjectsSelected)
                {
                    var selectedRoom = objectInfo as ObjectInfoHierarchic<string>;
                    // Only hierarchic room entries carry sub-objects, and any other entry is
                    // skipped.
                    if (selectedRoom == null) continue;

                    var exceptionPeriods = new List<ImportSubObject>();
                    ObjectInfoVal<string, DataExchangeItemIdEnum, uint> preMinutes = null, postMinutes = null;
                    if (selectedRoom.SubObjects.TryGet(out IObjectContainer<string, long> sharedExceptionPeriods, m_Model.SharedExceptionPeriodsList))
                        exceptionPeriods = sharedExceptionPeriods
                            .Select(p => new ImportSubObject(p.Id)).ToList();
                    if (selectedRoom.SubObjects.TryGet(out IObjectContainer<string, DataExchangeItemIdEnum> subItems, m_Model.SubItemsList))
                    {
                        preMinutes = subItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PreMinutes) as ObjectInfoVal<string, DataExchangeItemIdEnum, uint>;
                        postMinutes = subItems.GetObjectFromId(DataExchangeItemIdEnum.uId_SeDeBo_PostMinutes) as ObjectInfoVal<string, DataExchangeItemIdEnum, uint>;
                    }
                    

                    // The first argument is 0 for every room. Missing minutes are saved as 0,
                    // matching what PopulateRoomSubObjects shows for them.
                    importPronestorSetup.BookingRooms.Add(new ImportPronestorRoom(0, selectedRoom.Id, selectedRoom.Name,
                        exceptionPeriods, preMinutes?.Value ?? 0, postMinutes?.Value ?? 0));
                }
            }

            return UniLockDBResult.OK;
        }

        #endregion

        /// <summary>
        /// Sets the indicator and label together from one status and always makes the label
        /// visible, even when the text is empty.
        /// </summary>
        public void SetValidateStatus(DataExchangeValidateStatus validateStatus)
        {
            ConnectionValidateStatusIndicator.SetProperty(x => x.Status, ConvertValidateStatus(validateStatus));
            ConnectionValidateLabel.SetProperty(x => x.Text, GetValidateStatusDescription(validateStatus));
            ConnectionValidateLabel.SetProperty(x => x.Visible, true);
        }
    }
}
