namespace Syvoto.UniLock.AdgangsEditor.Area
{
    partial class AreaView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaView));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMovePerson = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmptyArea = new System.Windows.Forms.ToolStripButton();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPersonCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.movePeopleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.flytPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.accessRestrictablePanel1 = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.personActivityControl1 = new Syvoto.UniLock.AdgangsEditor.Area.PersonActivityControl();
            this.personActivityControl2 = new Syvoto.UniLock.AdgangsEditor.Area.PersonActivityControl();
            this.personActivityControl3 = new Syvoto.UniLock.AdgangsEditor.Area.PersonActivityControl();
            this.personActivityControl4 = new Syvoto.UniLock.AdgangsEditor.Area.PersonActivityControl();
            this.personActivityControl5 = new Syvoto.UniLock.AdgangsEditor.Area.PersonActivityControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.personsGrid = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.searchGrid = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.mainToolStrip.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.movePeopleContextMenuStrip.SuspendLayout();
            this.accessRestrictablePanel1.ClientArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPrint,
            this.toolStripButtonSearch,
            this.toolStripButtonMovePerson,
            this.toolStripButtonEmptyArea});
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Printer_16x16;
            resources.ApplyResources(this.toolStripButtonPrint, "toolStripButtonPrint");
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.Print_Click);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Search_16x16;
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripSearchButton_Click);
            // 
            // toolStripButtonMovePerson
            // 
            this.toolStripButtonMovePerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMovePerson.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.UserMove_16x16;
            resources.ApplyResources(this.toolStripButtonMovePerson, "toolStripButtonMovePerson");
            this.toolStripButtonMovePerson.Name = "toolStripButtonMovePerson";
            this.toolStripButtonMovePerson.Click += new System.EventHandler(this.MovePerson_Click);
            // 
            // toolStripButtonEmptyArea
            // 
            this.toolStripButtonEmptyArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEmptyArea.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Area_Clear_16x16;
            resources.ApplyResources(this.toolStripButtonEmptyArea, "toolStripButtonEmptyArea");
            this.toolStripButtonEmptyArea.Name = "toolStripButtonEmptyArea";
            this.toolStripButtonEmptyArea.Tag = "";
            this.toolStripButtonEmptyArea.Click += new System.EventHandler(this.EmptyArea_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.toolStripStatusLabelPersonCount});
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.Name = "mainStatusStrip";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Spring = true;
            // 
            // toolStripStatusLabelPersonCount
            // 
            this.toolStripStatusLabelPersonCount.Name = "toolStripStatusLabelPersonCount";
            resources.ApplyResources(this.toolStripStatusLabelPersonCount, "toolStripStatusLabelPersonCount");
            // 
            // movePeopleContextMenuStrip
            // 
            this.movePeopleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flytPersonToolStripMenuItem});
            this.movePeopleContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.movePeopleContextMenuStrip, "movePeopleContextMenuStrip");
            // 
            // flytPersonToolStripMenuItem
            // 
            this.flytPersonToolStripMenuItem.Name = "flytPersonToolStripMenuItem";
            resources.ApplyResources(this.flytPersonToolStripMenuItem, "flytPersonToolStripMenuItem");
            this.flytPersonToolStripMenuItem.Click += new System.EventHandler(this.MovePerson_Click);
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.FlatAppearance.BorderSize = 0;
            this.buttonCollapse.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.arrowReverse9x9_2;
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.Click += new System.EventHandler(this.ButtonCollapse_Click);
            // 
            // accessRestrictablePanel1
            // 
            // 
            // accessRestrictablePanel1.ClientArea
            // 
            resources.ApplyResources(this.accessRestrictablePanel1.ClientArea, "accessRestrictablePanel1.ClientArea");
            this.accessRestrictablePanel1.ClientArea.Controls.Add(this.splitContainer1);
            this.accessRestrictablePanel1.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel1.ClientAreaAutoScroll = false;
            this.accessRestrictablePanel1.ClientAreaAutoSize = true;
            this.accessRestrictablePanel1.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            resources.ApplyResources(this.accessRestrictablePanel1, "accessRestrictablePanel1");
            this.accessRestrictablePanel1.LicenseMessage = null;
            this.accessRestrictablePanel1.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel1.Name = "accessRestrictablePanel1";
            this.accessRestrictablePanel1.WindowManager = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.personActivityControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.personActivityControl2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.personActivityControl3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.personActivityControl4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.personActivityControl5, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // personActivityControl1
            // 
            resources.ApplyResources(this.personActivityControl1, "personActivityControl1");
            this.personActivityControl1.Name = "personActivityControl1";
            // 
            // personActivityControl2
            // 
            resources.ApplyResources(this.personActivityControl2, "personActivityControl2");
            this.personActivityControl2.Name = "personActivityControl2";
            // 
            // personActivityControl3
            // 
            resources.ApplyResources(this.personActivityControl3, "personActivityControl3");
            this.personActivityControl3.Name = "personActivityControl3";
            // 
            // personActivityControl4
            // 
            resources.ApplyResources(this.personActivityControl4, "personActivityControl4");
            this.personActivityControl4.Name = "personActivityControl4";
            // 
            // personActivityControl5
            // 
            resources.ApplyResources(this.personActivityControl5, "personActivityControl5");
            this.personActivityControl5.Name = "personActivityControl5";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.personsGrid);
            this.panel1.Name = "panel1";
            // 
            // personsGrid
            // 
            this.personsGrid.AllowCellNavigation = false;
            this.personsGrid.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("personsGrid.AllowedDropTypes")));
            this.personsGrid.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.personsGrid, "personsGrid");
            this.personsGrid.DragType = 0;
            this.personsGrid.FixedColumnSplitter.Visible = false;
            this.personsGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.personsGrid.GridLineBackColor = System.Drawing.Color.Transparent;
            this.personsGrid.GridLineColor = System.Drawing.Color.Transparent;
            this.personsGrid.Name = "personsGrid";
            this.personsGrid.RowSearchColumn = 0;
            this.personsGrid.RowSearchColumnName = "";
            this.personsGrid.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.RowSearchTypeTableOnly;
            this.personsGrid.RowSelectorPane.AllowRowResize = false;
            this.personsGrid.RowSelectorPane.Visible = false;
            this.personsGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.searchGrid);
            this.panel3.Name = "panel3";
            // 
            // searchGrid
            // 
            this.searchGrid.AllowCellNavigation = false;
            this.searchGrid.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("searchGrid.AllowedDropTypes")));
            this.searchGrid.DataRowTemplate = this.dataRow1;
            resources.ApplyResources(this.searchGrid, "searchGrid");
            this.searchGrid.DragType = 0;
            this.searchGrid.FixedColumnSplitter.Visible = false;
            this.searchGrid.FixedHeaderRows.Add(this.columnManagerRow3);
            this.searchGrid.GridLineBackColor = System.Drawing.Color.Transparent;
            this.searchGrid.GridLineColor = System.Drawing.Color.Transparent;
            this.searchGrid.Name = "searchGrid";
            this.searchGrid.RowSearchColumn = 0;
            this.searchGrid.RowSearchColumnName = "";
            this.searchGrid.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.RowSearchTypeTableOnly;
            this.searchGrid.RowSelectorPane.AllowRowResize = false;
            this.searchGrid.RowSelectorPane.Visible = false;
            this.searchGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.AllowColumnReorder = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Name = "panel2";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TileSize = new System.Drawing.Size(200, 18);
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Tile;
            // 
            // AreaView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCollapse);
            this.Controls.Add(this.accessRestrictablePanel1);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "AreaView";
            this.Activated += new System.EventHandler(this.AreaView_Activated);
            this.Shown += new System.EventHandler(this.AreaView_Shown);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.movePeopleContextMenuStrip.ResumeLayout(false);
            this.accessRestrictablePanel1.ClientArea.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.personsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Common.UnilockControls.XceedGrid.ULXceedGrid personsGrid;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearch;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPersonCount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ContextMenuStrip movePeopleContextMenuStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonMovePerson;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmptyArea;
        private System.Windows.Forms.ToolStripMenuItem flytPersonToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PersonActivityControl personActivityControl1;
        private PersonActivityControl personActivityControl2;
        private PersonActivityControl personActivityControl3;
        private PersonActivityControl personActivityControl4;
        private PersonActivityControl personActivityControl5;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel panel3;
        private Common.UnilockControls.XceedGrid.ULXceedGrid searchGrid;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow3;
        private System.Windows.Forms.Button buttonCollapse;
        private Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    }
}
