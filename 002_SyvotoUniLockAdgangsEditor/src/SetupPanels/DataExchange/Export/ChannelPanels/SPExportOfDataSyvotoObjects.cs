using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    /// <summary>
    /// Export channel of the system's objects (persons with their groups, validity periods and
    /// access rights): to a CSV file or to another system's logger service, for all or the selected
    /// person groups, automatically at a set time every n days or on demand.
    /// </summary>
    public class SPExportOfDataSyvotoObjects : SPExchangeChannelPanelBase, ISPExportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPExportOutputFormatSelector p_OutputFormatSelector;
        private SPExchangeFilePathSelector p_FilePathSelector;
        private SPLoginInfo p_LoginInfo;
        private SPSelectGroups p_SelectGroups;
        private SPSynchronizationSetup p_SynchronizationSetup;
        private SPSynchronize p_Synchronize;

        private SPExportOfDataSyvotoObjects()
        {
            InitializeComponent();
        }

        public SPExportOfDataSyvotoObjects(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, exportDriverSetup, parent)
        {
            InitializeComponent();
            Init(viewDirty);
            SetToParent(parent);

            switch (exportDriverSetup.Info.Id.ChannelNumber)
            {
                case DataExchangeChannelNumber.Channel1:
                    p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.DataOutChannel1;
                    break;
                case DataExchangeChannelNumber.Channel2:
                    p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.DataOutChannel2;
                    break;
                case DataExchangeChannelNumber.Channel3:
                    p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.DataOutChannel3;
                    break;
                case DataExchangeChannelNumber.Channel4:
                    p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.DataOutChannel4;
                    break;
            }

            Populate(m_DriverSetup);
        }

        #region ISPExportChannel

        public ExportChannelType ChannelType => (m_DriverSetup as ExportDriverSetup)?.ChannelType ?? ExportChannelType.None;

        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
            p_LoginInfo.OnExportTestResult(testResult);
        }

        /// <summary>
        /// The automatic synchronization panel is handled beside the child panels.
        /// </summary>
        public new void Populate(ExchangeDriverSetup driverSetup)
        {
            base.Populate(driverSetup);
            p_SynchronizationSetup.Populate(m_DriverSetup);
            ShowPanelsForFormat(p_OutputFormatSelector.OutputFormat);
        }

        public new UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var result = base.Persist(driverSetup);
            if (result == UniLockDBResult.OK && driverSetup != null)
            {
                result = p_SynchronizationSetup.Persist(driverSetup);
            }
            return result;
        }

        public new void ControlsEnabling(bool enabled)
        {
            base.ControlsEnabling(enabled);
            p_SynchronizationSetup.ControlsEnabling(enabled);
        }

        public new void Clear()
        {
            base.Clear();
            p_SynchronizationSetup.Clear();
        }

        #endregion

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            var handlers = new AsyncTaskEventDelegates { p_FilePathSelector.OnProgressEvent, p_Synchronize.OnProgressEvent };
            return handlers.Any(d => d(progressEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            var handlers = new AsyncTaskEventDelegates { p_FilePathSelector.OnCompletedEvent, p_Synchronize.OnCompletedEvent };
            return handlers.Any(d => d(completedEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        #endregion

        private void Init(IViewDirty viewDirty)
        {
            p_OutputFormatSelector.ValidFormats = new List<ExportOutputFormats> { ExportOutputFormats.XML, ExportOutputFormats.SyvotoLogger };
            p_OutputFormatSelector.DirtyUpdate += UiOnChildDirtyUpdate;
            p_OutputFormatSelector.NewOutputFormatSelected += OnNewOutputFormatSelected;
            m_ChildPanels.Add(p_OutputFormatSelector);

            p_FilePathSelector.DirtyUpdate += UiOnChildDirtyUpdate;
            p_FilePathSelector.JumpToUserAccount += UiOnJumpToUserAccount;
            m_ChildPanels.Add(p_FilePathSelector);

            p_LoginInfo.ViewDirty = viewDirty;
            p_LoginInfo.DirtyUpdate += UiOnChildDirtyUpdate;
            p_LoginInfo.MessageToPoller += UiOnMessageToPoller;
            m_ChildPanels.Add(p_LoginInfo);

            p_SelectGroups.DirtyUpdate += UiOnChildDirtyUpdate;
            p_SelectGroups.Init(GetPersonGroups());
            m_ChildPanels.Add(p_SelectGroups);

            p_SynchronizationSetup.DirtyUpdate += UiOnChildDirtyUpdate;

            p_Synchronize.ViewDirty = viewDirty;
            p_Synchronize.DirtyUpdate += UiOnChildDirtyUpdate;
            m_ChildPanels.Add(p_Synchronize);

            ShowPanelsForFormat(p_OutputFormatSelector.OutputFormat);
        }

        /// <summary>
        /// The channel is dirty when a child panel or the automatic synchronization panel is.
        /// </summary>
        private void UiOnChildDirtyUpdate(object sender, DirtyEventArgs e)
        {
            UiOnDirtyUpdate(sender, new DirtyEventArgs(e.Dirty || p_SynchronizationSetup.IsDirty));
        }

        private void OnNewOutputFormatSelected()
        {
            try
            {
                Win32Window.SuspendDrawing(Parent);
                ShowPanelsForFormat(p_OutputFormatSelector.OutputFormat);
            }
            finally
            {
                Win32Window.ResumeDrawing(Parent);
            }
        }

        /// <summary>
        /// A file export needs the file, an export to the logger service its login.
        /// </summary>
        private void ShowPanelsForFormat(ExportOutputFormats outputFormat)
        {
            p_FilePathSelector.Visible = outputFormat == ExportOutputFormats.XML;
            p_LoginInfo.Visible = outputFormat == ExportOutputFormats.SyvotoLogger;
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            NotifyJumpToUserAccount();
        }

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.p_OutputFormatSelector = new SPExportOutputFormatSelector();
            this.p_FilePathSelector = new SPExchangeFilePathSelector();
            this.p_LoginInfo = new SPLoginInfo();
            this.p_SelectGroups = new SPSelectGroups();
            this.p_SynchronizationSetup = new SPSynchronizationSetup();
            this.p_Synchronize = new SPSynchronize();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.p_OutputFormatSelector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.p_FilePathSelector, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.p_LoginInfo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.p_SelectGroups, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.p_SynchronizationSetup, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.p_Synchronize, 0, 5);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            // 
            // p_OutputFormatSelector
            // 
            this.p_OutputFormatSelector.AutoSize = true;
            this.p_OutputFormatSelector.Dock = DockStyle.Fill;
            this.p_OutputFormatSelector.Margin = new Padding(0, 0, 0, 14);
            this.p_OutputFormatSelector.Name = "p_OutputFormatSelector";
            // 
            // p_FilePathSelector
            // 
            this.p_FilePathSelector.AutoSize = true;
            this.p_FilePathSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.p_FilePathSelector.Dock = DockStyle.Fill;
            this.p_FilePathSelector.Margin = new Padding(0, 0, 0, 14);
            this.p_FilePathSelector.Name = "p_FilePathSelector";
            this.p_FilePathSelector.SetupFileType = "CSV-fil";
            // 
            // p_LoginInfo
            // 
            this.p_LoginInfo.Dock = DockStyle.Fill;
            this.p_LoginInfo.HeadLine = "Login oplysninger";
            this.p_LoginInfo.Margin = new Padding(0, 0, 0, 14);
            this.p_LoginInfo.Name = "p_LoginInfo";
            this.p_LoginInfo.ShowHostname = true;
            // 
            // p_SelectGroups
            // 
            this.p_SelectGroups.AutoSize = true;
            this.p_SelectGroups.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.p_SelectGroups.Dock = DockStyle.Fill;
            this.p_SelectGroups.Margin = new Padding(0, 0, 0, 14);
            this.p_SelectGroups.Name = "p_SelectGroups";
            this.p_SelectGroups.GroupsSelectionHeadline = "Persongrupper";
            this.p_SelectGroups.AccessRightsSelectionVisible = true;
            this.p_SelectGroups.AccessRightsSelectionHeadline = "Adgangsrettigheder";
            // 
            // p_SynchronizationSetup
            // 
            this.p_SynchronizationSetup.AutoSize = true;
            this.p_SynchronizationSetup.Dock = DockStyle.Fill;
            this.p_SynchronizationSetup.Margin = new Padding(0, 0, 0, 14);
            this.p_SynchronizationSetup.Name = "p_SynchronizationSetup";
            this.p_SynchronizationSetup.Headline = "Automatisk synkronisering";
            // 
            // p_Synchronize
            // 
            this.p_Synchronize.AutoSize = true;
            this.p_Synchronize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.p_Synchronize.Dock = DockStyle.Fill;
            this.p_Synchronize.Name = "p_Synchronize";
            this.p_Synchronize.Headline = "Synkronisering";
            this.p_Synchronize.Description = "Alle valgte personer eksporteres ved en synkronisering. Gem ændringerne før der synkroniseres.";
            // 
            // SPExportOfDataSyvotoObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPExportOfDataSyvotoObjects";
            this.Size = new System.Drawing.Size(530, 900);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
