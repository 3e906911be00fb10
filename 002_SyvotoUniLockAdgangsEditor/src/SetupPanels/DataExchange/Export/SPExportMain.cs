/*
 * Shows and edits the data export channels in a tab control with an Info page and four channel
 * pages. Populate checks the export license, loads the export driver setups from the service,
 * builds one SPExportChannelTab per setup whose channel number matches a tagged page, and fills
 * each tab. Persist collects a setup from every tab and saves them all in one service call. Poller
 * progress, completion and test-result events are passed on to the tabs. The panel's dirty state
 * is recomputed from the tabs, and height changes from page content resize the tab control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Dialogs;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export
{
    public partial class SPExportMain : SetupPanelBase, IAsyncTaskEvents
    {
        /// <summary>
        /// Stays null until the first CreateChannels call, and is cleared and refilled on every
        /// later Populate, so each method that uses it checks for null first.
        /// </summary>
        private List<SPExportChannelTab> m_ExportChannelTabs;

        /// <summary>
        /// Builds only the designer layout: the channel pages get no tags here, so
        /// FindChannelNumber returns None for every page when this constructor is used.
        /// </summary>
        public SPExportMain()
        {
            this.InitializeComponent();
        }

        public SPExportMain(UIBase host) : base(host, UniLockObjectType.SetupPageDbExport, null)
        {
            this.InitializeComponent();
            // Fills the Info page with the descriptions returned by the driver info factory for
            // export.
            this.spExchangeChannelInfos1.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Export, true));

            // AutoSize
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.tc_Channels.AutoSize = true;

            // Tags for the ChannelTabPages
            tp_Channel1.Tag = DataExchangeChannelNumber.Channel1;
            // These tags are the only link between a page and a channel; FindChannelNumber reads
            // them back, and tp_Info has no tag, so it maps to None.
            tp_Channel2.Tag = DataExchangeChannelNumber.Channel2;
            tp_Channel3.Tag = DataExchangeChannelNumber.Channel3;
            tp_Channel4.Tag = DataExchangeChannelNumber.Channel4;
        }

        /// <summary>
        /// Raised again, with the original sender, for every MessageToPoller event that a channel
        /// tab raises.
        /// </summary>
        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;


        public static int StaticHeight => 214;

        public static int StaticTabControlHeight => 26;


        #region Overrides base class SetupPanelBase
        /// <summary>
        /// Loads the panel, fetches all export setups, rebuilds the channel tabs and fills them.
        /// The setups are loaded only if LoadForEdit succeeds, and the tabs are built only if that
        /// load also succeeds; any exception is traced and returned as Error.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            UniLockDBResult result;

            Setup setup = null;
            ULPanel panelSetup = null;
            try
            {
                // Drawing on the parent Setup and auto-scroll on the ULPanel are suspended while
                // tabs are rebuilt, and are resumed in the finally block even when loading fails.
                setup = FindParentOfType<Setup>(this);
                if (setup != null)
                    Win32Window.SuspendDrawing(setup);

                panelSetup = this.FindParentOfType<ULPanel>(this);
                panelSetup?.SuspendAutoScroll();

                // A missing license only shows the warning row with the license button; loading
                // goes on either way.
                bool hasRightsExport = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.IntegrationFileExport);
                this.tlp_License.Visible = !hasRightsExport;

                LoadForEdit(out result);

                List<ExportDriverSetup> exportDriverSetups = null;
                if (result.IsOk)
                    result = ULServiceClient.UniqueInstance.Data.LoadDataExport(out exportDriverSetups);

                if (result.IsOk)
                {
                    // While IsPopulating is true, DirtyCheck does nothing, so filling the tabs
                    // cannot mark the panel dirty; the finally block resets the flag even if a tab
                    // throws.
                    IsPopulating = true;
                    try
                    {
                        CreateChannels(exportDriverSetups);
                        // A setup whose channel has no tagged page got no tab in CreateChannels,
                        // so GetChannelTab fails here and that setup is skipped.
                        foreach (ExportDriverSetup exportDriverSetup in exportDriverSetups)
                        {
                            SPExportChannelTab exportChannelTab;
                            if (GetChannelTab(exportDriverSetup.Info.Id.ChannelNumber, out exportChannelTab))
                                exportChannelTab.Populate(exportDriverSetup);
                        }
                    }
                    finally
                    {
                        IsPopulating = false;
                    }

                    // Runs after IsPopulating is cleared, so the dirty state is recomputed once
                    // from the freshly filled tabs.
                    DirtyCheck();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPExportOfData::Populate  Exception  {0}", ex.ToString());
                result = UniLockDBResult.Error;
            }
            finally
            {
                panelSetup?.ResumeAutoScroll();

                if (setup != null)
                {
                    Win32Window.ResumeDrawing(setup);
                    setup.Invalidate();
                }
            }
            return result;
        }


        /// <summary>
        /// Does nothing and returns None unless the panel is dirty. Each tab fills its own setup;
        /// the first tab that fails stops the loop, and then nothing is saved and that tab's result
        /// is returned.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            UniLockDBResult result = UniLockDBResult.None;

            try
            {
                if (IsDirty)
                {
                    List<ExportDriverSetup> exportDriverSetups = new List<ExportDriverSetup>();

                    if (m_ExportChannelTabs != null)
                    {
                        foreach (SPExportChannelTab spExportChannel in m_ExportChannelTabs)
                        {
                            ExportDriverSetup exportDriverSetup = null;
                            // The setup starts as null and is filled in by the tab through the ref
                            // parameter.
                            result = spExportChannel.Persist(ref exportDriverSetup);
                            if (!result.IsOk)
                                break;
                            exportDriverSetups.Add(exportDriverSetup);
                        }
                    }

                    if (result.IsOk)
                    {
                        // All setups are sent in one call, so channels are saved together rather
                        // than one by one.
                        result = ULServiceClient.UniqueInstance.Data.SaveDataExport(exportDriverSetups, SessionInfo);
                    }

                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPExportOfData::Persist  Exception  {0}", ex.ToString());
                result = UniLockDBResult.Error;
            }
            return result;
        }
        #endregion


        #region Overrides base class SetupPanelRenderedBase
        public override void Closing()
        {
            if (m_ExportChannelTabs != null)
                foreach (SPExportChannelTab spExportChannel in m_ExportChannelTabs)
                    spExportChannel.Closing();
        }


        /// <summary>
        /// Reloads the panel when export results, users, user groups or cardholder layouts change,
        /// but only if there are no unsaved edits, so pending changes are never overwritten.
        /// </summary>
        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            if (objectType == UniLockObjectType.ExportDriverResult  ||
                objectType == UniLockObjectType.User  ||
                objectType == UniLockObjectType.UserGroup    ||
                objectType == UniLockObjectType.CardHolderLayout)
            {
                if (!IsDirty)
                    Populate();
            }
        }
        #endregion



        #region IAsyncTaskEvents
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // Any stops at the first tab that handles the event, so the tabs after it do not see
            // it.
            if (m_ExportChannelTabs != null && m_ExportChannelTabs.Cast<IAsyncTaskEvents>().Any(t => t.OnProgressEvent(progressEvent).IsHandled()))
                return AsyncTaskEventResult.Handled;   // Event was handled by at least one export channel
            return AsyncTaskEventResult.Unhandled;
        }


        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            if (m_ExportChannelTabs != null && m_ExportChannelTabs.Cast<IAsyncTaskEvents>().Any(t => t.OnCompletedEvent(completedEvent).IsHandled()))
                return AsyncTaskEventResult.Handled;   // Event was handled by at least one export channel
            return AsyncTaskEventResult.Unhandled;
        }


        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
            if (m_ExportChannelTabs != null)
            {
                // The test result is forwarded to every export channel tab
                foreach (SPExportChannelTab spExportChannel in m_ExportChannelTabs)
                    spExportChannel.OnExportTestResult(testResult);
            }
        }
        #endregion
     


        #region Overrides base class SetupPanelRenderedBase
        /// <summary>
        /// The panel is dirty when at least one tab is dirty: for example, tabs reporting false,
        /// true, false give true. The check is skipped entirely while populating.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)   // We are not in the process of populating all fields
            {
                IsDirty = false;
                if (m_ExportChannelTabs != null)
                {
                    foreach (SPExportChannelTab spExportChannel in m_ExportChannelTabs)
                        IsDirty |= spExportChannel.IsDirty;
                }

                base.DirtyCheck();
            }
        }
        #endregion


        #region Event handlers
        /// <summary>
        /// After the recompute from the tabs, the event's own Dirty flag is ORed in, so a true in
        /// the event keeps the panel dirty even if no tab's IsDirty reports it yet. While
        /// populating, DirtyCheck is skipped, but the OR and the second base.DirtyCheck still run.
        /// </summary>
        protected void OnChildDirtyUpdate(object sender, DirtyEventArgs e)
        {
            DirtyCheck();
            IsDirty |= e.Dirty;
            base.DirtyCheck();
        }

        private void UiOnMessageToPoller(object sender, ClientToServerMessageEventArgs e)
        {
            MessageToPoller?.Invoke(sender,e);
        }

        /// <summary>
        /// Maps the sending tab's channel to the matching poller program function and opens the
        /// user account dialog for it. Any other channel leaves None, and then no dialog opens. The
        /// direct cast throws if the sender is of another type; the null check only catches a null
        /// sender.
        /// </summary>
        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            PollerProgramFunction programFunction = PollerProgramFunction.None;
            SPExchangeChannelPanelBase exportChannel = (SPExchangeChannelPanelBase)sender;
            if (exportChannel != null)
            {
                if (exportChannel.ChannelNumber == DataExchangeChannelNumber.Channel1)
                    programFunction = PollerProgramFunction.IdmalAdgangsEksport;
                if (exportChannel.ChannelNumber == DataExchangeChannelNumber.Channel2)
                    programFunction = PollerProgramFunction.IdmalAdgangsEksport2;
                if (exportChannel.ChannelNumber == DataExchangeChannelNumber.Channel3)
                    programFunction = PollerProgramFunction.IdmalAdgangsEksport3;
                if (exportChannel.ChannelNumber == DataExchangeChannelNumber.Channel4)
                    programFunction = PollerProgramFunction.IdmalAdgangsEksport4;

                if (programFunction != PollerProgramFunction.None)
                {
                    PollerUserAccountDialog pollerUserAccountDialog =
                        new PollerUserAccountDialog(
                            ULServiceClient.UniqueInstance.Data,
                            programFunction);
                    pollerUserAccountDialog.ShowDialog();
                }
            }
        }

        void ButtonJumpLicense_Click(object sender, EventArgs e)
        {
            WindowManager.ShowObjectForm(UniLockObjectType.License, ObjectViewKind.Default);
        }

        private void UiOnSelectedChannelChanged(object sender, EventArgs e)
        {
            UpdateSizeOnActiveTab();
        }

        // When the height of a tab's content changes, the tab control must be adjusted
        private void UiOnHeightChanged(object sender, HeightChangedEventArgs e)
        {
            // The Info control maps to tp_Info. A channel tab's event resolves to a page only when
            // its arguments are ChannelTabHeightChangedEventArgs.
            TabPage tabPage = null;
            if (sender == spExchangeChannelInfos1)
                tabPage = this.tp_Info;
            else
            {
                ChannelTabHeightChangedEventArgs eChannelTab = e as ChannelTabHeightChangedEventArgs;
                if (eChannelTab != null)
                    tabPage = FindChannelTabPage(eChannelTab.ChannelNumber);
            }

            // Only the visible page resizes the control; a page that is not shown is sized later
            // by UpdateSizeOnActiveTab when it is selected.
            if (tabPage != null && this.tc_Channels.SelectedTab == tabPage)
            {
                // The tab chrome is the total height minus the display area: for example, 612
                // total with 586 of display leaves 26, and content 400 high then gives a height of
                // 426.
                int tabControlHeight = this.tc_Channels.Size.Height - this.tc_Channels.DisplayRectangle.Height;
                this.tc_Channels.Size = new System.Drawing.Size(this.tc_Channels.Size.Width, tabControlHeight + e.Height); 
            }
        }
        #endregion
        

        /// <summary>
        /// The first call creates the list, and later calls detach the old tabs first. Each setup
        /// becomes a tab placed on the page tagged with its channel number; setups with no matching
        /// page are dropped. If two setups share a channel, both tabs go on the same page and
        /// GetChannelTab finds only the first.
        /// </summary>
        private void CreateChannels(List<ExportDriverSetup> exportDriverSetups)
        {
            if (m_ExportChannelTabs == null)
                m_ExportChannelTabs = new List<SPExportChannelTab>();
            else
                RemoveOldChannelPages();

            foreach (ExportDriverSetup exportDriverSetup in exportDriverSetups)
            {
                TabPage tabPage = FindChannelTabPage(exportDriverSetup.Info.Id.ChannelNumber);
                if (tabPage != null)
                {
                    SPExportChannelTab spExportChannelTab = new SPExportChannelTab(Host, ObjectType, exportDriverSetup, tabPage, m_SetupValues, this);
                    spExportChannelTab.DirtyUpdate += OnChildDirtyUpdate;
                    spExportChannelTab.MessageToPoller += UiOnMessageToPoller;
                    spExportChannelTab.JumpToUserAccount += UiOnJumpToUserAccount;
                    spExportChannelTab.JumpToObject += NotifyJumpToObject;
                    spExportChannelTab.HeightChanged += UiOnHeightChanged;
                    m_ExportChannelTabs.Add(spExportChannelTab);
                }
            }
            // Content on the selected page has just changed, so the tab control is resized for it.
            UpdateSizeOnActiveTab();
        }

        /// <summary>
        /// Detaches every tab found for a known channel number from its page, then empties the
        /// list.
        /// </summary>
        private void RemoveOldChannelPages()
        {
            foreach (DataExchangeChannelNumber channelNumber in DataExchangeChannelNumberUtils.GetKnown())
            {
                SPExportChannelTab spExportChannelTab;
                if (GetChannelTab(channelNumber, out spExportChannelTab))
                    spExportChannelTab.Parent = null;
            }

            m_ExportChannelTabs.Clear();
        }

        private bool GetChannelTab(DataExchangeChannelNumber channelNumber, out SPExportChannelTab exportChannelTab)
        {
            // A null list gives null here, so the method returns false before CreateChannels has
            // run.
            exportChannelTab = m_ExportChannelTabs?.FirstOrDefault(t => t.ChannelNumber == channelNumber);
            return exportChannelTab != null;
        }

        private void UpdateSizeOnActiveTab()
        {
            // None means the Info page, or a page without a channel tag, is selected; that case is
            // sized through the Info control.
            DataExchangeChannelNumber channelNumber = FindChannelNumber(this.tc_Channels.SelectedTab);
            if (channelNumber == DataExchangeChannelNumber.None)
            {
                this.spExchangeChannelInfos1.UpdateSize();
            }
            else
            {
                SPExportChannelTab spExportChannelTab;
                if (GetChannelTab(channelNumber, out spExportChannelTab))
                    spExportChannelTab.UpdateSize();
            }
        }

        private TabPage FindChannelTabPage(DataExchangeChannelNumber channelNumber)
        {
            // Returns the first page whose tag maps to the channel. Asking for None returns
            // tp_Info, because it is the first untagged page.
            return this.tc_Channels.TabPages.Cast<TabPage>().FirstOrDefault(t => FindChannelNumber(t) == channelNumber);
        }

        private static DataExchangeChannelNumber FindChannelNumber(TabPage tabPage)
        {
            if (tabPage?.Tag == null)
                return DataExchangeChannelNumber.None;

            // The exact type check means a tag of any other type, even a number of the same value,
            // is treated as None.
            if (tabPage.Tag.GetType() != typeof(DataExchangeChannelNumber))
                return DataExchangeChannelNumber.None;

            return (DataExchangeChannelNumber) tabPage.Tag;
        }
    }
}
