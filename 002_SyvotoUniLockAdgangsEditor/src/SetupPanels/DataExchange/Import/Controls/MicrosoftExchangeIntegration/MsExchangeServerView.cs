/*
 * Binds a Microsoft Exchange server import setup to WinForms controls that the hosting panel
 * assigns through public properties, using a model-view-controller split: user edits go to the
 * controller, and the model's Updated event writes model values back into the controls. Populate
 * loads a driver setup into the model under an IsPopulating guard, Persist copies the model back
 * into a driver setup, and DirtyCheck compares the model with the setup last populated to drive
 * the dirty state. Booking resources are picked in a hierarchic object selector, and each selected
 * resource carries sub-objects for shared exception periods and pre/post minutes, which are edited
 * for whichever selected resource is current. Search, validate and resource reload start
 * asynchronous service calls keyed by the populated setup's channel number, and their callbacks
 * update status indicators or the list of available resources. Init supplies the shared exception
 * periods that the sub-object selector offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    /// <summary>
    /// View for the Exchange server import settings. It owns no designer layout: every control is
    /// handed in through a property, and each setter moves event subscriptions from the old control
    /// to the new one. It shares m_Model and m_Controller with the base class, which also supplies
    /// the IsPopulating, IsDirty and m_PopulatedDriverSetup state used throughout.
    /// </summary>
    public class MsExchangeServerView : SetupPanels.DataExchange.Common.MVC.DataExchangeViewBase<
        IMsExchangeServerModel, IMsExchangeServerController,
        UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupMsExchangeServer>, IMsExchangeServerView
    {
        #region private fields

        /// <summary>
        /// Selector view over the model's Resources and the controller's Resources. It is created
        /// in the constructor and later attached to whatever UExternalResourceSelector is assigned
        /// to BookingResourcesSelector. Its current selected row decides which resource the
        /// sub-object controls edit.
        /// </summary>
        private readonly AdgangsEditor.Controls.ObjectSelector.Standard.IObjectSelectorViewGeneral<string> m_BookingResourcesView;

        /// <summary>
        /// Backing fields for the injected controls. They stay null until the hosting panel assigns
        /// them through the matching properties, and every access to them goes through the
        /// properties or the ObjectUtils helpers.
        /// </summary>
        private TextBox tb_Username;
        private UniLock.Common.UnilockControls.UlPasswordTextBox ptb_Password;
        /// <summary>
        /// Maps each server-configuration radio button to the MsExchangeServerConfig it stands for.
        /// UiOnServerConfigChanged and UiOnModelUpdated both translate between button and value
        /// through this map.
        /// </summary>
        private Dictionary<RadioButton, MsExchangeServerConfig> rb_ServerConfigs;
        private Button b_Search;
        private TextBox tb_ServerUri;
        private Button b_Validate;
        private AdgangsEditor.Controls.ObjectSelector.UExternalResourceSelector ers_BookingResources;
        private UniLock.Common.UnilockControls.ULTextBox ultb_BookingHighlightedResource;
        private AdgangsEditor.Controls.ObjectSelector.UObjectSelector os_BookingSharedExceptionPeriods;
        private NumericUpDown nud_PreMinutes;
        private NumericUpDown nud_PostMinutes;

        #endregion

        #region constructors

        /// <summary>
        /// Public entry point. It creates a fresh model and chains to the private constructor, so
        /// that the same model instance is passed both to the base and to the new controller.
        /// </summary>
        public MsExchangeServerView()
            : this(new MsExchangeServerModel())
        {
        }

        /// <summary>
        /// The controller is built over the very model the base stores as m_Model. Edits made
        /// through m_Controller are therefore what m_Model.Updated later reports back to
        /// UiOnModelUpdated.
        /// </summary>
        private MsExchangeServerView(MsExchangeServerModel model)
            : base(model, new MsExchangeServerController(model))
        {
            // Subscribed before any control is assigned. While the controls are still null,
            // UiOnModelUpdated only reaches them through ObjectUtils by name, with no direct
            // member access.
            m_Model.Updated += UiOnModelUpdated;

            // The selector view works directly on the model's and controller's resource
            // collections. Selections made in the grid therefore change m_Model.Resources, which
            // Persist and DirtyCheck read back without any copy step.
            m_BookingResourcesView = new AdgangsEditor.Controls.ObjectSelector.Standard.ObjectSelectorViewGeneral<string, string, AdgangsEditor.Controls.ObjectSelector.Hierarchic.IObjectSelectorModelHierarchic<string, string, AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, string>>>(m_Model.Resources, m_Controller.Resources);
            // Booking resources are shown as doors with a fixed icon. Double-click handling is off
            // here, unlike the shared exception period grid.
            m_BookingResourcesView.Setup(GetGridSetup(UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Door, false, Properties.Resources.IMG153_Door_Closed_Gray_16x16));
            m_BookingResourcesView.SelectedObjectDescription = string.Format(UniLock.Common.UnilockCommonResources.UnilockResources.RESOURCES_SELECTED, UniLock.Common.UnilockCommonResources.UnilockResources.MICROSOFT_EXCHANGE_RESOURCES);
            m_BookingResourcesView.AvailableObjectDescription = string.Format(UniLock.Common.UnilockCommonResources.UnilockResources.RESOURCES_AVAILABLE, UniLock.Common.UnilockCommonResources.UnilockResources.MICROSOFT_EXCHANGE_RESOURCES);
            // Selecting a resource also makes it the current row. As a result,
            // CurrentObjectChanged follows and reloads the sub-object controls for it.
            m_BookingResourcesView.SetCurrentOnSelect = true;

            m_BookingResourcesView.HighlightingUpdated += UiOnHighlightingUpdated;
            m_BookingResourcesView.CurrentObjectChanged += UiOnCurrentObjectChanged;
            m_BookingResourcesView.SelectedObjectsChanged += UiOnSelectedObjectsChanged;

            // Reload asks the service for the resource list, and Validated reports problems such
            // as an over-long resource name. Both are wired once, for the lifetime of the view.
            m_BookingResourcesView.Reload += UiOnReloadResources;
            m_BookingResourcesView.Validated += UiOnResourceValidated;
        }

        #endregion


        #region public properties

        /// <summary>
        /// Enabling is pushed into every injected control, with extra conditions for some. Search
        /// and server URI need an on-premises config, and the shared exception periods selector
        /// needs at least one selected resource. Controls assigned later copy the current flag in
        /// their own setters.
        /// </summary>
        public bool Enabled
        {
            get => m_Enabled;
            set
            {
                m_Enabled = value;

                m_BookingResourcesView.Enabled = Enabled;

                // Example: Enabled = true with ServerConfig = ExchangeOnline gives false here.
                // Search and URI entry then stay disabled while username, password and Validate
                // stay enabled.
                var searchAndValidateVisible = Enabled && m_Model.ServerConfig == MsExchangeServerConfig.OnPremises;

                SharedLibrary.Objects.ObjectUtils.SetProperty(UsernameTextBox, nameof(UsernameTextBox.Enabled), Enabled);
                SharedLibrary.Objects.ObjectUtils.SetProperty(PasswordTextBox, nameof(PasswordTextBox.Enabled), Enabled);

                // Every radio button follows the overall flag, whatever configuration is currently
                // chosen.
                if (ServerConfigRadioButtons != null && ServerConfigRadioButtons.Any())
                    foreach (RadioButton rb in ServerConfigRadioButtons.Keys)
                        SharedLibrary.Objects.ObjectUtils.SetProperty(rb, nameof(rb.Enabled), Enabled);

                SharedLibrary.Objects.ObjectUtils.SetProperty(SearchButton, nameof(SearchButton.Enabled), searchAndValidateVisible);
                SharedLibrary.Objects.ObjectUtils.SetProperty(ServerUriTextBox, nameof(ServerUriTextBox.Enabled), searchAndValidateVisible);

                SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateButton, nameof(ValidateButton.Enabled), Enabled);

                // With search unavailable, any old search result is blanked so that a stale green
                // or red state is not left showing.
                if (!searchAndValidateVisible)
                {
                    SharedLibrary.Objects.ObjectUtils.SetProperty(SearchStatusIndicator, nameof(SearchStatusIndicator.Status), UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off);
                    SharedLibrary.Objects.ObjectUtils.SetProperty(SearchLabel, nameof(SearchLabel.Text), string.Empty);
                }

                // The validate status is cleared only when the whole view is disabled. Switching
                // to the online config keeps the last validation result visible.
                if (!Enabled)
                {
                    SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateStatusIndicator, nameof(ValidateStatusIndicator.Status), UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off);
                    SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateLabel, nameof(ValidateLabel.Text), string.Empty);
                }

                // The view is read by name through GetProperty, and the enabling is applied only
                // when that read succeeds. With no selector assigned, nothing is changed.
                if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Base.IObjectSelectorViewBase>(out var osv, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
                    osv.Enabled = m_Enabled && m_Model.Resources.ObjectsSelected.Any();

                SharedLibrary.Objects.ObjectUtils.SetProperty(PreMinutesNumericUpDown, nameof(PreMinutesNumericUpDown.Enabled), m_Enabled);
                SharedLibrary.Objects.ObjectUtils.SetProperty(PostMinutesNumericUpDown, nameof(PostMinutesNumericUpDown.Enabled), m_Enabled);
            }
        }

        #region Data Exchange Connection
        /// <summary>
        /// Moves the TextChanged subscription from the previous text box to the new one before
        /// applying the current Enabled state. This keeps username edits routed to the controller
        /// from exactly one control.
        /// </summary>
        public TextBox UsernameTextBox
        {
            get => tb_Username;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(tb_Username, nameof(tb_Username.TextChanged), UiOnUsernameChanged);
                tb_Username = value;
                SharedLibrary.Objects.ObjectUtils.AddEventHandler(tb_Username, nameof(tb_Username.TextChanged), UiOnUsernameChanged);

                SharedLibrary.Objects.ObjectUtils.SetProperty(tb_Username, nameof(tb_Username.Enabled), this.Enabled);
            }
        }
        /// <summary>
        /// Same swap pattern as the username box, but it listens to PasswordChanged and reads the
        /// Password property instead of Text.
        /// </summary>
        public UniLock.Common.UnilockControls.UlPasswordTextBox PasswordTextBox
        {
            get => ptb_Password;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(ptb_Password, nameof(ptb_Password.PasswordChanged), UiOnPasswordChanged);
                ptb_Password = value;
                SharedLibrary.Objects.ObjectUtils.AddEventHandler(ptb_Password, nameof(ptb_Password.PasswordChanged), UiOnPasswordChanged);

                SharedLibrary.Objects.ObjectUtils.SetProperty(ptb_Password, nameof(ptb_Password.Enabled), this.Enabled);
            }
        }

        /// <summary>
        /// Replacing the map first unhooks CheckedChanged from every old button, so buttons from a
        /// previous map no longer call into this view. Null keys are skipped on both the old and
        /// the new map.
        /// </summary>
        public Dictionary<RadioButton, MsExchangeServerConfig> ServerConfigRadioButtons
        {
            get => rb_ServerConfigs;
            set
            {
                if (rb_ServerConfigs != null)
                    foreach (RadioButton rb in rb_ServerConfigs.Keys)
                        if (rb != null)
                            rb.CheckedChanged -= new EventHandler(UiOnServerConfigChanged);

                rb_ServerConfigs = value;

                if (rb_ServerConfigs != null)
                    foreach (RadioButton rb in rb_ServerConfigs.Keys)
                        if (rb != null)
                        {
                            rb.CheckedChanged += new EventHandler(UiOnServerConfigChanged);

                            rb.Enabled = Enabled;
                        }
            }
        }

        /// <summary>
        /// Search is only meaningful for an on-premises server, so the new button's enabling uses
        /// the same rule as the Enabled setter.
        /// </summary>
        public Button SearchButton
        {
            get => b_Search;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(b_Search, nameof(b_Search.Click), UiOnSearch);
                b_Search = value;
                SharedLibrary.Objects.ObjectUtils.AddEventHandler(b_Search, nameof(b_Search.Click), UiOnSearch);

                SharedLibrary.Objects.ObjectUtils.SetProperty(b_Search, nameof(b_Search.Enabled), this.Enabled && m_Model.ServerConfig == MsExchangeServerConfig.OnPremises);
            }
        }
        /// <summary>
        /// Search status indicator and label have no setter logic. They are written only by
        /// SetSearchStatus and by the disabling branches of Enabled and UiOnModelUpdated.
        /// </summary>
        public UniLock.Common.UnilockControls.StatusIndicator SearchStatusIndicator { get; set; } = null;
        public Label SearchLabel { get; set; } = null;
        /// <summary>
        /// Server URI edits are routed to the controller. Like Search, the box is enabled only for
        /// the on-premises configuration, because for ExchangeOnline the URI is set by
        /// UiOnServerConfigChanged.
        /// </summary>
        public TextBox ServerUriTextBox
        {
            get => tb_ServerUri;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(tb_ServerUri, nameof(tb_ServerUri.TextChanged), UiOnServerUriChanged);
                tb_ServerUri = value;
                SharedLibrary.Objects.ObjectUtils.AddEventHandler(tb_ServerUri, nameof(tb_ServerUri.TextChanged), UiOnServerUriChanged);

                SharedLibrary.Objects.ObjectUtils.SetProperty(tb_ServerUri, nameof(tb_ServerUri.Enabled), this.Enabled && m_Model.ServerConfig == MsExchangeServerConfig.OnPremises);
            }
        }
        /// <summary>
        /// Validate is enabled with the view regardless of the server configuration, so either
        /// configuration can be validated.
        /// </summary>
        public Button ValidateButton
        {
            get => b_Validate;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(b_Validate, nameof(b_Validate.Click), UiOnValidate);
                b_Validate = value;
                SharedLibrary.Objects.ObjectUtils.AddEventHandler(b_Validate, nameof(b_Validate.Click), UiOnValidate);

                SharedLibrary.Objects.ObjectUtils.SetProperty(b_Validate, nameof(b_Validate.Enabled), this.Enabled);
            }
        }
        public UniLock.Common.UnilockControls.StatusIndicator ValidateStatusIndicator { get; set; } = null;
        public Label ValidateLabel { get; set; } = null;
        #endregion
        #region Data Exchange External Resource Selector

        /// <summary>
        /// Hands the pre-built resources view to the new selector by calling its InitView method by
        /// name through ObjectUtils.InvokeMethod.
        /// </summary>
        public AdgangsEditor.Controls.ObjectSelector.UExternalResourceSelector BookingResourcesSelector
        {
            get => ers_BookingResources;
            set
            {
                ers_BookingResources = value;

                SharedLibrary.Objects.ObjectUtils.InvokeMethod(ers_BookingResources, "InitView", m_BookingResourcesView);
            }
        }

        /// <summary>
        /// The highlighted-resource box is a read-only display: it is disabled with
        /// OverrideDisabledStyle set, and given fixed navy text on the control background colour.
        /// Its text is filled in UiOnHighlightingUpdated.
        /// </summary>
        public UniLock.Common.UnilockControls.ULTextBox BookingHighlightedResourceUlTextBox
        {
            get => ultb_BookingHighlightedResource;
            set
            {
                ultb_BookingHighlightedResource = value;

                SharedLibrary.Objects.ObjectUtils.SetProperty(ultb_BookingHighlightedResource, nameof(ultb_BookingHighlightedResource.Enabled), false);
                SharedLibrary.Objects.ObjectUtils.SetProperty(ultb_BookingHighlightedResource, nameof(ultb_BookingHighlightedResource.OverrideDisabledStyle), true);

                SharedLibrary.Objects.ObjectUtils.SetProperty(ultb_BookingHighlightedResource, nameof(ultb_BookingHighlightedResource.ForeColor), System.Drawing.Color.Navy);
                SharedLibrary.Objects.ObjectUtils.SetProperty(ultb_BookingHighlightedResource, nameof(ultb_BookingHighlightedResource.BackColor), System.Drawing.SystemColors.Control);
            }
        }

        /// <summary>
        /// A fresh ObjectSelectorView&lt;long&gt; is created for each selector assigned, with its
        /// Updated and JumpToObject events moved from the old view. The old view is unhooked only
        /// when it exists.
        /// </summary>
        public AdgangsEditor.Controls.ObjectSelector.UObjectSelector BookingSharedExceptionPeriodsSelector
        {
            get => os_BookingSharedExceptionPeriods;
            set
            {
                if (os_BookingSharedExceptionPeriods?.View != null)
                {
                    os_BookingSharedExceptionPeriods.View.Updated -= UiOnSharedExceptionPeriodsUpdated;
                    os_BookingSharedExceptionPeriods.View.JumpToObject -= NotifyJumpToObject;
                }

                os_BookingSharedExceptionPeriods = value;
                if (os_BookingSharedExceptionPeriods != null)
                {
                    os_BookingSharedExceptionPeriods.InitView(new AdgangsEditor.Controls.ObjectSelector.Standard.ObjectSelectorView<long>());


                    // The grid is set up for shared exception periods with double-click handling
                    // on and no image. GetGridSetup therefore builds it without an image.
                    os_BookingSharedExceptionPeriods.View.Setup(GetGridSetup(UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.SharedExceptionPeriod, true, null ));

                    os_BookingSharedExceptionPeriods.View.JumpButtonsVisible = true;
                    // The two list captions are fixed literals here, while the booking resource
                    // captions come from the resource strings.
                    os_BookingSharedExceptionPeriods.View.AvailableObjectDescription = @"Valgbare delte undtagelsesperioder";
                    os_BookingSharedExceptionPeriods.View.SelectedObjectDescription = @"Valgte delte undtagelsesperioder";

                    // Exception periods belong to a selected resource, so the selector starts
                    // disabled when no resource is selected.
                    os_BookingSharedExceptionPeriods.View.Enabled = Enabled && m_Model.Resources.ObjectsSelected.Any();

                    os_BookingSharedExceptionPeriods.View.Updated += UiOnSharedExceptionPeriodsUpdated;
                    os_BookingSharedExceptionPeriods.View.JumpToObject += NotifyJumpToObject;
                }
            }
        }
        #region PreMinutesNumericUpDown
        /// <summary>
        /// Pre-minutes input for the current resource. It listens to TextChanged, and the handler
        /// reads the control's Value rather than the text.
        /// </summary>
        public NumericUpDown PreMinutesNumericUpDown
        {
            get => nud_PreMinutes;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(nud_PreMinutes, nameof(nud_PreMinutes.TextChanged), UiOnPreMinutesChanged);

                nud_PreMinutes = value;

                SharedLibrary.Objects.ObjectUtils.AddEventHandler(nud_PreMinutes, nameof(nud_PreMinutes.TextChanged), UiOnPreMinutesChanged);

                SharedLibrary.Objects.ObjectUtils.SetProperty(nud_PreMinutes, nameof(nud_PreMinutes.Enabled), this.Enabled);
            }
        }
        #endregion
        #region PostMinutesNumericUpDown
        /// <summary>
        /// Post-minutes input, wired exactly like PreMinutesNumericUpDown but writing the
        /// post-minutes sub item.
        /// </summary>
        public NumericUpDown PostMinutesNumericUpDown
        {
            get => nud_PostMinutes;
            set
            {
                SharedLibrary.Objects.ObjectUtils.RemoveEventHandler(nud_PostMinutes, nameof(nud_PostMinutes.TextChanged), UiOnPostMinutesChanged);

                nud_PostMinutes = value;

                SharedLibrary.Objects.ObjectUtils.AddEventHandler(nud_PostMinutes, nameof(nud_PostMinutes.TextChanged), UiOnPostMinutesChanged);

                SharedLibrary.Objects.ObjectUtils.SetProperty(nud_PostMinutes, nameof(nud_PostMinutes.Enabled), this.Enabled);
            }
        }
        #endregion
        #endregion
        #endregion

        #region public methods
        /// <summary>
        /// Registers the shared exception periods that resources may reference. A null list returns
        /// at once and leaves model and view as they were.
        /// </summary>
        public void Init(IEnumerable<UniLock.Common.Types.DataContracts.DAO.dbSharedExceptionPeriod> sharedExceptionPeriods)
        {
            if (sharedExceptionPeriods == null)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Standard.IObjectSelectorView<long>>(out var sepView, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
            {
                // Each period becomes an ObjectInfo<long> keyed by OID, named by ObjectName and
                // drawn with the selector's own image. These ids are the values that Persist later
                // writes as ImportSubObject ids.
                var sepInfoList = sharedExceptionPeriods.Select(sep => new AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfo<long>(sep.OID, sepView.Image, sep.ObjectName)).ToList();

                // The same list is registered as the sub-object list keyed by
                // SharedExceptionPeriodsList and also given to the selector view. The hierarchic
                // resources and the grid then share one set of period ids.
                m_Model.Resources.InitSub(m_Model.SharedExceptionPeriodsList, sepInfoList, true);

                sepView.Init(sepInfoList);
            }
        }
        /// <summary>
        /// Loads a driver setup into the model and controls. IsPopulating is raised so that change
        /// handlers do not feed the controls' own updates back to the controller, and both resource
        /// lists are unbound while the model is refilled.
        /// </summary>
        public void Populate(UniLock.Common.Types.DataExchange.Common.DriverSetup.ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;
                m_BookingResourcesView.Unbind(AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsAvailable | AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsSelected);
                m_Controller.Reset();

                // A setup of another type leaves m_PopulatedDriverSetup null. DirtyCheck then
                // returns without comparing, and the search, validate and reload handlers use it
                // to get the channel number.
                m_PopulatedDriverSetup = driverSetup as UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupMsExchangeServer;

                m_Model.Populate(m_PopulatedDriverSetup, m_BookingResourcesView.Image);

                // Fills the sub-object controls for whatever selected resource is current after
                // the model is populated. With none current, the periods are cleared and both
                // minute boxes are set to 0.
                PopulateResourceSubObjects();

                m_Model.IsUpdated();
                m_BookingResourcesView.SetButtonsEnabling();
            }
            finally
            {
                // Rebinding, clearing IsPopulating and selecting row 0 sit in finally, so the grid
                // is bound again even if population throws.
                m_BookingResourcesView.Bind();
                IsPopulating = false;
                m_BookingResourcesView.InitCurrentRow(AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsSelected, 0);

                // DirtyCheck comes after IsPopulating is cleared because it returns early while
                // populating. The freshly loaded model is then compared once against the setup
                // just stored.
                DirtyCheck();
            }
        }
        /// <summary>
        /// Copies model values into a setup of the Exchange type. Any other setup type is left
        /// untouched, yet OK is still returned.
        /// </summary>
        public UniLock.Common.Types.UniLockDBResult Persist(UniLock.Common.Types.DataExchange.Common.DriverSetup.ExchangeDriverSetup driverSetup)
        {
            if (driverSetup is UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupMsExchangeServer importDriverSetupMsExchangeServer)
            {
                importDriverSetupMsExchangeServer.ServerConfig = m_Model.ServerConfig;
                importDriverSetupMsExchangeServer.ServerUri = m_Model.ServerUri;

                importDriverSetupMsExchangeServer.Username = m_Model.Username;
                importDriverSetupMsExchangeServer.Password = m_Model.Password;

                // BookingResources is cleared and rebuilt from the current selection, so resources
                // that have been deselected disappear from the setup.
                importDriverSetupMsExchangeServer.BookingResources.Clear();
                foreach (var objectInfo in m_Model.Resources.ObjectsSelected)
                {
                    // Only hierarchic entries carry the sub-objects needed here. A selected entry
                    // of any other type is not written.
                    if (objectInfo is AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoHierarchic<string> objectInfoHierarchic)
                    {
                        var sharedExceptionPeriodList = new List<UniLock.Common.Types.DataExchange.Import.DriverSetup.ImportSubObject>();
                        // A resource without a period container keeps the empty list created just
                        // above, so it is saved with no shared exception periods.
                        if (objectInfoHierarchic.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, long> sharedExceptionPeriods, m_Model.SharedExceptionPeriodsList))
                            sharedExceptionPeriodList = sharedExceptionPeriods.Select(p => new UniLock.Common.Types.DataExchange.Import.DriverSetup.ImportSubObject(p.Id)).ToList();

                        AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint> preMinutes = null;
                        AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint> postMinutes = null;
                        if (objectInfoHierarchic.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum> subItems, m_Model.SubItemsList))
                        {
                            preMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPreMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                            postMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPostMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                        } 

                        // A missing pre- or post-minutes sub item is saved as 0. The leading 0 is
                        // passed as the first constructor argument of every resource written here.
                        importDriverSetupMsExchangeServer.BookingResources.Add(new UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.ImportMsExchangeServerResource(0, objectInfoHierarchic.Id, objectInfoHierarchic.Name, sharedExceptionPeriodList, preMinutes?.Value ?? 0, postMinutes?.Value ?? 0));
                    }
                }
            }

            return UniLock.Common.Types.UniLockDBResult.OK;
        }
        /// <summary>
        /// Shows a validation state through the indicator colour from ConvertValidateStatus and the
        /// text from GetValidateStatusDescription. Example: AccessDenied gives a red indicator with
        /// the access-denied text. The label is forced visible each time.
        /// </summary>
        public void SetValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus validateStatus)
        {
            SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateStatusIndicator, nameof(ValidateStatusIndicator.Status), ConvertValidateStatus(validateStatus));
            SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateLabel, nameof(ValidateLabel.Text), GetValidateStatusDescription(validateStatus));
            SharedLibrary.Objects.ObjectUtils.SetProperty(ValidateLabel, nameof(ValidateLabel.Visible), true);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Ignored while populating, because Populate and UiOnModelUpdated themselves set this text
        /// from the model.
        /// </summary>
        private void UiOnUsernameChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty(out string value, UsernameTextBox, nameof(UsernameTextBox.Text)))
                m_Controller.SetUsername(value);
        }
        private void UiOnPasswordChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty(out string value, PasswordTextBox, nameof(PasswordTextBox.Password)))
                m_Controller.SetPassword(value);
        }

        /// <summary>
        /// Maps the radio button that raised CheckedChanged to its configuration and sends it and a
        /// matching server URI to the controller. Senders that are not buttons in the current map
        /// are ignored.
        /// </summary>
        private void UiOnServerConfigChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (!(sender is RadioButton rb) || !(ServerConfigRadioButtons.ContainsKey(rb)))
                return;

            var msServerConfig = ServerConfigRadioButtons[rb];
            m_Controller.SetServerConfig(msServerConfig);

            // ExchangeOnline gets a fixed service endpoint. Any other configuration returns to the
            // URI stored in the setup last populated, not to the text last typed.
            m_Controller.SetServerUri(msServerConfig == MsExchangeServerConfig.ExchangeOnline ?
                /*Office 365*/ @"https://outlook.office365.com/EWS/exchange.asmx" : m_PopulatedDriverSetup.ServerUri);
        }
        private void UiOnServerUriChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty(out string value, ServerUriTextBox, nameof(ServerUriTextBox.Text)))
                m_Controller.SetServerUri(value);
        }
        /// <summary>
        /// Starts a server search on the service for the populated channel. Unsaved changes block
        /// the search, since the service works from the stored setup rather than from this view's
        /// edits.
        /// </summary>
        private void UiOnSearch(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || this.IsDirty)
                {
                    SharedLibrary.Winforms.UMessageBox.Show(UniLock.Common.UnilockCommonResources.UnilockResources.General_SaveChangesFirst, UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                this.SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.NotSet);

                // The search reports on three subtasks: 0 only signals main completion, 1 carries
                // search data, and 2 carries connection validation data. One search therefore also
                // updates the validate indicator.
                var asyncTaskStatus = m_AsyncTaskStarter.Start(() => UniLock.Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.Data.MsExchangeServerSearch(m_PopulatedDriverSetup.Info.Id.ChannelNumber),
                    new UniLock.Common.CommonClassLib.AsyncTasks.AsyncSubTaskHandler(0, null, this.HandelServerSearchMainCompleted),
                    new UniLock.Common.CommonClassLib.AsyncTasks.AsyncSubTaskHandler(1, this.HandelServerSearchProgress, this.HandelServerSearchCompleted),
                    new UniLock.Common.CommonClassLib.AsyncTasks.AsyncSubTaskHandler(2, this.HandelServerValidateProgress, this.HandelServerValidateCompleted));

                // Running means the task was accepted, and the indicator turns yellow until the
                // callbacks report. Any other start status is logged and shown as failed at once.
                if (asyncTaskStatus == UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Running)
                    this.SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Searching);
                else
                {
                    SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceWarning("MsExchangeServerView::UiOnSearch failed");
                    this.SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Failed);
                }
            }
            catch (Exception ex)
            {
                SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(@"MsExchangeServerView::UiOnSearch  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Validates the stored connection for the populated channel. As with search, unsaved
        /// changes must be saved first, and the status is reset to None before starting.
        /// </summary>
        private void UiOnValidate(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || this.IsDirty)
                {
                    SharedLibrary.Winforms.UMessageBox.Show(UniLock.Common.UnilockCommonResources.UnilockResources.General_SaveChangesFirst, UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                this.SetValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.None);

                // A single subtask, 0, reports both progress and completion through the validate
                // handlers.
                var asyncTaskStatus = m_AsyncTaskStarter.Start(() => UniLock.Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.Data.MsExchangeServerValidateConnection(m_PopulatedDriverSetup.Info.Id.ChannelNumber), 0,
                    this.HandelServerValidateProgress, this.HandelServerValidateCompleted);

                if (asyncTaskStatus == UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Running)
                    this.SetValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Validating);
                else
                {
                    SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceWarning("MsExchangeServerView::UiOnValidate failed");
                    this.SetValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Error);
                }
            }
            catch (Exception ex)
            {
                SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(@"MsExchangeServerView::UiOnValidate  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Reloads the available Exchange resources from the service. Unsaved edits must be saved
        /// first, because the list replaces the available side of the selector.
        /// </summary>
        private void UiOnReloadResources(object sender, EventArgs e)
        {
            try
            {
                if (IsViewDirty() || this.IsDirty)
                {
                    SharedLibrary.Winforms.UMessageBox.Show(UniLock.Common.UnilockCommonResources.UnilockResources.General_SaveChangesFirst, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                var asyncTaskStatus = m_AsyncTaskStarter.Start(() => UniLock.Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.Data.MsExchangeServerGetResources(m_PopulatedDriverSetup.Info.Id.ChannelNumber), 0,
                    null, this.HandelResourcesAvailableUpdateCompleted);

                // While the request runs, the available list is emptied. The completion callback
                // fills it again or shows an error.
                if (asyncTaskStatus == UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Running)
                    this.InitResourcesAvailable(new List<UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.IIntegrationRoom>());
                else
                {
                    SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceWarning("MsExchangeServerView::UiOnReloadResources failed");

                    SharedLibrary.Winforms.UMessageBox.Show(UniLock.Common.UnilockCommonResources.UnilockResources.MICROSOFT_EXCHANGE_GET_RESOURCES_FAILED, UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(@"MsExchangeServerView::UiOnReloadResources  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// The selector's Persist hands back the selected period ids, which the controller stores
        /// on the current booking resource before the dirty state is recomputed.
        /// </summary>
        private void UiOnSharedExceptionPeriodsUpdated(object sender, EventArgs e)
        {
            if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Standard.IObjectSelectorView<long>>(out var sepView, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
            {
                sepView.Persist(out var selesctedSepIds);

                m_Controller.UpdateCurrentResource(UniLock.Common.Types.DataExchange.Common.DataExchangeSetupType.ImportResource, selesctedSepIds);
                DirtyCheck();
            }
        }

        /// <summary>
        /// Only the name-too-long result gets a message, showing the resource name and maximum
        /// length. Other validation results produce no reaction here.
        /// </summary>
        private static void UiOnResourceValidated(object sender, AdgangsEditor.Controls.ObjectSelector.Validation.ValidationResultEventArgs e)
        {
            if (e.ValidationResult is SetupPanels.DataExchange.Common.Validation.ExternalResourceNameTooLong nameTooLong)
                SharedLibrary.Winforms.UMessageBox.Show(string.Format(UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_ERROR_EXTERNAL_RESOURCE_NAME_TO_LONG, UniLock.Common.UnilockCommonResources.UnilockResources.MICROSOFT_EXCHANGE_RESOURCE, nameTooLong.ObjectName, nameTooLong.MaxNameLength), UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Writes model state back into every control. IsPopulating is saved and raised first, so
        /// the resulting TextChanged, PasswordChanged and CheckedChanged events do not echo the
        /// same values back into the controller.
        /// </summary>
        private void UiOnModelUpdated(object sender, EventArgs e)
        {
            var current = this.IsPopulating;

            try
            {
                IsPopulating = true;

                // Each button is checked exactly when its mapped configuration equals the model's.
                // This also unchecks the buttons whose configuration is not the model's.
                if (ServerConfigRadioButtons != null && ServerConfigRadioButtons.Any())
                    foreach (var rbMsServerConfig in ServerConfigRadioButtons)
                        SharedLibrary.Objects.ObjectUtils.SetProperty(rbMsServerConfig.Key, nameof(rbMsServerConfig.Key.Checked), m_Model.ServerConfig == rbMsServerConfig.Value);

                SharedLibrary.Objects.ObjectUtils.SetProperty(ServerUriTextBox, nameof(ServerUriTextBox.Text), m_Model.ServerUri);

                SharedLibrary.Objects.ObjectUtils.SetProperty(UsernameTextBox, nameof(UsernameTextBox.Text), m_Model.Username);
                SharedLibrary.Objects.ObjectUtils.SetProperty(PasswordTextBox, nameof(PasswordTextBox.Password), m_Model.Password);

                // Repeats the search/URI enabling rule from the Enabled setter, because a
                // configuration change in the model must switch these controls without Enabled
                // being set again.
                var searchAndValidateVisible = Enabled && m_Model.ServerConfig == MsExchangeServerConfig.OnPremises;

                SharedLibrary.Objects.ObjectUtils.SetProperty(SearchButton, nameof(SearchButton.Enabled), searchAndValidateVisible);
                SharedLibrary.Objects.ObjectUtils.SetProperty(ServerUriTextBox, nameof(ServerUriTextBox.Enabled), searchAndValidateVisible);

                if (!searchAndValidateVisible)
                {
                    SharedLibrary.Objects.ObjectUtils.SetProperty(SearchStatusIndicator, nameof(SearchStatusIndicator.Status), UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off);
                    SharedLibrary.Objects.ObjectUtils.SetProperty(SearchLabel, nameof(SearchLabel.Text), string.Empty);
                }
            }
            finally
            {
                IsPopulating = current;
                DirtyCheck();
            }
        }
        /// <summary>
        /// Reacts only to highlighting in the selected list. Sub-object editing applies to a single
        /// resource, so it is turned off when several rows are highlighted.
        /// </summary>
        private void UiOnHighlightingUpdated(object sender, AdgangsEditor.Controls.ObjectSelector.EventArguments.HighlightingUpdatedEventArgs e)
        {
            if (e.ObjectListType == AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsSelected)
            {
                // Example: RowsCount 3 gives false. The period selector is deactivated and the
                // minute boxes are disabled, and RowsCount 0 or 1 allows editing again.
                var singleRowHighlighted = e.RowsCount <= 1;

                var inputEnabled = singleRowHighlighted && this.Enabled && m_Model.Resources.ObjectsSelected.Any();

                SharedLibrary.Objects.ObjectUtils.SetProperty(BookingHighlightedResourceUlTextBox, nameof(BookingHighlightedResourceUlTextBox.Text), this.GetCurrentObjectSelectedName(singleRowHighlighted, m_Model.Resources));

                if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Base.IObjectSelectorViewBase>(out var osv, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
                {
                    osv.Activated = singleRowHighlighted;
                    osv.Enabled = inputEnabled;
                }

                SharedLibrary.Objects.ObjectUtils.SetProperty(PreMinutesNumericUpDown, nameof(PreMinutesNumericUpDown.Enabled), inputEnabled);
                SharedLibrary.Objects.ObjectUtils.SetProperty(PostMinutesNumericUpDown, nameof(PostMinutesNumericUpDown.Enabled), inputEnabled);
            }
        }
        /// <summary>
        /// Following a new current selected resource, its periods and minutes are loaded into the
        /// sub-object controls. Changes in the available list and changes during population are
        /// ignored.
        /// </summary>
        private void UiOnCurrentObjectChanged(object sender, AdgangsEditor.Controls.ObjectSelector.EventArguments.CurrentObjectChangedEventArgs e)
        {
            if (IsPopulating || e.ObjectListType != AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsSelected)
                return;

            PopulateResourceSubObjects();
        }

        /// <summary>
        /// Selecting or deselecting resources only re-evaluates enabling. With an empty selection,
        /// the periods selector and minute boxes are disabled.
        /// </summary>
        private void UiOnSelectedObjectsChanged(object sender, EventArgs e)
        {
            var inputEnabled = this.Enabled && m_Model.Resources.ObjectsSelected.Any();

            if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Base.IObjectSelectorViewBase>(out var osv, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
                osv.Enabled = inputEnabled;

            SharedLibrary.Objects.ObjectUtils.SetProperty(PreMinutesNumericUpDown, nameof(PreMinutesNumericUpDown.Enabled), inputEnabled);
            SharedLibrary.Objects.ObjectUtils.SetProperty(PostMinutesNumericUpDown, nameof(PostMinutesNumericUpDown.Enabled), inputEnabled);
        }

        /// <summary>
        /// Stores the pre-minutes value on the current resource. The decimal-to-uint cast drops
        /// fractions, so 15.7 becomes 15, and it throws OverflowException for values outside the
        /// uint range.
        /// </summary>
        private void UiOnPreMinutesChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty(out decimal value, PreMinutesNumericUpDown, nameof(PreMinutesNumericUpDown.Value)))
            {
                m_Controller.UpdateCurrentResource(UniLock.Common.Types.DataExchange.Common.DataExchangeSetupType.ImportResource, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPreMinutes, (uint)value);

                DirtyCheck();
            }
        }

        /// <summary>
        /// Mirror of UiOnPreMinutesChanged for post-minutes. The same truncation applies, and the
        /// same cast behaviour for values outside the uint range.
        /// </summary>
        private void UiOnPostMinutesChanged(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            if (SharedLibrary.Objects.ObjectUtils.GetProperty(out decimal value, PostMinutesNumericUpDown, nameof(PostMinutesNumericUpDown.Value)))
            {
                m_Controller.UpdateCurrentResource(UniLock.Common.Types.DataExchange.Common.DataExchangeSetupType.ImportResource, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPostMinutes, (uint)value);

                DirtyCheck();
            }
        }

        /// <summary>
        /// Loads the current selected resource's sub-objects into the controls. Everything happens
        /// only when the period selector view can be read, so the minute boxes are not updated
        /// without it.
        /// </summary>
        private void PopulateResourceSubObjects()
        {
            var selectedCurrentObject = m_Model.Resources.ObjectsSelected.GetCurrentObject<AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoHierarchic<string>>();

            if (SharedLibrary.Objects.ObjectUtils.GetProperty<AdgangsEditor.Controls.ObjectSelector.UObjectSelector, AdgangsEditor.Controls.ObjectSelector.Standard.IObjectSelectorView<long>>(out var sepView, BookingSharedExceptionPeriodsSelector, nameof(BookingSharedExceptionPeriodsSelector.View)))
            {
                HashSet<long> sepIds;
                // No current object, or no period container, gives an empty id set. Populating the
                // selector then shows no period as selected for that resource.
                if (selectedCurrentObject is not null && selectedCurrentObject.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, long> sepInfo, m_Model.SharedExceptionPeriodsList))
                    sepIds = new HashSet<long>(sepInfo.Select(p => p.Id));
                else
                    sepIds = new HashSet<long>();

                sepView.Populate(sepIds);

                AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint> preMinutes = null;
                AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint> postMinutes = null;
                if (selectedCurrentObject is not null && selectedCurrentObject.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum> subItems, m_Model.SubItemsList))
                {
                    preMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPreMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                    postMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPostMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                }

                // A missing sub item displays as 0, the same default that Persist writes for it.
                SharedLibrary.Objects.ObjectUtils.SetProperty(PreMinutesNumericUpDown, nameof(PreMinutesNumericUpDown.Value), (decimal)(preMinutes?.Value ?? 0));
                SharedLibrary.Objects.ObjectUtils.SetProperty(PostMinutesNumericUpDown, nameof(PostMinutesNumericUpDown.Value), (decimal)(postMinutes?.Value ?? 0));
            }
        }

        /// <summary>
        /// Recomputes IsDirty from scratch by comparing the model with the setup last populated,
        /// then notifies listeners. It returns early when no setup has been populated yet or while
        /// populating.
        /// </summary>
        private void DirtyCheck()
        {
            if (m_PopulatedDriverSetup is null)
                return;

            if (IsPopulating)
                return;

            this.IsDirty = false;

            this.IsDirty |= m_Model.ServerConfig != m_PopulatedDriverSetup.ServerConfig;
            this.IsDirty |= m_Model.ServerUri != m_PopulatedDriverSetup.ServerUri;

            this.IsDirty |= m_Model.Username != m_PopulatedDriverSetup.Username;
            this.IsDirty |= m_Model.Password != m_PopulatedDriverSetup.Password;

            // Differing counts already make the view dirty. Example: 3 selected against 2 stored
            // is dirty, even before any individual resource is checked.
            this.IsDirty |= m_Model.Resources.ObjectsSelected.Count != m_PopulatedDriverSetup.BookingResources.Count;

            // Cast requires every selected entry to be an ObjectInfoHierarchic<string> and throws
            // otherwise. Stored ResourceIds must be unique, since SingleOrDefault throws on more
            // than one match.
            foreach (AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoHierarchic<string> selectedBookingResource in m_Model.Resources.ObjectsSelected.Cast<AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoHierarchic<string>>())
                if (selectedBookingResource is not null)
                {
                    var bookingResource = m_PopulatedDriverSetup.BookingResources.SingleOrDefault(r => r.ResourceId == selectedBookingResource.Id);
                    // A selected resource that is missing from the stored setup is dirty, and its
                    // sub-objects are not compared.
                    if (bookingResource is null)
                    {
                        this.IsDirty = true;
                        continue;
                    }

                    {
                        // Period count and membership are both compared. Example: stored {4, 7}
                        // against selected {4, 9} has equal counts but is dirty, because 9 is
                        // absent from the stored list.
                        this.IsDirty |= selectedBookingResource.SubObjects.Count(m_Model.SharedExceptionPeriodsList) != bookingResource.SharedExceptionPeriods.Count;
                        if (selectedBookingResource.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, long> sharedExceptionPeriodInfo, m_Model.SharedExceptionPeriodsList))
                            foreach (var oiSharedExceptionPeriod in sharedExceptionPeriodInfo)
                                this.IsDirty |= !bookingResource.SharedExceptionPeriods.Any(sep => sep.OID == oiSharedExceptionPeriod.Id);
                    }

                    if (selectedBookingResource.SubObjects.TryGet(out AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum> subItems, m_Model.SubItemsList))
                    {
                        var preMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPreMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                        // Minutes are compared only when the sub item exists, so a resource
                        // lacking one is not marked dirty for it.
                        if (preMinutes is not null)
                            this.IsDirty |= bookingResource.PreMinutes != preMinutes.Value;

                        var postMinutes = subItems.GetObjectFromId(UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum.MicrosoftExchangeBookingPostMinutes) as AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum, uint>;
                        if (postMinutes is not null)
                            this.IsDirty |= bookingResource.PostMinutes != postMinutes.Value;
                    }
                }

            this.NotifyDirtyUpdate();
        }

        /// <summary>
        /// Builds matching grid setups for the available and selected lists, with an icon column
        /// and a Name column sorted ascending that supports starts-with row search. An empty
        /// textColumnTitle falls back to the display name of objectType.
        /// </summary>
        private AdgangsEditor.Controls.ObjectSelector.ObjectSelectorSetup GetGridSetup(UniLock.Common.Types.DataContracts.Enums.UniLockObjectType objectType, bool handleDoubleClick, System.Drawing.Image image, string textColumnTitle = "")
        {
            UniLock.Common.UnilockControls.XceedGrid.Setup.IULXceedGridSetupFactory gridSetupFactory = new UniLock.Common.UnilockControls.XceedGrid.Setup.ULXceedGridSetupFactory();

            var openColumns = new List<UniLock.Common.UnilockControls.XceedGrid.Columns.ULXceedColumn>
                {
                    gridSetupFactory.ColumnFactory.GetIconColumn("Image", 0),
                    gridSetupFactory.ColumnFactory.GetTextColumn("Name", string.IsNullOrEmpty(textColumnTitle) ? UniLock.Common.CommonClassLib.UniLockFormatUtils.ObjectNameFromType(objectType) : textColumnTitle, Xceed.Grid.SortDirection.Ascending, UniLock.Common.UnilockControls.XceedGrid.ColumnSizeType.AllCells)
                };

            // Both grids share one column list but get separate row templates from
            // GetDataRowTemplate.
            UniLock.Common.UnilockControls.XceedGrid.Setup.ULXceedGridSetup gridSetupAvailable = new UniLock.Common.UnilockControls.XceedGrid.Setup.ULXceedGridSetup(openColumns, gridSetupFactory.GetDataRowTemplate(openColumns, handleDoubleClick, true), false, objectType)
            {
                RowSearchType = UniLock.Common.UnilockControls.XceedGrid.RowSearchType.StartsWith,
                RowSearchFieldName = "Name"
            };

            UniLock.Common.UnilockControls.XceedGrid.Setup.ULXceedGridSetup gridSetupSelected = new UniLock.Common.UnilockControls.XceedGrid.Setup.ULXceedGridSetup(openColumns, gridSetupFactory.GetDataRowTemplate(openColumns, handleDoubleClick, true), false, objectType)
            {
                RowSearchType = UniLock.Common.UnilockControls.XceedGrid.RowSearchType.StartsWith,
                RowSearchFieldName = "Name"
            };
            // A null image picks the ObjectSelectorSetup overload without an image, as the shared
            // exception period grid does.
            if (image is null)
                return new AdgangsEditor.Controls.ObjectSelector.ObjectSelectorSetup(objectType, gridSetupAvailable, gridSetupSelected);
            return new AdgangsEditor.Controls.ObjectSelector.ObjectSelectorSetup(objectType, gridSetupAvailable, gridSetupSelected, image);
        }

        /// <summary>
        /// Subtask 0 only reports failure. On success, the search result arrives through subtask 1.
        /// </summary>
        private void HandelServerSearchMainCompleted(UniLock.Common.Types.AsyncTasks.IAsyncTaskCompleted completed)
        {
            if (completed.Status != UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Finished)
                this.SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Failed);
        }


        /// <summary>
        /// Progress data is expected to be MsExchangeServerSearchData. Any other type makes this
        /// cast throw.
        /// </summary>
        private void HandelServerSearchProgress(UniLock.Common.Types.AsyncTasks.IAsyncTaskProgress progress)
        {
            this.HandelServerSearchData((UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchData)progress.Data);
        }

        /// <summary>
        /// A task that did not finish marks the search failed. Otherwise the final result is
        /// applied just like intermediate progress data.
        /// </summary>
        private void HandelServerSearchCompleted(UniLock.Common.Types.AsyncTasks.IAsyncTaskCompleted completed)
        {
            if (completed.Status != UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Finished)
            {
                this.SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Failed);

                return;
            }

            this.HandelServerSearchData((UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchData)completed.Result);
        }
        private void HandelServerSearchData(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchData data)
        {
            this.SetSearchStatus(searchStatus: data.Status, serverUri: data.ServerUri);
        }

        /// <summary>
        /// Updates the indicator and label from searchStatus. Only an OK status also sends
        /// serverUri to the controller, so the default empty URI is never stored.
        /// </summary>
        private void SetSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus searchStatus, string serverUri = @"")
        {
            try
            {
                // IsPopulating is raised so that writing the found URI back into the text box does
                // not loop into UiOnServerUriChanged. The finally block clears it to false rather
                // than restoring the previous value.
                this.IsPopulating = true;

                SharedLibrary.Objects.ObjectUtils.SetProperty(SearchStatusIndicator, nameof(SearchStatusIndicator.Status), ConvertSearchStatus(searchStatus));
                SharedLibrary.Objects.ObjectUtils.SetProperty(SearchLabel, nameof(SearchLabel.Text), GetSearchStatusDescription(searchStatus));
                SharedLibrary.Objects.ObjectUtils.SetProperty(SearchLabel, nameof(SearchLabel.Visible), true);

                if (searchStatus == UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.OK)
                    m_Controller.SetServerUri(serverUri);
            }
            finally
            {
                IsPopulating = false;

                // A URI found by search can differ from the stored one, so the dirty state is
                // recomputed afterwards.
                this.DirtyCheck();
            }
        }

        /// <summary>
        /// Maps Failed to red, OK to green and Searching to yellow. Any other status, including
        /// NotSet, turns the indicator off.
        /// </summary>
        private UniLock.Common.Types.DataContracts.Enums.IOPortStatus ConvertSearchStatus(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus searchStatus)
        {
            switch (searchStatus)
            {
                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Failed:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Red;
                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.OK:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Green;
                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Searching:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Yellow;
            }
            return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
        }

        /// <summary>
        /// Gives the text for Searching, OK and Failed. Other statuses, such as NotSet, give an
        /// empty label.
        /// </summary>
        private string GetSearchStatusDescription(UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus searchStatus)
        {
            switch (searchStatus)
            {
                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Searching:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_SEARCH_SERVER;

                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.OK:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_SEARCH_SERVER_SUCCESS;

                case UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.MsExchangeServerSearchStatus.Failed:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_SEARCH_SERVER_FAILED;
            }
            return string.Empty;
        }

        /// <summary>
        /// Progress data is expected to be DataExchangeValidateConnectionData. This handler serves
        /// both direct validation and subtask 2 of a search.
        /// </summary>
        private void HandelServerValidateProgress(UniLock.Common.Types.AsyncTasks.IAsyncTaskProgress progress)
        {
            this.HandelServerValidateData((UniLock.Common.Types.DataExchange.DataExchangeValidateConnectionData)progress.Data);
        }

        /// <summary>
        /// A task that did not finish is shown as an error. Otherwise the result's own status is
        /// displayed.
        /// </summary>
        private void HandelServerValidateCompleted(UniLock.Common.Types.AsyncTasks.IAsyncTaskCompleted completed)
        {
            if (completed.Status != UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Finished)
            {
                this.SetValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Error);

                return;
            }

            this.HandelServerValidateData((UniLock.Common.Types.DataExchange.DataExchangeValidateConnectionData)completed.Result);
        }
        private void HandelServerValidateData(UniLock.Common.Types.DataExchange.DataExchangeValidateConnectionData data)
        {
            this.SetValidateStatus(data.Status);
        }

        /// <summary>
        /// Error and AccessDenied both show red. Validating shows yellow and Success green, and any
        /// other value, including None, turns the indicator off.
        /// </summary>
        private UniLock.Common.Types.DataContracts.Enums.IOPortStatus ConvertValidateStatus(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Validating:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Yellow;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Success:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Green;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Error:
                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.AccessDenied:
                    return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Red;
            }
            return UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
        }

        /// <summary>
        /// Each reported status has its own text, and None or any unlisted status gives an empty
        /// label.
        /// </summary>
        private string GetValidateStatusDescription(UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus validateStatus)
        {
            switch (validateStatus)
            {
                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Validating:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_VALIDATING;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Success:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.Error:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeValidateStatus.AccessDenied:
                    return UniLock.Common.UnilockCommonResources.UnilockResources.DATA_EXCHANGE_VALIDATE_ACCESS_DENIED;
            }
            return string.Empty;
        }

        /// <summary>
        /// The list is applied only when the task finished and its data reports success. Every
        /// other outcome shows the failure message together with the task's exception, if any.
        /// </summary>
        private void HandelResourcesAvailableUpdateCompleted(UniLock.Common.Types.AsyncTasks.IAsyncTaskCompleted completed)
        {
            bool status = false;
            UniLock.Common.Types.DataExchange.DataExchangeObjectsData<UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.OutlookRoom> objectsData = null;

            if (completed.Status == UniLock.Common.Types.AsyncTasks.AsyncTaskStatus.Finished)
            {
                objectsData = (UniLock.Common.Types.DataExchange.DataExchangeObjectsData<UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.OutlookRoom>)completed.Result;
                status = objectsData.Status;
            }

            if (status)
                this.InitResourcesAvailable(objectsData.Objects);
            else
                SharedLibrary.Winforms.UMessageBox.Show(UniLock.Common.UnilockCommonResources.UnilockResources.MICROSOFT_EXCHANGE_GET_RESOURCES_FAILED, UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, exception: completed.Exception);
        }

        /// <summary>
        /// Replaces only the available side of the resource selector. Each room becomes an
        /// ObjectInfo keyed by IdentifierString and drawn with the resources view's image. A null
        /// list is ignored.
        /// </summary>
        private void InitResourcesAvailable(IEnumerable<UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration.IIntegrationRoom> resourcesAvailable)
        {
            if (resourcesAvailable is null)
                return;

            var resources = resourcesAvailable.Select(r => new AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfo<string>(r.IdentifierString, this.m_BookingResourcesView.Image, r.Name)).ToList();

            // The available list is unbound before Init replaces it, and the selected list stays
            // bound throughout.
            this.m_BookingResourcesView.Unbind(AdgangsEditor.Controls.ObjectSelector.ObjectSelectionListType.ObjectsAvailable);


            this.m_Model.Resources.Init(resources, true);

            this.m_BookingResourcesView.SetButtonsEnabling();
        }
        #endregion
    }
}
