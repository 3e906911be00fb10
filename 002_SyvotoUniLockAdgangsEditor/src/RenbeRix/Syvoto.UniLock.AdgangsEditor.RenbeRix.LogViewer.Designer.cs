using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    partial class LogViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip;
        private StatusStrip statBar;
        private ToolStripMenuItem søgningToolStripMenuItem;
        private ToolStripMenuItem miPollerLog;
        private ToolStripMenuItem miOperatorLog;
        private ToolStripMenuItem miInvalidKeys;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem miUpdateView;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem miRareKeys;
        private ToolStripStatusLabel lbLogCount;
        private ToolStripStatusLabel lbStatus;
        private ToolStripStatusLabel lbLoggedInUser;
        private ContextMenuStrip lviSelectCamera;
        private SplitContainer splitContainer1;
        private ToolStrip mainToolstrip;
        private ToolStripDropDownButton tsddbOverview;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tslPrint;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel tslSearch;
        private ToolStripButton tsbPollerLog;
        private ToolStripButton tsbOperator;
        private ToolStripButton tsbInvalidKeys;
        private ToolStripButton tsbRareKeys;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel tslEditer;
        private ToolStripButton tsbRemoveLog;
        private ToolStripButton tsbRefreshView;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripLabel tslDelete;
        private ToolStripButton tsbDeletePerson;
        private Syvoto.UniLock.Common.UnilockControls.LogList logGrid;
        private ContextMenuStrip cmsRightClick;
        private ToolStripMenuItem tsmiRemoveLogs;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewer));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.søgningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miPollerLog = new System.Windows.Forms.ToolStripMenuItem();
            this.miOperatorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.miInvalidKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.miRareKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miUpdateView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statBar = new System.Windows.Forms.StatusStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbLoggedInUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbLogCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lviSelectCamera = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainToolstrip = new System.Windows.Forms.ToolStrip();
            this.tsddbOverview = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslPrint = new System.Windows.Forms.ToolStripLabel();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSearch = new System.Windows.Forms.ToolStripLabel();
            this.tsbPollerLog = new System.Windows.Forms.ToolStripButton();
            this.tsbOperator = new System.Windows.Forms.ToolStripButton();
            this.tsbInvalidKeys = new System.Windows.Forms.ToolStripButton();
            this.tsbRareKeys = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslEditer = new System.Windows.Forms.ToolStripLabel();
            this.tsbRemoveLog = new System.Windows.Forms.ToolStripButton();
            this.tsbRefreshView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tslDelete = new System.Windows.Forms.ToolStripLabel();
            this.tsbDeletePerson = new System.Windows.Forms.ToolStripButton();
            this.logGrid = new Syvoto.UniLock.Common.UnilockControls.LogList();
            this.cmsRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRemoveLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.statBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.mainToolstrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logGrid)).BeginInit();
            this.cmsRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.søgningToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.Size = new System.Drawing.Size(792, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "Logsøgning";
            this.menuStrip.Visible = false;
            // 
            // søgningToolStripMenuItem
            // 
            this.søgningToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPollerLog,
            this.miOperatorLog,
            this.miInvalidKeys,
            this.miRareKeys,
            this.toolStripSeparator3,
            this.miUpdateView,
            this.toolStripMenuItem1});
            this.søgningToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.søgningToolStripMenuItem.MergeIndex = 1;
            this.søgningToolStripMenuItem.Name = "søgningToolStripMenuItem";
            this.søgningToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.søgningToolStripMenuItem.Text = "Søgning";
            // 
            // miPollerLog
            // 
            this.miPollerLog.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Filter_16_n_p;
            this.miPollerLog.Name = "miPollerLog";
            this.miPollerLog.Size = new System.Drawing.Size(201, 22);
            this.miPollerLog.Text = "Pollingslog..";
            this.miPollerLog.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // miOperatorLog
            // 
            this.miOperatorLog.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Hard_Hat_Male_16_n_p8_16x16;
            this.miOperatorLog.Name = "miOperatorLog";
            this.miOperatorLog.Size = new System.Drawing.Size(201, 22);
            this.miOperatorLog.Text = "Operatørlog..";
            this.miOperatorLog.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // miInvalidKeys
            // 
            this.miInvalidKeys.Name = "miInvalidKeys";
            this.miInvalidKeys.Size = new System.Drawing.Size(201, 22);
            this.miInvalidKeys.Text = "Ikke gyldige nøgler";
            this.miInvalidKeys.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // miRareKeys
            // 
            this.miRareKeys.Name = "miRareKeys";
            this.miRareKeys.Size = new System.Drawing.Size(201, 22);
            this.miRareKeys.Text = "Sjældent brugte nøgler..";
            this.miRareKeys.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(198, 6);
            // 
            // miUpdateView
            // 
            this.miUpdateView.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.miUpdateView.Name = "miUpdateView";
            this.miUpdateView.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miUpdateView.Size = new System.Drawing.Size(201, 22);
            this.miUpdateView.Text = "Opdater";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            // 
            // statBar
            // 
            this.statBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus,
            this.lbLoggedInUser,
            this.lbLogCount});
            this.statBar.Location = new System.Drawing.Point(0, 442);
            this.statBar.Name = "statBar";
            this.statBar.Size = new System.Drawing.Size(792, 24);
            this.statBar.TabIndex = 2;
            // 
            // lbStatus
            // 
            this.lbStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lbStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(437, 19);
            this.lbStatus.Spring = true;
            this.lbStatus.Text = "Ok";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLoggedInUser
            // 
            this.lbLoggedInUser.AutoSize = false;
            this.lbLoggedInUser.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lbLoggedInUser.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbLoggedInUser.Name = "lbLoggedInUser";
            this.lbLoggedInUser.Size = new System.Drawing.Size(150, 19);
            this.lbLoggedInUser.Text = "Administrator";
            this.lbLoggedInUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLogCount
            // 
            this.lbLogCount.AutoSize = false;
            this.lbLogCount.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lbLogCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbLogCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbLogCount.Name = "lbLogCount";
            this.lbLogCount.Size = new System.Drawing.Size(190, 19);
            this.lbLogCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lviSelectCamera
            // 
            this.lviSelectCamera.Name = "lviSelectCamera";
            this.lviSelectCamera.Size = new System.Drawing.Size(61, 4);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mainToolstrip);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.logGrid);
            this.splitContainer1.Size = new System.Drawing.Size(792, 442);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // mainToolstrip
            // 
            this.mainToolstrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbOverview,
            this.toolStripSeparator1,
            this.tslPrint,
            this.tsbPrint,
            this.toolStripSeparator2,
            this.tslSearch,
            this.tsbPollerLog,
            this.tsbOperator,
            this.tsbInvalidKeys,
            this.tsbRareKeys,
            this.toolStripSeparator4,
            this.tslEditer,
            this.tsbRemoveLog,
            this.tsbRefreshView,
            this.toolStripSeparator5,
            this.tslDelete,
            this.tsbDeletePerson});
            this.mainToolstrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolstrip.Name = "mainToolstrip";
            this.mainToolstrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainToolstrip.Size = new System.Drawing.Size(792, 25);
            this.mainToolstrip.TabIndex = 4;
            this.mainToolstrip.Text = "toolStrip1";
            // 
            // tsddbOverview
            // 
            this.tsddbOverview.Image = ((System.Drawing.Image)(resources.GetObject("tsddbOverview.Image")));
            this.tsddbOverview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbOverview.Name = "tsddbOverview";
            this.tsddbOverview.Size = new System.Drawing.Size(67, 22);
            this.tsddbOverview.Text = "Menu";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslPrint
            // 
            this.tslPrint.Name = "tslPrint";
            this.tslPrint.Size = new System.Drawing.Size(49, 22);
            this.tslPrint.Text = "Udskriv:";
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Printer_16x16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.Text = "Udskriv";
            this.tsbPrint.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tslSearch
            // 
            this.tslSearch.Name = "tslSearch";
            this.tslSearch.Size = new System.Drawing.Size(30, 22);
            this.tslSearch.Text = "Søg:";
            // 
            // tsbPollerLog
            // 
            this.tsbPollerLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPollerLog.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Poller_16_n_p;
            this.tsbPollerLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPollerLog.Name = "tsbPollerLog";
            this.tsbPollerLog.Size = new System.Drawing.Size(23, 22);
            this.tsbPollerLog.Text = "Søg i pollingslog";
            this.tsbPollerLog.ToolTipText = "Søg i pollingslog";
            this.tsbPollerLog.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbOperator
            // 
            this.tsbOperator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOperator.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Hat_16_n_p;
            this.tsbOperator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOperator.Name = "tsbOperator";
            this.tsbOperator.Size = new System.Drawing.Size(23, 22);
            this.tsbOperator.Text = "Søg i operatørlog";
            this.tsbOperator.ToolTipText = "Søg i operatørlog";
            this.tsbOperator.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbInvalidKeys
            // 
            this.tsbInvalidKeys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvalidKeys.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.KeyRedCross16;
            this.tsbInvalidKeys.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvalidKeys.Name = "tsbInvalidKeys";
            this.tsbInvalidKeys.Size = new System.Drawing.Size(23, 22);
            this.tsbInvalidKeys.Text = "Søg på ikke gyldige nøgler";
            this.tsbInvalidKeys.ToolTipText = "Søg på ikke gyldige nøgler";
            this.tsbInvalidKeys.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbRareKeys
            // 
            this.tsbRareKeys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRareKeys.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.KeyYellowCross16;
            this.tsbRareKeys.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRareKeys.Name = "tsbRareKeys";
            this.tsbRareKeys.Size = new System.Drawing.Size(23, 22);
            this.tsbRareKeys.Text = "Søg på sjældent brugte nøgler";
            this.tsbRareKeys.ToolTipText = "Søg på sjældent brugte nøgler";
            this.tsbRareKeys.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tslEditer
            // 
            this.tslEditer.Name = "tslEditer";
            this.tslEditer.Size = new System.Drawing.Size(40, 22);
            this.tslEditer.Text = "Editer:";
            // 
            // tsbRemoveLog
            // 
            this.tsbRemoveLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveLog.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Eraser_16_n_p_16x16;
            this.tsbRemoveLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveLog.Name = "tsbRemoveLog";
            this.tsbRemoveLog.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveLog.Text = "Fjern markerede logninger";
            this.tsbRemoveLog.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbRefreshView
            // 
            this.tsbRefreshView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefreshView.Enabled = false;
            this.tsbRefreshView.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.tsbRefreshView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshView.Name = "tsbRefreshView";
            this.tsbRefreshView.Size = new System.Drawing.Size(23, 22);
            this.tsbRefreshView.Text = "Gentag søgning";
            this.tsbRefreshView.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tslDelete
            // 
            this.tslDelete.Name = "tslDelete";
            this.tslDelete.Size = new System.Drawing.Size(29, 22);
            this.tslDelete.Text = "Slet:";
            // 
            // tsbDeletePerson
            // 
            this.tsbDeletePerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeletePerson.Enabled = false;
            this.tsbDeletePerson.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Trash_Plastic_Full_2_16_n_p_16x16;
            this.tsbDeletePerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeletePerson.Name = "tsbDeletePerson";
            this.tsbDeletePerson.Size = new System.Drawing.Size(23, 22);
            this.tsbDeletePerson.Text = "Slet markerede personer fra databasen";
            this.tsbDeletePerson.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // logGrid
            // 
            this.logGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.logGrid.ContextMenuStrip = this.cmsRightClick;
            this.logGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logGrid.Location = new System.Drawing.Point(0, 0);
            this.logGrid.Name = "logGrid";
            this.logGrid.Size = new System.Drawing.Size(792, 413);
            this.logGrid.TabIndex = 5;
            this.logGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.logGrid_KeyUp);
            // 
            // cmsRightClick
            // 
            this.cmsRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRemoveLogs});
            this.cmsRightClick.Name = "contextMenuStrip";
            this.cmsRightClick.Size = new System.Drawing.Size(261, 26);
            // 
            // tsmiRemoveLogs
            // 
            this.tsmiRemoveLogs.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Eraser_16_n_p_16x16;
            this.tsmiRemoveLogs.Name = "tsmiRemoveLogs";
            this.tsmiRemoveLogs.Size = new System.Drawing.Size(260, 22);
            this.tsmiRemoveLogs.Text = "Fjern markerede logninger          Del";
            this.tsmiRemoveLogs.Click += new System.EventHandler(this.tsmiRemoveLogs_Click);
            // 
            // LogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 466);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statBar);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimizeBox = false;
            this.Name = "LogViewer";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogViewerClosing);
            this.Load += new System.EventHandler(this.LogViewerLoad);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statBar.ResumeLayout(false);
            this.statBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.mainToolstrip.ResumeLayout(false);
            this.mainToolstrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
            this.cmsRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
