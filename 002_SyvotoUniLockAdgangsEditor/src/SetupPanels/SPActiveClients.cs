using System.Windows.Forms;

using Syvoto.UniLock.Common.Types;

using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;

using System.ServiceModel.Discovery;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
	/// <summary>
	/// Setup panel listing the programs connected to the PollerService; the list refreshes only
	/// while the panel is active.
	/// </summary>
	public class SPActiveClients : SetupPanelBase
	{
		/// <summary>
		/// Opdatering af List Timer.
		/// </summary>
		private System.Windows.Forms.Timer m_UpdateClientListTimer;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.PictureBox pictureBox23;
		private ULXceedGrid ActiveClientsList;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;

		/// <summary>
		/// Initializes a new instance of the <see cref="SPActiveClients"/> class.
		/// </summary>
		public SPActiveClients(UIBase host) : base(host, UniLockObjectType.SetupPageActiveClients)
		{
			// Must run before SetupGrid, which works on the grid created here and overrides its
			// designer line colours.
			InitializeComponent();

			// Opsætter kolonnerne i listen.
			SetupGrid();
		}

		/// <summary>
		/// The panel activating control on the client.
		/// </summary>
		/// <param name="active">True/False.</param>
		public override void Activating(bool active)
		{
			try
			{
				if (active)
				{
					// Instantier & Initialiser Opdaterings Timer
					if (m_UpdateClientListTimer == null)
					{
						// Created only when missing, so repeated activation never adds a second
						// timer or a second Tick handler.
						m_UpdateClientListTimer = new Timer();
						// A Windows Forms timer ticks on the UI thread, so the handler can update
						// the grid directly.
						m_UpdateClientListTimer.Tick += (sender,e) => UpdateActiveClientList();
						m_UpdateClientListTimer.Interval = 5000; // hvert 5. sekund.
						// The first Tick comes only after 5000 ms, so the list is also filled
						// right away below.
						m_UpdateClientListTimer.Start();
					}
					// Opdatér listen manuelt første gang.
					UpdateActiveClientList();
				}
				else
				{
					if (m_UpdateClientListTimer != null)
					{
						m_UpdateClientListTimer.Stop();
						m_UpdateClientListTimer.Dispose();
						// Cleared so the next activation creates a fresh timer instead of using a
						// disposed one.
						m_UpdateClientListTimer = null;
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Enables/Disables editing (with respect to the users current access level)
		/// </summary>
		/// <param name="enable">if set to <c>true</c> [enable].</param>
		public override void Enabling(bool enable = true)
		{
		}

		/// <summary>
		/// The share was changed and is populated into the client,
		/// this implementation fills all needed data into the controls
		/// </summary>
		public override UniLockDBResult Populate()
		{
			return UniLockDBResult.OK;
		}

		/// <summary>
		/// The existing information in the object is persisted to the share.
		/// </summary>
		public override UniLockDBResult Persist()
		{
			return UniLockDBResult.OK;
		}

		/// <summary>
		/// Stops the update timer of the panel.
		/// </summary>
		public override void Closing()
		{
			try
			{
				// Reuses the deactivation path so the timer stops ticking after the panel closes.
				Activating(false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The Setup of the Xceed Grid.
		/// </summary>
		private void SetupGrid()
		{
			// indstil de vigtigste felter for gridden,
			// så de ikke kan ændres i designeren, der
			// ellers kan ændre dem, og så lod det lidt
			// 'besynderligt' ud...
			Xceed.Grid.GridControl g = this.ActiveClientsList;

			g.DataRowTemplate.Height = 19;

			g.GridLineBackColor = System.Drawing.Color.LightGray;
			g.GridLineColor = System.Drawing.Color.LightGray;

			g.SelectionMode = SelectionMode.None;

			// tilføj 6 kolonner.
			Xceed.Grid.Column col = new Xceed.Grid.Column("Program");
			// Column order is the cell index used in UpdateActiveClientList (0 = Program … 5 =
			// Operatør); reordering is turned off below to keep that mapping.
			g.Columns.Add(col);
			col = new Xceed.Grid.Column("Sidste ping");
			g.Columns.Add(col);
			col = new Xceed.Grid.Column("Pc");
			g.Columns.Add(col);
			col = new Xceed.Grid.Column("IP-adresse");
			g.Columns.Add(col);
			col = new Xceed.Grid.Column("Windows bruger");
			g.Columns.Add(col);
			col = new Xceed.Grid.Column("Operatør");
			g.Columns.Add(col);



			// Find de to rækker der skal gøres lidt speciielle
			foreach (Xceed.Grid.Row row in g.FixedHeaderRows)
			{
				if (row is Xceed.Grid.GroupByRow)
				{
					// groupByRow - skal skjules - kan ikke gøres fra designeren.
					row.Visible = false;
				}
				if (row is Xceed.Grid.ColumnManagerRow)
				{
					// headeren - lidt tilretning - kan stort set ikke gøres i designeren - noget skal nok ske i designeren... besynderligt at det ikke kan.
					(row as Xceed.Grid.ColumnManagerRow).AllowColumnResize = false;
					(row as Xceed.Grid.ColumnManagerRow).AllowColumnReorder = false;
					(row as Xceed.Grid.ColumnManagerRow).VerticalAlignment = Xceed.Grid.VerticalAlignment.Bottom;
					row.Height = 21;
					(row as Xceed.Grid.ColumnManagerRow).AllowSort = false;
					// for hver celle i Headeren...
					foreach (Xceed.Grid.ColumnManagerCell cell in (row as Xceed.Grid.ColumnManagerRow).Cells)
					{
						cell.VerticalAlignment = Xceed.Grid.VerticalAlignment.Bottom;
					}
				}
			}
		}

		/// <summary>
		/// Opdaterer listen over aktive AE-klienter.
		/// </summary>
		private void UpdateActiveClientList()
		{
			// Errors are swallowed; the display stays as it is and the next tick tries again.
			try
			{
				// Hent klienter fra PollerService.
				var clientInfo = new PollerServiceClientInfo();
				// If fetching the clients throws, the old rows stay, because they are removed only
				// after this succeeds.
				var list = clientInfo.ClientList;

				// fjern eventuelt eksisterende rækker i Xceed gridden først
				ActiveClientsList.RemoveAllRows();
				//Hvis der er fundet klienter i tabellen, så vis dem i listen.
				if (list.Count > 0)
				{
					// løb alle klienterne igennem, der er i listen over 'aktive'
					foreach (AEClientSessionInfo ci in list)
					{
						Xceed.Grid.CellRow rt = ActiveClientsList.DataRows.AddNew();

						// VISNING I DETTE VINDUE
						rt.Cells[0].Value = UniLockFormatUtils.GetProgramName(ci.SwClientType); // Program
						rt.Cells[1].Value = ci.LastPing; // Ping
						rt.Cells[2].Value = ci.Hostname; // Pc
						rt.Cells[3].Value = ci.IP; // IP-adresse
						rt.Cells[4].Value = ci.WindowsUsername; // Windowsbruger
						rt.Cells[5].Value = ci.OperatorName; // Operatør

						// Commits the row added by AddNew.
						rt.EndEdit();
					}

					// Widths are refitted only when rows exist; with an empty list they keep their
					// previous values.
					for (int i=0;i<ActiveClientsList.Columns.Count;i++)
					{
						ActiveClientsList.Columns[i].Width = ActiveClientsList.Columns[i].GetFittedWidth();
					}
				}
			}
			catch
			{
				// Ein Fehler ist aufgetreten, aber wozn auch Popup Fenster?
			}
		}

		/// <summary>
		/// The refresh timer is not in components; it is released through Activating(false), which
		/// Closing calls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPActiveClients));
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.pictureBox23 = new System.Windows.Forms.PictureBox();
			this.ActiveClientsList = new ULXceedGrid(this.components);
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.groupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ActiveClientsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label42);
			this.groupBox10.Controls.Add(this.label41);
			this.groupBox10.Controls.Add(this.pictureBox23);
			this.groupBox10.Location = new System.Drawing.Point(17, 35);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(500, 104);
			this.groupBox10.TabIndex = 0;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Kørende programmer";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(10, 77);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(484, 18);
			this.label42.TabIndex = 2;
			this.label42.Text = "Siden opdateres hvert 5. sekund.\r\n";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(60, 33);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(327, 13);
			this.label41.TabIndex = 1;
			this.label41.Text = "Information om hvilke programmer der er forbundet til PollerServicen.";
			// 
			// pictureBox23
			// 
			this.pictureBox23.Image = Properties.Resources._32x32_32_bit;
			this.pictureBox23.Location = new System.Drawing.Point(10, 25);
			this.pictureBox23.Name = "pictureBox23";
			this.pictureBox23.Size = new System.Drawing.Size(32, 32);
			this.pictureBox23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox23.TabIndex = 0;
			this.pictureBox23.TabStop = false;
			// 
			// ActiveClientsList
			// 
			this.ActiveClientsList.AllowCellNavigation = false;
			this.ActiveClientsList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ActiveClientsList.AllowedDropTypes")));
			this.ActiveClientsList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.ActiveClientsList.DataRowTemplate = this.dataRowTemplate1;
			this.ActiveClientsList.DragType = 0;
			this.ActiveClientsList.FixedColumnSplitter.Visible = false;
			this.ActiveClientsList.FixedHeaderRows.Add(this.groupByRow1);
			this.ActiveClientsList.FixedHeaderRows.Add(this.columnManagerRow1);
			this.ActiveClientsList.GridLineBackColor = System.Drawing.Color.Transparent;
			this.ActiveClientsList.GridLineColor = System.Drawing.Color.Transparent;
			this.ActiveClientsList.Location = new System.Drawing.Point(17, 157);
			this.ActiveClientsList.Name = "ActiveClientsList";
			this.ActiveClientsList.ReadOnly = true;
			this.ActiveClientsList.RowSearchColumn = 0;
			this.ActiveClientsList.RowSearchEnabled = RowSearchType.None;
			this.ActiveClientsList.RowSelectorPane.AllowRowResize = false;
			this.ActiveClientsList.RowSelectorPane.Visible = false;
			this.ActiveClientsList.Size = new System.Drawing.Size(642, 233);
			this.ActiveClientsList.TabIndex = 1;
			this.ActiveClientsList.TabStop = false;
			// 
			// SPActiveClients
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ActiveClientsList);
			this.Controls.Add(this.groupBox10);
			this.Name = "SPActiveClients";
			this.Size = new System.Drawing.Size(673, 412);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ActiveClientsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
