using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel reading a file: the folder and name of the file to import. The folder is
    /// checked with the poller's user account, which the user can jump to from here.
    /// </summary>
    public class SPImportChannelFile : SPExchangeChannelPanelBase, ISPImportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPExchangeFilePathSelector spExchangeFilePathSelector1;

        private SPImportChannelFile()
        {
            InitializeComponent();
        }

        public SPImportChannelFile(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            spExchangeFilePathSelector1.DirtyUpdate += UiOnDirtyUpdate;
            spExchangeFilePathSelector1.JumpToUserAccount += UiOnJumpToUserAccount;
            m_ChildPanels.Add(spExchangeFilePathSelector1);

            // The channel number picks the poller function that checks the folder; a channel
            // outside 1 to 4 leaves the selector's own.
            switch (importDriverSetup.Info.Id.ChannelNumber)
            {
                case DataExchangeChannelNumber.Channel1:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.ImportXmlChannel1;
                    break;
                case DataExchangeChannelNumber.Channel2:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.ImportXmlChannel2;
                    break;
                case DataExchangeChannelNumber.Channel3:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.ImportXmlChannel3;
                    break;
                case DataExchangeChannelNumber.Channel4:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.ImportXmlChannel4;
                    break;
            }
        }

        public ImportChannelType ChannelType => (m_DriverSetup as ImportDriverSetup)?.ChannelType ?? ImportChannelType.None;

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            return spExchangeFilePathSelector1.OnProgressEvent(progressEvent);
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return spExchangeFilePathSelector1.OnCompletedEvent(completedEvent);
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
            this.spExchangeFilePathSelector1 = new SPExchangeFilePathSelector();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.spExchangeFilePathSelector1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            // 
            // spExchangeFilePathSelector1
            // 
            this.spExchangeFilePathSelector1.AutoSize = true;
            this.spExchangeFilePathSelector1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spExchangeFilePathSelector1.Dock = DockStyle.Fill;
            this.spExchangeFilePathSelector1.Margin = new Padding(0, 0, 0, 14);
            this.spExchangeFilePathSelector1.Name = "spExchangeFilePathSelector1";
            this.spExchangeFilePathSelector1.SetupFileType = "XML-fil";
            // 
            // SPImportChannelFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPImportChannelFile";
            this.Size = new System.Drawing.Size(530, 200);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
