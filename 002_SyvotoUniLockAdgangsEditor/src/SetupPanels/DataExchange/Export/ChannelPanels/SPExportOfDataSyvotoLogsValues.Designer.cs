using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    using Controls = Syvoto.UniLock.AdgangsEditor.Controls;
    public class SPExportOfDataSyvotoLogsValues : SPExchangeChannelPanelBase,
                                                  Common.Interfaces.ISPExportChannel,
                                                  Common.Interfaces.ISPExchangeChannel,
                                                  Common.Interfaces.ISetupPanelUserControl,
                                                  Controls.IJumpToObject,
                                                  Controls.IViewClear,
                                                  Controls.IViewClosing,
                                                  ISetupPanelPopulateReadOnly,
                                                  ISetupPanelControlsEnabling,
                                                  ISetupPanelDirty,
                                                  Controls.IViewDirty,
                                                  Common.Interfaces.ISPExchangeViewPopulate<UniLock.Common.Types.DataExchange.Common.DriverSetup.ExchangeDriverSetup>,
                                                  UniLock.Common.CommonClassLib.AsyncTasks.IAsyncTaskEvents
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private SetupPanels.DataExchange.Common.Controls.SPExportOutputFormatSelector p_OutputFormatSelector;
        private Common.Controls.SPExchangeFilePathSelector p_FilePathSelector;
        private Common.Controls.SPLoginInfo p_LoginInfo;
        private SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData p_MasterData;

        public SPExportOfDataSyvotoLogsValues()
        {
            this.InitializeComponent();
        }

        public SPExportOfDataSyvotoLogsValues(UIBase host,
                                              UniLockObjectType objectType,
                                              SetupValues setupValues,
                                              UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetup exportDriverSetup,
                                              System.Windows.Forms.Control parent,
                                              Controls.IViewDirty viewDirty)
                                : base(host, objectType, setupValues, exportDriverSetup, parent)

        {
            parent.SuspendLayout();

            this.InitializeComponent();

            this.Init(viewDirty);

            this.SetToParent(this.Parent);

            parent.ResumeLayout();

            switch (exportDriverSetup.Info.Id.ChannelNumber)
            {
                case UniLock.Common.Types.DataExchange.Common.DataExchangeChannelNumber.Channel1:
                    this.p_FilePathSelector.ValidateProgramFunction = UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.DataOutChannel1;
                    break;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeChannelNumber.Channel2:
                    this.p_FilePathSelector.ValidateProgramFunction = UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.DataOutChannel2;
                    break;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeChannelNumber.Channel3:
                    this.p_FilePathSelector.ValidateProgramFunction = UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.DataOutChannel3;
                    break;

                case UniLock.Common.Types.DataExchange.Common.DataExchangeChannelNumber.Channel4:
                    this.p_FilePathSelector.ValidateProgramFunction = UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.DataOutChannel4;
                    break;

                default:
                    break;
            }
        }

        public UniLock.Common.CommonClassLib.AsyncTasks.IAsyncTaskEventResult OnProgressEvent(UniLock.Common.Types.DataContracts.EventObjects.ULPollerServerEventArgs progressEvent)
            => this.p_FilePathSelector.OnProgressEvent(progressEvent);

        public UniLock.Common.CommonClassLib.AsyncTasks.IAsyncTaskEventResult OnCompletedEvent(UniLock.Common.Types.DataContracts.EventObjects.ULPollerServerEventArgs completedEvent)
            => this.p_FilePathSelector.OnCompletedEvent(completedEvent);

        public UniLock.Common.Types.DataExchange.Export.ExportChannelType ChannelType => (m_DriverSetup as UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetup)?.ChannelType ?? UniLock.Common.Types.DataExchange.Export.ExportChannelType.Undefined;

        public void OnExportTestResult(UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult testResult) => this.p_LoginInfo.OnExportTestResult(testResult);

        private void UiOnSizeChanged(object sender, System.EventArgs e) => this.NotifyUpdateSize();

        private void UiOnJumpToUserAccount(object sender, System.EventArgs e) => this.NotifyJumpToUserAccount();

        protected override void DirtyCheck()
        {
            if (!this.IsPopulating)
            {
                this.IsDirty = false;

                foreach (var panel in this.m_ChildPanels)
                {
                    this.IsDirty |= panel.IsDirty;
                }

                base.DirtyCheck();
            }
        }

        private void OnNewOutputFormatSelected()
        {
            try
            {
                SharedLibrary.Win32.API.Win32Window.SuspendDrawing(this.Parent);

                this.ShowPanelsForFormat(this.p_OutputFormatSelector.OutputFormat);
            }
            finally
            {
                SharedLibrary.Win32.API.Win32Window.ResumeDrawing(this.Parent);
            }
        }

        private void ShowPanelsForFormat(ExportOutputFormats outputFormat)
        {
            this.p_FilePathSelector.Visible = outputFormat == ExportOutputFormats.XML || 
                                              outputFormat == ExportOutputFormats.Pdf ||
                                              outputFormat == ExportOutputFormats.F22;
            
            this.p_LoginInfo.Visible = outputFormat == ExportOutputFormats.SyvotoLogger;
        }

        protected void Init(Controls.IViewDirty viewDirty)
        {
            Func<IEnumerable<UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems = () =>
                this.GetMasterDataFieldDisplayNameItems(true, false, true);

            this.InitOutputFormatSelector();

            this.InitFilePathSelector();

            this.InitLogInfo(viewDirty);

            this.InitMasterDataPanel(masterDataItems);

            this.ShowPanelsForFormat(this.p_OutputFormatSelector.OutputFormat);
        }

        private void InitMasterDataPanel(Func<IEnumerable<UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems)
        {
            if (this.p_MasterData == null)
            {
                return;
            }

            this.p_MasterData.DirtyUpdate += this.UiOnDirtyUpdate;

            this.p_MasterData.MasterDataCount = UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetupUniLockLogs.MasterDataCount;
            for (int index = 0; index < UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetupUniLockLogs.MasterDataCount; ++index)
            {
                this.p_MasterData.Init(index, masterDataItems);
            }

            this.p_MasterData.SetFieldNames(new List<string> { "Brugerdefineret 1:", "Brugerdefineret 2:", "Brugerdefineret 3:", "Brugerdefineret 4:" });
            this.p_MasterData.Dock = DockStyle.Top;
            this.m_ChildPanels.Add(this.p_MasterData);
        }

        private void InitLogInfo(Controls.IViewDirty viewDirty)
        {
            if (this.p_LoginInfo == null)
            {
                return;
            }

            this.p_LoginInfo.ViewDirty = viewDirty;
            
            this.p_LoginInfo.DirtyUpdate += this.UiOnDirtyUpdate;
            this.p_LoginInfo.MessageToPoller += this.UiOnMessageToPoller;
            this.m_ChildPanels.Add(this.p_LoginInfo);
        }

        private void InitFilePathSelector()
        {
            if (this.p_FilePathSelector == null)
            {
                return;
            }

            this.p_FilePathSelector.DirtyUpdate += this.UiOnDirtyUpdate;
            this.m_ChildPanels.Add(this.p_FilePathSelector);
        }

        private void InitOutputFormatSelector()
        {
            this.p_OutputFormatSelector.DirtyUpdate += this.UiOnDirtyUpdate;
            this.p_OutputFormatSelector.NewOutputFormatSelected += this.OnNewOutputFormatSelected;

            this.p_OutputFormatSelector.ValidFormats = new List<ExportOutputFormats> { ExportOutputFormats.XML, ExportOutputFormats.SyvotoLogger };
            this.m_ChildPanels.Add(this.p_OutputFormatSelector);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.p_FilePathSelector = new Common.Controls.SPExchangeFilePathSelector();
            this.p_OutputFormatSelector = new SetupPanels.DataExchange.Common.Controls.SPExportOutputFormatSelector();
            this.p_MasterData = new SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData();
            this.p_LoginInfo = new Common.Controls.SPLoginInfo();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.p_FilePathSelector, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.p_OutputFormatSelector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.p_MasterData, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.p_LoginInfo, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 708);
            this.tableLayoutPanel1.TabIndex = 0;
            // p_FilePathSelector
            this.p_FilePathSelector.AutoSize = true;
            this.p_FilePathSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_FilePathSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_FilePathSelector.Location = new System.Drawing.Point(0, 134);
            this.p_FilePathSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_FilePathSelector.Name = "p_FilePathSelector";
            this.p_FilePathSelector.Size = new System.Drawing.Size(530, 189);
            this.p_FilePathSelector.TabIndex = 1;
            this.p_FilePathSelector.JumpToUserAccount += this.UiOnJumpToUserAccount;
            // p_OutputFormatSelector
            this.p_OutputFormatSelector.AutoSize = true;
            this.p_OutputFormatSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_OutputFormatSelector.Location = new System.Drawing.Point(0, 0);
            this.p_OutputFormatSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_OutputFormatSelector.Name = "p_OutputFormatSelector";
            this.p_OutputFormatSelector.Size = new System.Drawing.Size(530, 120);
            this.p_OutputFormatSelector.TabIndex = 0;
            this.p_OutputFormatSelector.ValidFormats = null;
            // p_MasterData
            this.p_MasterData.Description = "I [Brugerdefineret 1-4] kan frit tilvælges ekstra stamdata felter.";
            this.p_MasterData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_MasterData.DropDownWidth = 181;
            this.p_MasterData.HardCodedFieldsCount = 0;
            this.p_MasterData.HeadLine = "Identifikation af personen";
            this.p_MasterData.Location = new System.Drawing.Point(0, 547);
            this.p_MasterData.Margin = new System.Windows.Forms.Padding(0);
            this.p_MasterData.MasterDataCount = 4;
            this.p_MasterData.Name = "p_MasterData";
            this.p_MasterData.ShowActive = false;
            this.p_MasterData.Size = new System.Drawing.Size(530, 161);
            this.p_MasterData.SubHeadline = "";
            this.p_MasterData.TabIndex = 3;
            // p_LoginInfo
            this.p_LoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_LoginInfo.HeadLine = "Login oplysninger";
            this.p_LoginInfo.Location = new System.Drawing.Point(0, 337);
            this.p_LoginInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_LoginInfo.Name = "p_LoginInfo";
            this.p_LoginInfo.ShowHostname = true;
            this.p_LoginInfo.Size = new System.Drawing.Size(530, 196);
            this.p_LoginInfo.TabIndex = 2;
            // SPExportOfDataSyvotoLogsValues
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPExportOfDataSyvotoLogsValues";
            this.Size = new System.Drawing.Size(530, 708);
            this.SizeChanged += this.UiOnSizeChanged;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        Size Common.Interfaces.ISPExchangeChannel.Size
        {
            get { return this.Size; }
            set { this.Size = value; }
        }

        System.Windows.Forms.Control Common.Interfaces.ISPExchangeChannel.Parent
        {
            get => this.Parent;
            set => this.Parent = value;
        }

        #endregion
    }
}
