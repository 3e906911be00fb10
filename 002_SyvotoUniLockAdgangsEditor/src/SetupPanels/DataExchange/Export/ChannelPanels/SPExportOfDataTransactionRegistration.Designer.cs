using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    using Controls = Syvoto.UniLock.AdgangsEditor.Controls;
    public class SPExportOfDataTransactionRegistration : SPExchangeChannelPanelBase,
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

        private SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData p_MasterData;
        private Common.Controls.SPExchangeFilePathSelector p_FilePathSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private SPExportOfDataTransactionRegistration()
        {
            this.InitializeComponent();
        }

        public SPExportOfDataTransactionRegistration(UIBase host,
                                            UniLockObjectType objectType,
                                            SetupValues setupValues,
                                            UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetup exportDriverSetup,
                                            System.Windows.Forms.Control parent)
                                : base(host, objectType, setupValues, exportDriverSetup, parent)
        {
            this.InitializeComponent();

            this.Init();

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

        public void OnExportTestResult(UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult testResult)
        {
        }

        private void UiOnSizeChanged(object sender, System.EventArgs e) => this.NotifyUpdateSize();
        private void UiOnJumpToUserAccount(object sender, System.EventArgs e) => this.NotifyJumpToUserAccount();

        private void Init()
        {
            Func<IEnumerable<UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems = () =>
                this.GetMasterDataFieldDisplayNameItems(true, false, true);

            this.InitFilePathSelector();

            this.InitMasterDataPanel(masterDataItems);
        }

        private void InitFilePathSelector()
        {
            this.p_FilePathSelector.DirtyUpdate += this.UiOnDirtyUpdate;
            this.m_ChildPanels.Add(this.p_FilePathSelector);
        }

        private void InitMasterDataPanel(Func<IEnumerable<UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems)
        {
            this.p_MasterData.DirtyUpdate += this.UiOnDirtyUpdate;

            this.p_MasterData.MasterDataCount = UniLock.Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetupTransaction.MasterDataCount;
            this.p_MasterData.Init(0, masterDataItems);
            this.p_MasterData.SetFieldNames(new List<string> {"Person ID:"});
            this.m_ChildPanels.Add(this.p_MasterData);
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
            this.p_MasterData = new SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData();
            this.p_FilePathSelector = new Common.Controls.SPExchangeFilePathSelector();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // p_MasterData
            this.p_MasterData.Description = "I [PersonID] vælges hvilket felt der skal bruges til at identificere personen. Feltet må indeholde 0-5 numeriske cifre";
            this.p_MasterData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_MasterData.DropDownWidth = 181;
            this.p_MasterData.HardCodedFieldsCount = 0;
            this.p_MasterData.HeadLine = "Opsætning af stamdatafelter";
            this.p_MasterData.Location = new System.Drawing.Point(0, 203);
            this.p_MasterData.Margin = new System.Windows.Forms.Padding(0);
            this.p_MasterData.MasterDataCount = 1;
            this.p_MasterData.Name = "p_MasterData";
            this.p_MasterData.ShowActive = false;
            this.p_MasterData.Size = new System.Drawing.Size(530, 99);
            this.p_MasterData.SubHeadline = "";
            this.p_MasterData.TabIndex = 1;
            // p_FilePathSelector
            this.p_FilePathSelector.AutoSize = true;
            this.p_FilePathSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_FilePathSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_FilePathSelector.Location = new System.Drawing.Point(0, 0);
            this.p_FilePathSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_FilePathSelector.Name = "p_FilePathSelector";
            this.p_FilePathSelector.Size = new System.Drawing.Size(530, 189);
            this.p_FilePathSelector.TabIndex = 0;
            this.p_FilePathSelector.JumpToUserAccount += this.UiOnJumpToUserAccount;
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.p_MasterData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.p_FilePathSelector, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 302);
            this.tableLayoutPanel1.TabIndex = 0;


            // SPExportOfDataTransactionRegistration
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.tableLayoutPanel1);

            this.Name = "SPExportOfDataTransactionRegistration";
            this.Size = new System.Drawing.Size(530, 302);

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
