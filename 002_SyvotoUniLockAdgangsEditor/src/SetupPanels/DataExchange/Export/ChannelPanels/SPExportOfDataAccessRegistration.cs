/*
 * Builds the access-registration export-channel panel from two child panels: a master-data picker
 * with user-defined fields above a file path selector. The editor constructor creates the controls
 * and wires both children to UiOnDirtyUpdate and m_ChildPanels. It then uses the channel number to
 * choose the poller program function the path selector validates with. Poller progress and
 * completion events go only to the path selector. The selector's jump-to-user-account requests and
 * this panel's size changes are passed on through the base class notifiers.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
	/// <summary>
	/// UI class holding Export driver setup fields used to export access registrations.
	/// </summary>
	public class SPExportOfDataAccessRegistration : SPExchangeChannelPanelBase, ISPExportChannel
	{
		/// <summary>
		/// Only builds the controls; no handlers are wired and no validation function is chosen.
		/// </summary>
		private SPExportOfDataAccessRegistration()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor called by the Editor GUI system.
		/// </summary>
		/// <param name="host"> The GUI page hosting this control. </param>
		public SPExportOfDataAccessRegistration(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent) : base(host, objectType, setupValues, exportDriverSetup, parent)
		{
			InitializeComponent();
			Init();

			// Maps the channel number to a validation program function; for example, channel Two
			// gives E2_FileInterfaceMasterdata_ActiveTest. A channel number outside One to Four
			// leaves ValidateProgramFunction unassigned here.
			switch (exportDriverSetup.Info.Id.ChannelNumber)
			{
				case DataExchangeChannelNumber.One:
					p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.E1_InterfaceActiveTest;
					break;
				case DataExchangeChannelNumber.Two:
					p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.E2_FileInterfaceMasterdata_ActiveTest;
					break;
				case DataExchangeChannelNumber.Three:
					p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.E3_FileInterfaceMasterdata_ActiveTest;
					break;
				case DataExchangeChannelNumber.Four:
					p_FilePathSelector.ValidateProgramFunction = PollerProgramFunction.E4_FileInterfaceMasterdata_ActiveTest;
					break;
			}
		}

		/// <summary>
		/// The path selector is the only child that receives poller events, and its result is
		/// returned unchanged.
		/// </summary>
		public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
		{
			return p_FilePathSelector.OnProgressEvent(progressEvent);
		}

		public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
		{
			return p_FilePathSelector.OnCompletedEvent(completedEvent);
		}

		/// <summary>
		/// The ChannelType this panel presents and edits.
		/// </summary>
		public ExportChannelType ChannelType => (m_DriverSetup as ExportDriverSetup)?.ChannelType ?? ExportChannelType.Undefined;

		public void OnExportTestResult(ExportDriverTestResult testResult)
		{

		}

		/// <summary>
		/// Hooked to SizeChanged in InitializeComponent, so each size change of this auto-sized
		/// panel is reported through NotifyUpdateSize.
		/// </summary>
		private void UiOnSizeChanged(object sender, System.EventArgs e)
		{
			NotifyUpdateSize();
		}
		private void UiOnJumpToUserAccount(object sender, System.EventArgs e)
		{
			NotifyJumpToUserAccount();
		}
		#region PrivateMethods

		private void Init()
		{
			// A local function rather than a list, so each Init call on the master data panel
			// receives a delegate it can invoke to get the items.
			IEnumerable<Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData> masterDataItems() =>
				GetMasterDataFieldDisplayNameItems(true, false, true);

			InitFilePathSelector();
			InitMasterDataPanel(masterDataItems);
		}

		private void InitFilePathSelector()
		{
			p_FilePathSelector.DirtyUpdate += UiOnDirtyUpdate;
			m_ChildPanels.Add(p_FilePathSelector);
		}

		/// <summary>
		/// MasterDataCount is taken from ExportDriverSetupAccessRegistration before the rows are
		/// set up, replacing the designer value of 3. Every index from 0 to count - 1 gets the same
		/// item source.
		/// </summary>
		private void InitMasterDataPanel(System.Func<IEnumerable<Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemMasterData>> masterDataItems)
		{
			p_MasterData.DirtyUpdate += UiOnDirtyUpdate;
			p_MasterData.MasterDataCount = ExportDriverSetupAccessRegistration.MasterDataCount;
			for (int i = 0; i < ExportDriverSetupAccessRegistration.MasterDataCount; i++)
			{
				p_MasterData.Init(i, masterDataItems);
			}
			// Three fixed labels are passed, one per user-defined field, matching the designer's
			// count of 3.
			p_MasterData.SetFieldNames(new List<string>() { "Brugerdefineret 1:", "Brugerdefineret 2:", "Brugerdefineret 3:" });

			m_ChildPanels.Add(p_MasterData);
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Master data sits in row 0 and the file path selector in row 1. The designer code also
		/// hooks the selector's JumpToUserAccount and this control's SizeChanged to the handlers
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			this.p_FilePathSelector = new SPExchangeFilePathSelector();
			this.p_MasterData = new SPExportOfDataMasterData();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_FilePathSelector
			// 
			this.p_FilePathSelector.AutoSize = true;
			this.p_FilePathSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.p_FilePathSelector.Dock = DockStyle.Fill;
			this.p_FilePathSelector.Location = new System.Drawing.Point(0, 149);
			this.p_FilePathSelector.Margin = new Padding(0);
			this.p_FilePathSelector.Name = "p_FilePathSelector";
			this.p_FilePathSelector.Size = new System.Drawing.Size(530, 199);
			this.p_FilePathSelector.TabIndex = 1;
			this.p_FilePathSelector.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
			// 
			// p_MasterData
			// 
			this.p_MasterData.AutoSize = true;
			this.p_MasterData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.p_MasterData.Description = "I [Brugerdefineret 1-3] kan frit tilvælges ekstra stamdata felter.";
			this.p_MasterData.Dock = DockStyle.Fill;
			this.p_MasterData.DropDownWidth = 181;
			this.p_MasterData.HardCodedFieldsCount = 0;
			this.p_MasterData.HeadLine = "Identifikation af personen";
			this.p_MasterData.Location = new System.Drawing.Point(0, 0);
			this.p_MasterData.Margin = new Padding(0, 0, 0, 14);
			this.p_MasterData.MasterDataCount = 3;
			this.p_MasterData.Name = "p_MasterData";
			this.p_MasterData.ShowActive = false;
			this.p_MasterData.Size = new System.Drawing.Size(530, 135);
			this.p_MasterData.SubHeadline = "";
			this.p_MasterData.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.p_MasterData, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.p_FilePathSelector, 0, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 348);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// SPExportOfDataAccessRegistration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Margin = new Padding(0);
			this.Name = "SPExportOfDataAccessRegistration";
			this.Size = new System.Drawing.Size(530, 348);
			this.SizeChanged += new System.EventHandler(this.UiOnSizeChanged);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private SPExchangeFilePathSelector p_FilePathSelector;
		private SPExportOfDataMasterData p_MasterData;
		private TableLayoutPanel tableLayoutPanel1;
	}
}
