/*
 * Edits one export channel: an active checkbox, a channel-type selector and a type-specific value
 * panel that a factory builds over paCustomValues. Populate loads a stored ExportDriverSetup into
 * these controls, and Persist hands back a copy with the edits applied. DirtyCheck combines the
 * dirty flags of the selector, the checkbox and the value panel. When the selected type changes, a
 * fresh setup is built for that type and the value panel is swapped. Size, dirty, poller-message
 * and jump events from the value panel are relayed outward, and poller progress events go to the
 * panel when it implements IAsyncTaskEvents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Factories;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;
using DataExchangeChannelNumber = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeChannelNumber;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export
{
    public partial class SPExportChannelTab : SetupPanelBase, IAsyncTaskEvents
    {
        #region Fields

        /// <summary>
        /// Last setup passed to Populate; Persist clones it, and
        /// CheckIfCurrentExportTypeIsSameAsSavedExportType restores it when the user switches back
        /// to its type.
        /// </summary>
        private ExportDriverSetup m_ExportDriverSetup;
        private readonly IViewDirty m_ViewDirty;
        /// <summary>
        /// Type-specific child panel; null until the factory returns an ISPExportChannel.
        /// </summary>
        private ISPExportChannel m_TypeValuePanel;

        #endregion

        #region Constructors

        public SPExportChannelTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the selector gets its channel types before Populate selects one.
        /// m_ViewDirty is set before SetTypeValuePanel, which passes it to the factory. Populate
        /// runs while m_TypeValuePanel is still null, so only SetTypeValuePanel fills the new
        /// panel.
        /// </summary>
        public SPExportChannelTab(UIBase host, UniLockObjectType objectType, ExportDriverSetup exportDriverSetup, Control channelTabParrent, SetupValues setupValues, IViewDirty viewDirty) : base (host, objectType, setupValues)
        {
            InitializeComponent();
            // A zero starting size combined with GrowAndShrink autosizing lets the tab size itself
            // to its content.
            Size = new Size();
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;

            // Fill channel selector control with channel types
            spExchangeChannelSelector1.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Export));

            // Populate re-enables the selector from the stored Active flag right after this.
            ControlsEnabling(false);

            Populate(exportDriverSetup);
            m_ViewDirty = viewDirty;
            SetTypeValuePanel(m_ExportDriverSetup);
            Parent = channelTabParrent;
        }

        #endregion 

        #region Events

        public event EventHandler<ChannelTabHeightChangedEventArgs> HeightChanged;
        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        public event EventHandler<EventArgs> JumpToUserAccount;

        #endregion

        #region Properties

        /// <summary>
        /// Returns None when no setup has been loaded.
        /// </summary>
        public DataExchangeChannelNumber ChannelNumber => m_ExportDriverSetup?.Info.Id.ChannelNumber ?? DataExchangeChannelNumber.None;

        #endregion

        #region Public methods

        public override void Closing()
        {
            m_TypeValuePanel?.Closing();
        }

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // The child panel decides; a tab without a panel, or with one that does not handle
            // async tasks, reports Unhandled.
            return (m_TypeValuePanel as IAsyncTaskEvents)?.OnProgressEvent(progressEvent) ?? AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return (m_TypeValuePanel as IAsyncTaskEvents)?.OnCompletedEvent(completedEvent) ?? AsyncTaskEventResult.Unhandled;
        }

        public void UpdateSize()
        {
            NotifyHeightChanged();
        }

        /// <summary>
        /// Populates the last applied settings and the current value panel. This function is used when the form is opened and the selected channel type was not modified
        /// </summary>
        public void Populate(ExportDriverSetup exportDriverSetup)
        {
            // While IsPopulating is set, control handlers that call DirtyCheck return early, so
            // loading stored values does not mark the tab dirty; finally clears the flag even if
            // loading throws.
            IsPopulating = true;

            try
            {
                m_ExportDriverSetup = exportDriverSetup;
                cbChannelActive.Populate(exportDriverSetup.Active);
                spExchangeChannelSelector1.Populate((int)m_ExportDriverSetup.ChannelType);
                m_TypeValuePanel?.Populate(exportDriverSetup);
                ControlsEnabling(cbChannelActive.Checked);
            }
            finally
            {
                IsPopulating = false;
            }

            // Check dirty after loading items.
            DirtyCheck();
        }

        public UniLockDBResult Persist(ref ExportDriverSetup exportDriverSetup)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // Always returns a clone, so the caller never shares m_ExportDriverSetup with this
                // tab; a clean tab returns the stored values unchanged.
                exportDriverSetup = DeepCopyByExpressionTree.Clone(m_ExportDriverSetup);

                if (IsDirty)
                {
                    // If the selected type differs from the clone's, PersistChannel replaces the
                    // clone with a new setup of the selected type before the panel writes into it.
                    PersistChannel(ref exportDriverSetup);

                    if (m_TypeValuePanel != null)
                    {
                        result = m_TypeValuePanel.Persist(exportDriverSetup);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is turned into a ValidationError result that carries the exception
                // message.
                result = new UniLockDBResult(UniLockDBResultEnums.ValidationError, string.Empty, e.Message);
            }

            return result;
        }

        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
            m_TypeValuePanel?.OnExportTestResult(testResult);
        }

        #endregion

        #region Protected methods

        protected override void DirtyCheck()
        {
            if (IsPopulating == false)
            {
                // Recomputed from scratch on each call, so a control that is no longer dirty
                // clears the tab's flag.
                IsDirty = false;
                IsDirty |= spExchangeChannelSelector1.IsDirty;
                IsDirty |= cbChannelActive.IsDirty();

                if (m_TypeValuePanel != null)
                {
                    IsDirty |= m_TypeValuePanel.IsDirty;
                }

                base.DirtyCheck();
            }
        }


        #endregion

        #region Private methods

        /// <summary>
        /// The child's reported flag is ORed onto the recomputed value, so a dirty report from the
        /// panel keeps the tab dirty even when the recomputed flags are clean.
        /// </summary>
        protected void OnChildDirtyUpdate(object sender, DirtyEventArgs e)
        {
            DirtyCheck();
            IsDirty |= e.Dirty;
            base.DirtyCheck();
        }
        
        private void UiOnActiveChanged(object sender, EventArgs e)
        {
            DirtyCheck();
            ControlsEnabling(cbChannelActive.Checked);
        }

        private void UiOnSelectedChannelChanged(int channelType)
        {
            // Passing null makes PersistChannel build a fresh setup for the newly selected type.
            ExportDriverSetup newChannelSetup = null;
            PersistChannel(ref newChannelSetup);
            if (newChannelSetup != null)
            {
                SetTypeValuePanel(newChannelSetup);
                // When the user returns to the stored type, the saved values are reloaded instead
                // of starting from defaults.
                CheckIfCurrentExportTypeIsSameAsSavedExportType(newChannelSetup);
                UpdateSize();
            }
            else
            {
                // A null setup means the factory could not build one for this type, so the old
                // panel is taken off the form.
                RemoveCurrentValuePanel();
            }

            // Dirty check and enable/disable corresponding controls.
            ControlsEnabling(cbChannelActive.Checked);
            DirtyCheck();
        }

        private void UiOnShowHeights()
        {
            ShowHeights();
        }

        private void UiOnMessageToPoller(object sender, ClientToServerMessageEventArgs e)
        {
            MessageToPoller?.Invoke(sender, e);
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            JumpToUserAccount?.Invoke(sender, e);
        }

        private void UiOnUpdateSize(object sender, EventArgs e)
        {
            NotifyHeightChanged();
        }

        private void PersistChannel(ref ExportDriverSetup exportDriverSetup)
        {
            // The selector's int is cast directly to ExportChannelType, so its values must match
            // that enum.
            var channelType = (ExportChannelType)spExchangeChannelSelector1.SelectedChannelType;

            // A new setup is built when none is given or the selected type differs. For example, a
            // WebApi setup with Communique selected is replaced by a Communique setup using Csv
            // output, the current channel number and the checkbox state; with the same type, the
            // existing setup is kept.
            if ((exportDriverSetup is null ? true : exportDriverSetup.ChannelType != channelType ? true : false))
            {
                ExportDriverSetupFactory setupFactory = new ExportDriverSetupFactory();
                exportDriverSetup = setupFactory.Create(ExchangeDriverSetupInfo.GetExport(channelType, ChannelNumber, cbChannelActive.Checked, GetOutputFormat(channelType))) as ExportDriverSetup;
            }

            // Applied to kept setups too, so Active always follows the checkbox.
            if (exportDriverSetup != null)
                exportDriverSetup.Active = cbChannelActive.Checked;
        }

        private void SetTypeValuePanel(ExportDriverSetup exportDriverSetup)
        {
            // A panel of the same type is kept as it is and not repopulated.
            if(m_TypeValuePanel == null || exportDriverSetup.ChannelType != m_TypeValuePanel.ChannelType)
            {
                RemoveCurrentValuePanel();

                // The cast yields null for any factory result that is not an ISPExportChannel, and
                // no events are wired in that case.
                m_TypeValuePanel = ExchangeChannelPanelFactory.Create(Host, ObjectType, m_SetupValues, exportDriverSetup, paCustomValues, m_ViewDirty) as ISPExportChannel;
                if (m_TypeValuePanel != null)
                {
                    m_TypeValuePanel.Populate(exportDriverSetup);
                    m_TypeValuePanel.UpdateSize += UiOnUpdateSize;
                    m_TypeValuePanel.DirtyUpdate += OnChildDirtyUpdate;
                    m_TypeValuePanel.MessageToPoller += UiOnMessageToPoller;
                    m_TypeValuePanel.JumpToUserAccount += UiOnJumpToUserAccount;
                    m_TypeValuePanel.JumpToObject += NotifyJumpToObject;
                }
            }
        }

        /// <summary>
        /// Detaches the panel from its parent and drops only the UpdateSize subscription; the field
        /// is not cleared here, and SetTypeValuePanel overwrites it with the next panel.
        /// </summary>
        private void RemoveCurrentValuePanel()
        {
            if (m_TypeValuePanel != null)
            {
                m_TypeValuePanel.UpdateSize -= UiOnUpdateSize;
                m_TypeValuePanel.Parent = null;
            }
        }

        /// <summary>
        /// The Active checkbox itself stays enabled so the channel can always be switched back on.
        /// </summary>
        private void ControlsEnabling(bool enabled)
        {
            spExchangeChannelSelector1.ChannelSelectorEnabled = enabled;
            spExchangeChannelSelector1.ShowUserManualEnabled = enabled;

            // Only if value panel has been created
            m_TypeValuePanel?.ControlsEnabling(enabled);
        }

        private void ShowHeights()
        {
            var tt = Parent as TabPage;
            var tc = Parent.Parent as TabControl;
            var main = Parent.Parent.Parent as SPExportMain;

            var t = m_TypeValuePanel;
            var k = paCustomValues;
        }

        /// <summary>
        /// Maps a channel type to its default output format: Communique gives Csv, WebApi gives
        /// Json, and InterBond, ControlId and SupremaMultiBio give Xml. Any other type gets None.
        /// </summary>
        private ExportOutputFormats GetOutputFormat(ExportChannelType channelType)
        {
            switch (channelType)
            {
                case ExportChannelType.Communique:
                    return ExportOutputFormats.Csv;
                case ExportChannelType.WebApi:
                    return ExportOutputFormats.Json;
                case ExportChannelType.InterBond:
                case ExportChannelType.ControlId:
                case ExportChannelType.SupremaMultiBio:
                    return ExportOutputFormats.Xml;
                default:
                    return ExportOutputFormats.None;
            }
        }

        /// <summary>
        /// Populate sets the checkbox from the stored setup, so the user's current Active choice,
        /// held in newChannelSetup, is written back afterwards.
        /// </summary>
        private void CheckIfCurrentExportTypeIsSameAsSavedExportType(ExportDriverSetup newChannelSetup)
        {
            if (this.m_ExportDriverSetup != null && newChannelSetup != null && newChannelSetup.ChannelType == this.m_ExportDriverSetup.ChannelType)
            {
                this.Populate(this.m_ExportDriverSetup);
                cbChannelActive.Checked = newChannelSetup.Active;
            }
        }

        private void NotifyHeightChanged()
        {
            // Reports the tab's own height when a value panel exists, and a fixed 500 otherwise,
            // together with the channel number so listeners can tell tabs apart.
            var height = m_TypeValuePanel != null ? Size.Height : 500;
            HeightChanged?.Invoke(this, new ChannelTabHeightChangedEventArgs(ChannelNumber, height));
        }

        #endregion
    }
}
