/*
 * Builds the SIA export-channel setup panel from four child panels stacked in one column: login
 * info, customer identification, event originator and link test. The editor constructor creates
 * the controls and wires each child's DirtyUpdate to the shared UiOnDirtyUpdate handler. It also
 * registers each child in m_ChildPanels, then attaches the panel to its parent and populates it
 * from the driver setup. Poller progress and completion events go only to the customer
 * identification panel, which also receives the gateway list loaded from the service client.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SiaIntegration;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
	/// <summary>
	/// UI class holding Export driver setup fields used for the SIA integration channel.
	/// </summary>
	public class SPExportChannelSia : SPExchangeChannelPanelBase, ISPExportChannel
	{
		/// <summary>
		/// Constructor used only by the Visual Studio designer.
		/// </summary>
		public SPExportChannelSia()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor called by the Editor GUI system.
		/// </summary>
		/// <param name="host"> The GUI page hosting this control. </param>
		public SPExportChannelSia(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty) : base(host, objectType, setupValues, exportDriverSetup, parent)
		{
			// InitializeComponent must run first, because Init uses the child panel fields and
			// they stay null until the designer code creates them.
			InitializeComponent();
			// Init runs before Populate, so each child panel is already in m_ChildPanels and
			// hooked to the dirty handler when Populate receives the driver setup.
			Init(viewDirty);
			SetToParent(parent);
			Populate(m_DriverSetup);
		}

		/// <summary>
		/// The ChannelType this panel presents and edits.
		/// </summary>
		public ExportChannelType ChannelType => (m_DriverSetup as ExportDriverSetup)?.ChannelType ?? ExportChannelType.Undefined;

		public void OnExportTestResult(ExportDriverTestResult testResult)
		{

		}

		/// <summary>
		/// Only the customer identification panel handles poller events, and its result is returned
		/// unchanged to the caller; the other three child panels never see them.
		/// </summary>
		public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
		{
			return spSiaCustomerIdentification1.OnProgressEvent(progressEvent);
		}

		public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
		{
			return spSiaCustomerIdentification1.OnCompletedEvent(completedEvent);
		}

		#region Private methods

		private void Init(IViewDirty viewDirty)
		{
			InitLoginInfo();
			InitCustomerIdentification(viewDirty);
			InitEventOriginator();
			InitLinkTest();
		}

		private void InitLoginInfo()
		{
			spSiaLoginInfo1.DirtyUpdate += UiOnDirtyUpdate;
			m_ChildPanels.Add(spSiaLoginInfo1);
		}

		/// <summary>
		/// Besides dirty tracking, this panel gets the view's IViewDirty and passes its
		/// JumpToObject requests on through NotifyJumpToObject. It is also filled with gateways
		/// here, so each construction of the panel makes one service call.
		/// </summary>
		private void InitCustomerIdentification(IViewDirty viewDirty)
		{
			spSiaCustomerIdentification1.ViewDirty = viewDirty;
			spSiaCustomerIdentification1.DirtyUpdate += UiOnDirtyUpdate;
			spSiaCustomerIdentification1.JumpToObject += NotifyJumpToObject;
			spSiaCustomerIdentification1.Fill(GetGateways());
			m_ChildPanels.Add(spSiaCustomerIdentification1);
		}

		private void InitEventOriginator()
		{
			spSiaEventOriginator1.DirtyUpdate += UiOnDirtyUpdate;
			m_ChildPanels.Add(spSiaEventOriginator1);
		}

		private void InitLinkTest()
		{
			spSiaLinkTest1.DirtyUpdate += UiOnDirtyUpdate;
			m_ChildPanels.Add(spSiaLinkTest1);
		}

		/// <summary>
		/// Loads every gateway through the shared service client instance and returns the list that
		/// the call fills, with no filtering.
		/// </summary>
		private IEnumerable<Gateway> GetGateways()
		{
			Syvoto.UniLock.Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.Data.LoadAllGateways(out List<Gateway> gateways);
			return gateways;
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
		/// Rows are set explicitly: login info 0, customer identification 1, event originator 2,
		/// link test 3. The visual order therefore differs from the order of the Add calls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.spSiaLoginInfo1 = new SPSiaLoginInfo();
			this.spSiaCustomerIdentification1 = new SPSiaCustomerIdentification();
			this.spSiaLinkTest1 = new SPSiaLinkTest();
			this.spSiaEventOriginator1 = new SPSiaEventOriginator();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.spSiaLoginInfo1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.spSiaCustomerIdentification1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.spSiaLinkTest1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.spSiaEventOriginator1, 0, 2);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 837);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// spSiaLoginInfo1
			// 
			this.spSiaLoginInfo1.AutoSize = true;
			this.spSiaLoginInfo1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.spSiaLoginInfo1.Dock = DockStyle.Fill;
			this.spSiaLoginInfo1.Location = new System.Drawing.Point(0, 0);
			this.spSiaLoginInfo1.Margin = new Padding(0, 0, 0, 14);
			this.spSiaLoginInfo1.Name = "spSiaLoginInfo1";
			this.spSiaLoginInfo1.Size = new System.Drawing.Size(530, 116);
			this.spSiaLoginInfo1.TabIndex = 0;
			// 
			// spSiaCustomerIdentification1
			// 
			this.spSiaCustomerIdentification1.AutoSize = true;
			this.spSiaCustomerIdentification1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.spSiaCustomerIdentification1.Dock = DockStyle.Fill;
			this.spSiaCustomerIdentification1.Location = new System.Drawing.Point(0, 130);
			this.spSiaCustomerIdentification1.Margin = new Padding(0, 0, 0, 14);
			this.spSiaCustomerIdentification1.Name = "spSiaCustomerIdentification1";
			this.spSiaCustomerIdentification1.Size = new System.Drawing.Size(530, 462);
			this.spSiaCustomerIdentification1.TabIndex = 1;
			// 
			// spSiaLinkTest1
			// 
			this.spSiaLinkTest1.AutoSize = true;
			this.spSiaLinkTest1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.spSiaLinkTest1.Dock = DockStyle.Fill;
			this.spSiaLinkTest1.Location = new System.Drawing.Point(0, 736);
			this.spSiaLinkTest1.Margin = new Padding(0);
			this.spSiaLinkTest1.Name = "spSiaLinkTest1";
			this.spSiaLinkTest1.Size = new System.Drawing.Size(530, 101);
			this.spSiaLinkTest1.TabIndex = 2;
			// 
			// spSiaEventOriginator1
			// 
			this.spSiaEventOriginator1.AutoSize = true;
			this.spSiaEventOriginator1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.spSiaEventOriginator1.Dock = DockStyle.Fill;
			this.spSiaEventOriginator1.Location = new System.Drawing.Point(0, 606);
			this.spSiaEventOriginator1.Margin = new Padding(0, 0, 0, 14);
			this.spSiaEventOriginator1.Name = "spSiaEventOriginator1";
			this.spSiaEventOriginator1.Size = new System.Drawing.Size(530, 116);
			this.spSiaEventOriginator1.TabIndex = 3;
			// 
			// SPExportChannelSia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SPExportChannelSia";
			this.Size = new System.Drawing.Size(530, 837);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private TableLayoutPanel tableLayoutPanel1;
		private SPSiaLoginInfo spSiaLoginInfo1;
		private SPSiaCustomerIdentification spSiaCustomerIdentification1;
		private SPSiaLinkTest spSiaLinkTest1;
		private SPSiaEventOriginator spSiaEventOriginator1;
	}
}
