/*
 * Setup panel that edits the data import configuration, using an Info page and four channel tab
 * pages. Populate loads the import driver setups from the service, rebuilds one SPImportChannelTab
 * for each setup whose channel has a tagged page, and fills each tab. Persist gathers one setup
 * from each tab and saves the whole list in a single call. The panel's dirty state is combined
 * from the child tabs and is not recomputed while IsPopulating is set. Poller events are offered
 * to the tabs in turn, and height changes from the selected page resize the tab control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.AdgangsEditor.Dialogs;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import
{
    public class SPImportMain : SetupPanelBase, IAsyncTaskEvents
    {
        /// <summary>
        /// Stays null until the first Populate and is rebuilt on each Populate. PopulateReadOnly,
        /// Persist, Closing, DirtyCheck and the poller event handlers all treat null as having no
        /// tabs.
        /// </summary>
        private List<SPImportChannelTab> m_ImportChannelTabs;

        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        public static int StaticHeight => 214;
        public static int StaticTabControlHeight => 26; // 2*13

        /* Designer use only */

        public SPImportMain() => InitializeComponent();

        /* Used normally */

        public SPImportMain(UIBase host) : base(host, UniLockObjectType.SetupPageDbImport)
        {
            // Load default info/explanations
            InitializeComponent();
            // The Info page lists every known import driver, whatever setups are loaded later.
            spExchangeChannelInfos1.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Import));

            // To make it size properly when task "stack" changes
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;
            tc_Channels.AutoSize = true;

            // Altså der findes også en kanal 0 (aka None) men den giver ingen mening i GUI'et
            tp_Channel1.Tag = DataExchangeChannelNumber.Ch1;
            // These tags, together with the Ch1 tag above, are the only link from a page to its
            // channel, and FindChannelNumber reads them. They must be set after
            // InitializeComponent, because the designer sets some Tags to "". That value gives
            // None, and so does tp_Info, which has no tag.
            tp_Channel2.Tag = DataExchangeChannelNumber.Ch2;
            tp_Channel3.Tag = DataExchangeChannelNumber.Ch3;
            tp_Channel4.Tag = DataExchangeChannelNumber.Ch4;
        }

        public override UniLockDBResult PopulateReadOnly()
        {
            // Before the first Populate there are no tabs, so this does nothing and still returns
            // OK.
            if (m_ImportChannelTabs != null)
            {
                foreach (var tab in m_ImportChannelTabs)
                {
                    tab.PopulateReadOnly();
                }
            }

            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Populate()
        {
            // LoadForEdit overwrites this through its out parameter. Each later step runs only if
            // every earlier one gave an OK result.
            UniLockDBResult retval = UniLockDBResult.Unexpected;
            Setup setupForm = null;
            try
            {
                setupForm = this.FindParentOfType<Setup>();
                // Drawing on the parent Setup form is suspended while tabs are rebuilt. The
                // finally block resumes and invalidates it even after an exception. If there is no
                // Setup parent, both steps are skipped.
                setupForm?.SuspendDrawing();

                List<ImportDriverSetup> importDriverSetups = null;
                LoadForEdit(out retval);

                if (retval.IsOk)
                {
                    retval = ULServiceClient.UniqueInstance.Data.LoadDataImport(out importDriverSetups);
                }

                if (retval.IsOk)
                {
                    // While this flag is set, DirtyCheck returns at once, so filling the tabs does
                    // not recompute the panel's dirty state.
                    IsPopulating = true;
                    try
                    {
                        // The tabs must exist before this loop runs, because each setup finds its
                        // tab by channel number.
                        CreateChannels(ref importDriverSetups);
                        foreach (var importDriverSetup in importDriverSetups)
                        {
                            // A setup whose channel has no tagged page got no tab in
                            // CreateChannels, so it is skipped here.
                            if (GetChannelTab(importDriverSetup.Info.Id.ChannelNumber, out SPImportChannelTab tab))
                            {
                                tab.Populate(importDriverSetup);
                            }
                        }
                    }
                    finally
                    {
                        IsPopulating = false;
                    }

                    // Runs after the flag is cleared, so it sets IsDirty from the freshly filled
                    // tabs.
                    DirtyCheck();
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("SPImportMain::Populate  Exception  {0}", e.ToString());
                // The exception is traced and reported as Error, and the finally block still
                // restores drawing.
                retval = UniLockDBResult.Error;
            }
            finally
            {
                if (setupForm != null)
                {
                    setupForm.ResumeDrawing();
                    setupForm.Invalidate();
                }
            }

            return retval;
        }

        public override UniLockDBResult Persist()
        {
            // When the panel is not dirty, nothing is saved and None is returned.
            UniLockDBResult retval = UniLockDBResult.None;
            try
            {
                if (IsDirty)
                {
                    var importDriverSetups = new List<ImportDriverSetup>();

                    if (m_ImportChannelTabs != null)
                    {
                        foreach (var tab in m_ImportChannelTabs)
                        {
                            ImportDriverSetup importDriverSetup = null;
                            // The first tab that fails stops the loop and skips the save, so a
                            // partial list is never sent.
                            retval = tab.Persist(ref importDriverSetup);
                            if (!retval.IsOk)
                            {
                                break;
                            }
                            importDriverSetups.Add(importDriverSetup);
                        }
                    }

                    if (retval.IsOk)
                    {
                        // All channel setups are saved together in one call, along with the
                        // session info.
                        retval = ULServiceClient.UniqueInstance.Data.SaveDataImport(importDriverSetups, SessionInfo);
                    }
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("SPImportMain::Persist  Exception  {0}", e.ToString());
                retval = UniLockDBResult.Error;
            }
            return retval;
        }

        public override void Closing()
        {
            if (m_ImportChannelTabs != null)
            {
                foreach (var tab in m_ImportChannelTabs)
                {
                    tab.Closing();
                }
            }
        }

        /// <summary>
        /// Only the listed object types lead to a reload. PollerComputer changes refresh only the
        /// read-only parts, and all other types are ignored.
        /// </summary>
        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            switch (objectType)
            {
                case UniLockObjectType.Location:
                case UniLockObjectType.ApartmentModule:
                case UniLockObjectType.AccessMode:
                case UniLockObjectType.Import:
                case UniLockObjectType.Export:
                    break;
                case UniLockObjectType.PollerComputer:
                    PopulateReadOnly();
                    return; // Makes no sense below here
                default:
                    return;
            }

            // Reload only when there are no unsaved edits, so user changes are not overwritten.
            if (!IsDirty)
            {
                Populate();
            }
        }

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // Any stops at the first tab that handles the event, so later tabs never see it. Every
            // tab must implement IAsyncTaskEvents, or the Cast throws.
            if (m_ImportChannelTabs == null || !m_ImportChannelTabs.Cast<IAsyncTaskEvents>().Any(t => t.OnProgressEvent(progressEvent).IsHandled()))
            {
                return AsyncTaskEventResult.Unhandled;
            }

            return AsyncTaskEventResult.Handled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            if (m_ImportChannelTabs == null || !m_ImportChannelTabs.Cast<IAsyncTaskEvents>().Any(t => t.OnCompletedEvent(completedEvent).IsHandled()))
            {
                return AsyncTaskEventResult.Unhandled;
            }

            return AsyncTaskEventResult.Handled;
        }

        #endregion

        /// <summary>
        /// IsDirty becomes true if any tab is dirty, and false when there are no tabs.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                IsDirty = false;
                if (m_ImportChannelTabs != null)
                {
                    foreach (var tab in m_ImportChannelTabs)
                    {
                        IsDirty |= tab.IsDirty;
                    }
                }

                base.DirtyCheck();
            }
        }

        /// <summary>
        /// DirtyCheck recomputes from the tabs, and then the event's own flag is OR-ed in. While
        /// populating, DirtyCheck is skipped, so only the event flag is added. base.DirtyCheck is
        /// called again so the base sees the final value.
        /// </summary>
        protected void OnChildDirtyUpdate(object sender, DirtyEventArgs e)
        {
            DirtyCheck();
            IsDirty |= e.Dirty;

            base.DirtyCheck();
        }

        private void UiOnMessageToPoller(object sender, ClientToServerMessageEventArgs e)
        {
            MessageToPoller?.Invoke(sender, e);
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            PollerProgramFunction pollerProgramFunction = PollerProgramFunction.NONE;
            // Channels Ch1 to Ch4 map to the matching import XML poller function. Any other
            // channel leaves NONE, and no dialog is shown.
            var tab = (SPImportChannelFile)sender;
            if (tab != null)
            {
                if (tab.ChannelNumber == DataExchangeChannelNumber.Ch1) pollerProgramFunction = PollerProgramFunction.ImportXmlChannel1;
                if (tab.ChannelNumber == DataExchangeChannelNumber.Ch2) pollerProgramFunction = PollerProgramFunction.ImportXmlChannel2;
                if (tab.ChannelNumber == DataExchangeChannelNumber.Ch3) pollerProgramFunction = PollerProgramFunction.ImportXmlChannel3;
                if (tab.ChannelNumber == DataExchangeChannelNumber.Ch4) pollerProgramFunction = PollerProgramFunction.ImportXmlChannel4;

                if (pollerProgramFunction != PollerProgramFunction.NONE)
                {
                    PollerUserAccountDialog pollerUserAccountDialog = new PollerUserAccountDialog(ULServiceClient.UniqueInstance.Data, pollerProgramFunction);
                    // Opens modally, so it blocks this panel until it is closed.
                    pollerUserAccountDialog.ShowDialog();
                }
            }
        }

        private void UiOnSelectedChannelChanged(object sender, EventArgs e)
        {
            UpdateSizeOnActiveTab();
        }

        /// <summary>
        /// The info control is matched by its sender. Channel tabs are matched through the channel
        /// number carried in their event args.
        /// </summary>
        private void UiOnHeightChanged(object sender, HeightChangedEventArgs e)
        {
            TabPage tabPage = null;
            if (sender == spExchangeChannelInfos1)
            {
                tabPage = tp_Info;
            }
            else if (e is ChannelTabHeightChangedEventArgs channelTabHeightChangedEventArgs)
            {
                tabPage = FindChannelTabPage(channelTabHeightChangedEventArgs.ChannelNumber);
            }

            if (tabPage != null)
            {
                // Only the selected page resizes the control. A hidden page's change is applied
                // later by UpdateSizeOnActiveTab when that page is selected.
                if (tc_Channels.SelectedTab == tabPage)
                {
                    // The height of the tab strip is the control's height minus its display area.
                    // For example, 648 − 622 = 26; with content of height 400, the new height is
                    // 26 + 400 = 426.
                    var tabPageHeight = tc_Channels.Size.Height - tc_Channels.DisplayRectangle.Height;
                    tc_Channels.Size = new System.Drawing.Size(tc_Channels.Size.Width, tabPageHeight + e.Height);
                }
            }
        }

        /// <summary>
        /// The first call creates the list, and later calls detach and discard the old tabs. A tab
        /// is made only for setups whose channel has a tagged page.
        /// </summary>
        private void CreateChannels(ref List<ImportDriverSetup> importDriverSetups)
        {
            if (m_ImportChannelTabs == null)
            {
                m_ImportChannelTabs = new List<SPImportChannelTab>();
            }
            else
            {
                RemoveOldChannelPages();
            }

            foreach (ImportDriverSetup importDriverSetup in importDriverSetups)
            {
                var tabPage = FindChannelTabPage(importDriverSetup.Info.Id.ChannelNumber);
                if (tabPage != null)
                {
                    // Each new tab gets the panel's shared setup values and this panel, and its
                    // events are wired to the panel's handlers.
                    var importChannelTab = new SPImportChannelTab(Host, ObjectType, importDriverSetup, tabPage, m_SetupValues, this);
                    importChannelTab.DirtyUpdate += OnChildDirtyUpdate;
                    importChannelTab.MessageToPoller += UiOnMessageToPoller;
                    importChannelTab.JumpToUserAccount += UiOnJumpToUserAccount;
                    importChannelTab.JumpToObject += NotifyJumpToObject;
                    importChannelTab.HeightChanged += UiOnHeightChanged;

                    m_ImportChannelTabs.Add(importChannelTab);
                }
            }

            // Contents of the pages changed, so the control is sized to match the currently
            // selected page.
            UpdateSizeOnActiveTab();
        }

        private void RemoveOldChannelPages()
        {
            foreach (DataExchangeChannelNumber channelNumber in DataExchangeChannelNumberUtils.GetKnown())
            {
                if (GetChannelTab(channelNumber, out SPImportChannelTab tab))
                {
                    // Clearing Parent removes the old tab's controls from the page before new ones
                    // are added.
                    tab.Parent = null;
                }
            }
            // After clearing, GetChannelTab can no longer find tabs from the previous load.
            m_ImportChannelTabs.Clear();
        }

        private bool GetChannelTab(DataExchangeChannelNumber channelNumber, out SPImportChannelTab importChannelTab)
        {
            // Returns the first tab with that channel number. It returns false when the list is
            // null or has no match.
            importChannelTab = m_ImportChannelTabs?.FirstOrDefault(t => t.ChannelNumber == channelNumber);

            return importChannelTab != null;
        }

        private void UpdateSizeOnActiveTab()
        {
            var selectedChannelNumber = FindChannelNumber(tc_Channels.SelectedTab);
            // None means the Info page is selected, or no page is selected.
            if (selectedChannelNumber == DataExchangeChannelNumber.None)
            {
                spExchangeChannelInfos1.UpdateSize();
            }
            else
            {
                if (GetChannelTab(selectedChannelNumber, out SPImportChannelTab tab))
                {
                    tab.UpdateSize();
                }
            }
        }

        private TabPage FindChannelTabPage(DataExchangeChannelNumber channelNumber)
        {
            return tc_Channels.TabPages.Cast<TabPage>().FirstOrDefault(t => FindChannelNumber(t) == channelNumber);
        }

        private DataExchangeChannelNumber FindChannelNumber(TabPage tabPage)
        {
            if (tabPage?.Tag == null)
            {
                return DataExchangeChannelNumber.None;
            }

            // An exact type check, so a Tag of any other type, such as "", counts as no channel.
            if (tabPage.Tag.GetType() != typeof(DataExchangeChannelNumber))
            {
                return DataExchangeChannelNumber.None;
            }

            return (DataExchangeChannelNumber)tabPage.Tag;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_ImportMain = new System.Windows.Forms.TableLayoutPanel();
            this.tc_Channels = new System.Windows.Forms.TabControl();
            this.tp_Info = new System.Windows.Forms.TabPage();
            this.spExchangeChannelInfos1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeChannelInfos();
            this.tp_Channel1 = new System.Windows.Forms.TabPage();
            this.tp_Channel2 = new System.Windows.Forms.TabPage();
            this.tp_Channel3 = new System.Windows.Forms.TabPage();
            this.tp_Channel4 = new System.Windows.Forms.TabPage();
            this.gb_Import = new System.Windows.Forms.GroupBox();
            this.tlp_Import = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_Header = new System.Windows.Forms.TableLayoutPanel();
            this.l_Header = new System.Windows.Forms.Label();
            this.pb_Import = new System.Windows.Forms.PictureBox();
            this.tlp_ImportMain.SuspendLayout();
            this.tc_Channels.SuspendLayout();
            this.tp_Info.SuspendLayout();
            this.gb_Import.SuspendLayout();
            this.tlp_Import.SuspendLayout();
            this.tlp_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Import)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_ImportMain
            // 
            this.tlp_ImportMain.AutoSize = true;
            this.tlp_ImportMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_ImportMain.ColumnCount = 1;
            this.tlp_ImportMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_ImportMain.Controls.Add(this.tc_Channels, 0, 1);
            this.tlp_ImportMain.Controls.Add(this.gb_Import, 0, 0);
            this.tlp_ImportMain.Location = new System.Drawing.Point(0, 35);
            this.tlp_ImportMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_ImportMain.Name = "tlp_ImportMain";
            this.tlp_ImportMain.Padding = new System.Windows.Forms.Padding(17, 0, 14, 15);
            this.tlp_ImportMain.RowCount = 2;
            this.tlp_ImportMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ImportMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ImportMain.Size = new System.Drawing.Size(586, 764);
            this.tlp_ImportMain.TabIndex = 0;
            // 
            // tc_Channels
            // 
            this.tc_Channels.Controls.Add(this.tp_Info);
            this.tc_Channels.Controls.Add(this.tp_Channel1);
            this.tc_Channels.Controls.Add(this.tp_Channel2);
            this.tc_Channels.Controls.Add(this.tp_Channel3);
            this.tc_Channels.Controls.Add(this.tp_Channel4);
            this.tc_Channels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_Channels.ItemSize = new System.Drawing.Size(96, 18);
            this.tc_Channels.Location = new System.Drawing.Point(17, 101);
            this.tc_Channels.Margin = new System.Windows.Forms.Padding(0);
            this.tc_Channels.Multiline = true;
            this.tc_Channels.Name = "tc_Channels";
            this.tc_Channels.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tc_Channels.SelectedIndex = 0;
            this.tc_Channels.Size = new System.Drawing.Size(555, 648);
            this.tc_Channels.TabIndex = 1;
            this.tc_Channels.Tag = "";
            this.tc_Channels.SelectedIndexChanged += this.UiOnSelectedChannelChanged;
            // 
            // tp_Info
            // 
            this.tp_Info.Controls.Add(this.spExchangeChannelInfos1);
            this.tp_Info.Location = new System.Drawing.Point(4, 22);
            this.tp_Info.Name = "tp_Info";
            this.tp_Info.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Info.Size = new System.Drawing.Size(547, 622);
            this.tp_Info.TabIndex = 4;
            this.tp_Info.Text = "Info";
            // 
            // spExchangeChannelInfos1
            // 
            this.spExchangeChannelInfos1.AutoSize = true;
            this.spExchangeChannelInfos1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExchangeChannelInfos1.Header = "Nedenfor er der en kort beskrivelse af UniLock importtyperne.";
            this.spExchangeChannelInfos1.Location = new System.Drawing.Point(0, 0);
            this.spExchangeChannelInfos1.Margin = new System.Windows.Forms.Padding(0);
            this.spExchangeChannelInfos1.Name = "spExchangeChannelInfos1";
            this.spExchangeChannelInfos1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.spExchangeChannelInfos1.Size = new System.Drawing.Size(358, 72);
            this.spExchangeChannelInfos1.TabIndex = 0;
            this.spExchangeChannelInfos1.HeightChanged += this.UiOnHeightChanged;
            // 
            // tp_Channel1
            // 
            this.tp_Channel1.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tp_Channel1.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel1.Margin = new System.Windows.Forms.Padding(0);
            this.tp_Channel1.Name = "tp_Channel1";
            this.tp_Channel1.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel1.Size = new System.Drawing.Size(547, 622);
            this.tp_Channel1.TabIndex = 0;
            this.tp_Channel1.Tag = "";
            this.tp_Channel1.Text = "Kanal 1";
            // 
            // tp_Channel2
            // 
            this.tp_Channel2.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel2.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel2.Name = "tp_Channel2";
            this.tp_Channel2.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel2.Size = new System.Drawing.Size(547, 622);
            this.tp_Channel2.TabIndex = 1;
            this.tp_Channel2.Text = "Kanal 2";
            // 
            // tp_Channel3
            // 
            this.tp_Channel3.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel3.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel3.Name = "tp_Channel3";
            this.tp_Channel3.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel3.Size = new System.Drawing.Size(547, 622);
            this.tp_Channel3.TabIndex = 2;
            this.tp_Channel3.Tag = "";
            this.tp_Channel3.Text = "Kanal 3";
            // 
            // tp_Channel4
            // 
            this.tp_Channel4.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel4.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel4.Name = "tp_Channel4";
            this.tp_Channel4.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel4.Size = new System.Drawing.Size(547, 622);
            this.tp_Channel4.TabIndex = 3;
            this.tp_Channel4.Tag = "";
            this.tp_Channel4.Text = "Kanal 4";
            // 
            // gb_Import
            // 
            this.gb_Import.AutoSize = true;
            this.gb_Import.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_Import.Controls.Add(this.tlp_Import);
            this.gb_Import.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Import.Location = new System.Drawing.Point(17, 0);
            this.gb_Import.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.gb_Import.Name = "gb_Import";
            this.gb_Import.Padding = new System.Windows.Forms.Padding(10, 13, 3, 18);
            this.gb_Import.Size = new System.Drawing.Size(555, 83);
            this.gb_Import.TabIndex = 0;
            this.gb_Import.TabStop = false;
            this.gb_Import.Text = "Import af data";
            // 
            // tlp_Import
            // 
            this.tlp_Import.AutoSize = true;
            this.tlp_Import.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Import.ColumnCount = 1;
            this.tlp_Import.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Import.Controls.Add(this.tlp_Header, 0, 0);
            this.tlp_Import.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Import.Location = new System.Drawing.Point(10, 26);
            this.tlp_Import.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Import.Name = "tlp_Import";
            this.tlp_Import.RowCount = 1;
            this.tlp_Import.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Import.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlp_Import.Size = new System.Drawing.Size(542, 39);
            this.tlp_Import.TabIndex = 1;
            // 
            // tlp_Header
            // 
            this.tlp_Header.AutoSize = true;
            this.tlp_Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Header.ColumnCount = 2;
            this.tlp_Header.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Header.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Header.Controls.Add(this.l_Header, 0, 0);
            this.tlp_Header.Controls.Add(this.pb_Import, 0, 0);
            this.tlp_Header.Location = new System.Drawing.Point(0, 0);
            this.tlp_Header.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Header.Name = "tlp_Header";
            this.tlp_Header.RowCount = 1;
            this.tlp_Header.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Header.Size = new System.Drawing.Size(494, 39);
            this.tlp_Header.TabIndex = 0;
            // 
            // l_Header
            // 
            this.l_Header.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_Header.AutoSize = true;
            this.l_Header.BackColor = System.Drawing.Color.Transparent;
            this.l_Header.Location = new System.Drawing.Point(50, 0);
            this.l_Header.Margin = new System.Windows.Forms.Padding(0);
            this.l_Header.Name = "l_Header";
            this.l_Header.Size = new System.Drawing.Size(444, 39);
            this.l_Header.TabIndex = 0;
            this.l_Header.Text = "Her vælges hvilke typer import der skal være aktive. Der kan opsættes op til 4 imp" +
    "ortkanaler.\r\nFlere kanaler kan godt indeholde den samme importtype, dog kan der" +
    " kun være én aktiv\r\nwebservice import.";
            // 
            // pb_Import
            // 
            this.pb_Import.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Database_Check_In_32_n_p;
            this.pb_Import.Location = new System.Drawing.Point(0, 0);
            this.pb_Import.Margin = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this.pb_Import.Name = "pb_Import";
            this.pb_Import.Size = new System.Drawing.Size(32, 32);
            this.pb_Import.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_Import.TabIndex = 1;
            this.pb_Import.TabStop = false;
            // 
            // SPImportMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_ImportMain);
            this.DoubleBuffered = true;
            this.Name = "SPImportMain";
            this.Size = new System.Drawing.Size(586, 799);
            this.tlp_ImportMain.ResumeLayout(false);
            this.tlp_ImportMain.PerformLayout();
            this.tc_Channels.ResumeLayout(false);
            this.tp_Info.ResumeLayout(false);
            this.tp_Info.PerformLayout();
            this.gb_Import.ResumeLayout(false);
            this.gb_Import.PerformLayout();
            this.tlp_Import.ResumeLayout(false);
            this.tlp_Import.PerformLayout();
            this.tlp_Header.ResumeLayout(false);
            this.tlp_Header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Import)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_ImportMain;
        private System.Windows.Forms.TableLayoutPanel tlp_Header;
        private System.Windows.Forms.PictureBox pb_Import;
        protected System.Windows.Forms.Label l_Header;
        private System.Windows.Forms.GroupBox gb_Import;
        private System.Windows.Forms.TableLayoutPanel tlp_Import;
        /// <summary>
        /// Holds tp_Info and the four channel pages. UiOnHeightChanged and UpdateSizeOnActiveTab
        /// set its height to fit the selected page.
        /// </summary>
        private System.Windows.Forms.TabControl tc_Channels;
        private System.Windows.Forms.TabPage tp_Channel1;
        private System.Windows.Forms.TabPage tp_Channel2;
        private System.Windows.Forms.TabPage tp_Channel3;
        private System.Windows.Forms.TabPage tp_Channel4;
        private System.Windows.Forms.TabPage tp_Info;
        /// <summary>
        /// Shows the driver descriptions on tp_Info, and its HeightChanged event resizes
        /// tc_Channels when that page is selected.
        /// </summary>
        private SPExchangeChannelInfos spExchangeChannelInfos1;
    }
}
