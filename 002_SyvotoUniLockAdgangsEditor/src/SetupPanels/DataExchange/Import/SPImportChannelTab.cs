/*
 * Edits one import channel's setup through an active checkbox, a channel-type selector and a
 * type-specific child panel that a factory builds into p_CustomValues. The constructor fills the
 * selector with the import drivers, populates from the given setup and then creates the child
 * panel. A change of channel type builds a fresh setup for the new type and swaps the child panel;
 * switching back to the saved type restores the saved values. The dirty flag is rebuilt from the
 * selector, the checkbox and the child panel. Persist hands out a deep clone of the saved setup,
 * rewritten only when something is dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Factories;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Extensions = Syvoto.SharedLibrary.TypeExtensions.DeepCopyByExpressionTree;
using ExchangeDriverInfoFactory = Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo.ExchangeDriverInfoFactory;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import
{
    public partial class SPImportChannelTab : SetupPanelBase, IAsyncTaskEvents
    {
        /// <summary>
        /// Raised by NotifyHeightChanged, either on request through UpdateSize or when the child
        /// panel raises its own UpdateSize.
        /// </summary>
        public event EventHandler<ChannelTabHeightChangedEventArgs> HeightChanged;
        /// <summary>
        /// Relays the child panel's MessageToPoller unchanged, keeping the child as sender.
        /// </summary>
        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        
        public event EventHandler<EventArgs> JumpToUserAccount;

        /// <summary>
        /// Setup last given to Populate; the tab's own methods only read it or replace it there,
        /// and Persist edits a clone of it instead.
        /// </summary>
        private ImportDriverSetup m_ImportDriverSetup;
        private readonly IViewDirty m_ViewDirty;
        /// <summary>
        /// Null when no setup has been shown yet, when the factory's result is not an
        /// ISPImportChannel, or after RemoveCurrentValuePanel.
        /// </summary>
        private ISPImportChannel m_TypeValuePanel;
        
        /// <summary>
        /// Falls back to Unsupported while no setup has been populated, as with the parameterless
        /// constructor.
        /// </summary>
        public DataExchangeChannelNumber ChannelNumber => m_ImportDriverSetup?.Info.Id.ChannelNumber ?? DataExchangeChannelNumber.Unsupported;

        /// <summary>
        /// Builds only the designer controls, so there is no setup and no child panel.
        /// </summary>
        public SPImportChannelTab()
        {
            InitializeComponent();
        }
        public SPImportChannelTab(UIBase host, UniLockObjectType objectType, ImportDriverSetup importDriverSetup, Control channelTabParrent, SetupValues setupValues, IViewDirty viewDirty)
            : base(host, objectType, setupValues)
        {
            InitializeComponent();
            // Starts at zero size so that the autosize settings below grow the tab to fit its
            // content.
            Size = new Size();
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;
            spExchangeChannelSelector1.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Import, false));
            // Populate re-enables the controls from the saved Active flag.
            ControlsEnabling(false);
            // At this point no child panel exists, so Populate only fills the checkbox and
            // selector; SetTypeValuePanel creates the panel and fills it.
            Populate(importDriverSetup);
            // Must be set before SetTypeValuePanel, which passes it to the panel factory.
            m_ViewDirty = viewDirty;
            SetTypeValuePanel(m_ImportDriverSetup);
            Parent = channelTabParrent;
        }

        public override void Closing()
        {
            m_TypeValuePanel?.Closing();
        }

        public override UniLockDBResult PopulateReadOnly()
        {
            m_TypeValuePanel?.PopulateReadOnly();
            return UniLockDBResult.OK;
        }

        #region Make abstract interface public
        /// <summary>
        /// Without a child panel, or with one that does not implement IAsyncTaskEvents, the event
        /// is reported as Unhandled.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            return (m_TypeValuePanel as IAsyncTaskEvents)?.OnProgressEvent(progressEvent) ?? AsyncTaskEventResult.Unhandled;
        }
        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return (m_TypeValuePanel as IAsyncTaskEvents)?.OnCompletedEvent(completedEvent) ?? AsyncTaskEventResult.Unhandled;
        }
        #endregion

        public void UpdateSize()
        {
            NotifyHeightChanged();
        }

        public void Populate(ImportDriverSetup importDriverSetup)
        {
            // DirtyCheck returns early while this is set, so handlers that run while the controls
            // are filled do not mark the tab dirty; finally clears it even if filling throws.
            IsPopulating = true;
            try
            {
                m_ImportDriverSetup = importDriverSetup;
                cbChannelActive.Populate(m_ImportDriverSetup.Active);
                spExchangeChannelSelector1.Populate((int)m_ImportDriverSetup.ChannelType);
                m_TypeValuePanel?.Populate(m_ImportDriverSetup);
                ControlsEnabling(cbChannelActive.Checked);
            }
            finally
            {
                IsPopulating = false;
            }
            // Recomputes the dirty flag once after filling.
            DirtyCheck();
        }
        /// <summary>
        /// The result parameter always gets a clone of the saved setup, so the caller never shares
        /// the tab's instance. When dirty, PersistChannel may swap it for a fresh setup of the
        /// selected type, and the child panel writes its values into it. Any exception becomes an
        /// Error result carrying the message.
        /// </summary>
        public UniLockDBResult Persist(ref ImportDriverSetup importDriverSetup)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                importDriverSetup = Extensions.Clone(m_ImportDriverSetup);
                if (IsDirty)
                {
                    PersistChannel(ref importDriverSetup);
                    if (m_TypeValuePanel != null)
                    {
                        result = m_TypeValuePanel.Persist(importDriverSetup);
                    }
                }
            }
            catch (Exception e)
            {
                result = new UniLockDBResult(UniLockDBResultEnums.Error, string.Empty, e.Message, FunctionFailSeverity.Error);
            }
            return result;
        }

        /// <summary>
        /// Resets the flag and ORs in each source, so it drops back to clean once every source is
        /// clean again.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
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
        /// <summary>
        /// The event's own flag is added after the recompute, so the tab stays dirty whenever the
        /// child reports dirty, even when every source is clean; base.DirtyCheck then runs again
        /// with the combined value.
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
            // Passing null makes PersistChannel always create a new default setup for the selected
            // type; a null result means the factory had no import setup for it.
            ImportDriverSetup importDriverSetup = null;
            PersistChannel(ref importDriverSetup);
            if (importDriverSetup != null)
            {
                SetTypeValuePanel(importDriverSetup);
                // Example: saved type A is active, the user unchecks Aktiv, picks B, then picks A
                // again. The fresh A setup has Active false; Populate restores A's saved values
                // and ticks the box, and the next line clears it again.
                CheckIfCurrentChannelTypeIsSameAsSavedChannelType(importDriverSetup);
                UpdateSize();
            }
            else
            {
                RemoveCurrentValuePanel();
            }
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
        /// <summary>
        /// A null setup or a type other than the selected one is replaced by a factory setup
        /// carrying this ChannelNumber; otherwise the given setup is kept. Either way Active is
        /// copied from the checkbox.
        /// </summary>
        private void PersistChannel(ref ImportDriverSetup importDriverSetup)
        {
            ImportChannelType newChannelType = (ImportChannelType)spExchangeChannelSelector1.SelectedChannelType;
            if (importDriverSetup == null || importDriverSetup.ChannelType != newChannelType)
            {
                ImportDriverSetupFactory driverSetupFactory = new ImportDriverSetupFactory();
                importDriverSetup = driverSetupFactory.Create(ExchangeDriverSetupInfo.GetImport(newChannelType, ChannelNumber, cbChannelActive.Checked)) as ImportDriverSetup;
            }
            if (importDriverSetup != null)
            {
                importDriverSetup.Active = cbChannelActive.Checked;
            }
        }
        private void SetTypeValuePanel(ImportDriverSetup importDriverSetup)
        {
            // A panel of the same channel type is kept as is and is not repopulated.
            if (m_TypeValuePanel == null || importDriverSetup.ChannelType != m_TypeValuePanel.ChannelType)
            {
                RemoveCurrentValuePanel();
                m_TypeValuePanel = ExchangeChannelPanelFactory.Create(Host, ObjectType, m_SetupValues, importDriverSetup, p_CustomValues, m_ViewDirty) as ISPImportChannel;
                if (m_TypeValuePanel != null)
                {
                    // The panel is filled before the tab subscribes to its events.
                    m_TypeValuePanel.Populate(importDriverSetup);
                    m_TypeValuePanel.UpdateSize += UiOnUpdateSize;
                    m_TypeValuePanel.DirtyUpdate += OnChildDirtyUpdate;
                    m_TypeValuePanel.MessageToPoller += UiOnMessageToPoller;
                    m_TypeValuePanel.JumpToUserAccount += UiOnJumpToUserAccount;
                    m_TypeValuePanel.JumpToObject += NotifyJumpToObject;
                }
            }
        }
        private void RemoveCurrentValuePanel()
        {
            if (m_TypeValuePanel != null)
            {
                // Only UpdateSize is unsubscribed here; clearing Parent takes the panel out of the
                // control tree.
                m_TypeValuePanel.UpdateSize -= UiOnUpdateSize;
                m_TypeValuePanel.Parent = null;
                m_TypeValuePanel = null;
            }
        }
        /// <summary>
        /// The checkbox itself is never disabled, so an inactive channel can be switched on again.
        /// </summary>
        private void ControlsEnabling(bool enabled)
        {
            spExchangeChannelSelector1.ChannelSelectorEnabled = enabled;
            spExchangeChannelSelector1.ShowUserManualEnabled = enabled;
            m_TypeValuePanel?.ControlsEnabling(enabled);
        }
        private void ShowHeights()
        {
          
        }
        private void CheckIfCurrentChannelTypeIsSameAsSavedChannelType(ImportDriverSetup newImportDriverSetup)
        {
            if (m_ImportDriverSetup != null && newImportDriverSetup != null && newImportDriverSetup.ChannelType == m_ImportDriverSetup.ChannelType)
            {
                Populate(m_ImportDriverSetup);
                cbChannelActive.Checked = newImportDriverSetup.Active;
            }
        }
        private void NotifyHeightChanged()
        {
            // Reports the tab's current height when a child panel exists, otherwise a fixed 500.
            HeightChanged?.Invoke(this, new ChannelTabHeightChangedEventArgs(ChannelNumber, m_TypeValuePanel != null ? Size.Height : 500));
        }
        protected static int StaticHeight => 229;
    }
}
