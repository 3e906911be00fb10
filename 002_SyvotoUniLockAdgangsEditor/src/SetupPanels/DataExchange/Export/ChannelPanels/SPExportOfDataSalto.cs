using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration;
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
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    /// <summary>
    /// Export channel to Salto: the file written, the person groups exported, the person field
    /// holding the Salto user id, and the Salto fields (up to <see cref="ExportDriverSetupSalto.DataFieldCount"/>)
    /// each filled from a person field or a fixed value.
    /// </summary>
    public class SPExportOfDataSalto : SPExchangeChannelPanelBase, ISPExportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPExchangeFilePathSelector p_FilePathSelector;
        private SPSelectGroups p_SelectGroups;
        private SPExportOfDataMasterData p_UserId;
        private GroupBox gbFields;
        private TableLayoutPanel tlpFields;

        private SPExportOfDataSalto()
        {
            InitializeComponent();
        }

        public SPExportOfDataSalto(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, exportDriverSetup, parent)
        {
            InitializeComponent();
            Init();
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

        /// <summary>
        /// Export test results are not shown on this channel type.
        /// </summary>
        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
        }

        /// <summary>
        /// The user id panel reads the setup's user id part, which the child panels do not see.
        /// </summary>
        public new void Populate(ExchangeDriverSetup driverSetup)
        {
            base.Populate(driverSetup);
            p_UserId.Populate((m_DriverSetup as ExportDriverSetupSalto)?.UserId as ExchangeDriverSetup);
        }

        public new UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var result = base.Persist(driverSetup);
            var userId = (driverSetup as ExportDriverSetupSalto)?.UserId as ExchangeDriverSetup;
            if (result == UniLockDBResult.OK && userId != null)
            {
                result = p_UserId.Persist(userId);
            }
            return result;
        }

        #endregion

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            return p_FilePathSelector.OnProgressEvent(progressEvent);
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return p_FilePathSelector.OnCompletedEvent(completedEvent);
        }

        #endregion

        private void Init()
        {
            Func<IEnumerable<Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems
                = () => GetMasterDataFieldDisplayNameItems(false, false, true);

            p_FilePathSelector.DirtyUpdate += UiOnDirtyUpdate;
            p_FilePathSelector.JumpToUserAccount += UiOnJumpToUserAccount;
            m_ChildPanels.Add(p_FilePathSelector);

            p_SelectGroups.DirtyUpdate += UiOnDirtyUpdate;
            p_SelectGroups.Init(GetPersonGroups());
            m_ChildPanels.Add(p_SelectGroups);

            p_UserId.DirtyUpdate += UiOnDirtyUpdate;
            p_UserId.MasterDataCount = 1;
            p_UserId.Init(0, masterDataItems);
            p_UserId.SetFieldNames(new List<string> { "Salto bruger-id:" });
            m_ChildPanels.Add(p_UserId);

            var items = masterDataItems().ToList();
            for (int i = 0; i < ExportDriverSetupSalto.DataFieldCount; i++)
            {
                var row = new SPSaltoField { FieldIndex = i, FieldName = string.Format("Felt {0}:", i + 1) };
                row.InitMasterDataFields(items);
                row.DirtyUpdate += UiOnDirtyUpdate;
                tlpFields.Controls.Add(row, 0, i);
                m_ChildPanels.Add(row);
            }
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
            this.p_FilePathSelector = new SPExchangeFilePathSelector();
            this.p_SelectGroups = new SPSelectGroups();
            this.p_UserId = new SPExportOfDataMasterData();
            this.gbFields = new GroupBox();
            this.tlpFields = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.p_FilePathSelector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.p_SelectGroups, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.p_UserId, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbFields, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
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
            // p_SelectGroups
            // 
            this.p_SelectGroups.AutoSize = true;
            this.p_SelectGroups.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.p_SelectGroups.Dock = DockStyle.Fill;
            this.p_SelectGroups.Margin = new Padding(0, 0, 0, 14);
            this.p_SelectGroups.Name = "p_SelectGroups";
            this.p_SelectGroups.GroupsSelectionHeadline = "Persongrupper";
            this.p_SelectGroups.AccessRightsSelectionVisible = false;
            // 
            // p_UserId
            // 
            this.p_UserId.Dock = DockStyle.Fill;
            this.p_UserId.HeadLine = "Identifikation af personen i Salto";
            this.p_UserId.Description = "Stamdatafeltet der holder personens bruger-id i Salto.";
            this.p_UserId.Margin = new Padding(0, 0, 0, 14);
            this.p_UserId.Name = "p_UserId";
            this.p_UserId.ShowActive = true;
            // 
            // gbFields
            // 
            this.gbFields.AutoSize = true;
            this.gbFields.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbFields.Controls.Add(this.tlpFields);
            this.gbFields.Dock = DockStyle.Fill;
            this.gbFields.Name = "gbFields";
            this.gbFields.Text = "Salto felter";
            // 
            // tlpFields
            // 
            this.tlpFields.AutoSize = true;
            this.tlpFields.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpFields.ColumnCount = 1;
            this.tlpFields.Dock = DockStyle.Fill;
            this.tlpFields.Name = "tlpFields";
            // 
            // SPExportOfDataSalto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPExportOfDataSalto";
            this.Size = new System.Drawing.Size(530, 700);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.gbFields.ResumeLayout(false);
            this.gbFields.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
