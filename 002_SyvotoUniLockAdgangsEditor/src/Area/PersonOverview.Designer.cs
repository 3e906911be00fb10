namespace Syvoto.UniLock.AdgangsEditor.Area
{
    partial class PersonOverview
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonOverview));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMovePerson = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmptyAllAreas = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPersonCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemMovePerson = new System.Windows.Forms.ToolStripMenuItem();
            this.personsGrid = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.searchGrid = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.accessRestrictablePanel1 = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            this.accessRestrictablePanel1.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButtonSearch,
            this.toolStripButtonMovePerson,
            this.toolStripButtonEmptyAllAreas});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Printer_16x16;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Search_16x16;
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // toolStripButtonMovePerson
            // 
            this.toolStripButtonMovePerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMovePerson.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.UserMove_16x16;
            resources.ApplyResources(this.toolStripButtonMovePerson, "toolStripButtonMovePerson");
            this.toolStripButtonMovePerson.Name = "toolStripButtonMovePerson";
            this.toolStripButtonMovePerson.Click += new System.EventHandler(this.MovePerson_Click);
            // 
            // toolStripButtonEmptyAllAreas
            // 
            this.toolStripButtonEmptyAllAreas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEmptyAllAreas.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Area_Clear_16x16;
            resources.ApplyResources(this.toolStripButtonEmptyAllAreas, "toolStripButtonEmptyAllAreas");
            this.toolStripButtonEmptyAllAreas.Name = "toolStripButtonEmptyAllAreas";
            this.toolStripButtonEmptyAllAreas.Click += new System.EventHandler(this.EmptyAllAreas_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.toolStripStatusLabelPersonCount});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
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
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMovePerson});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // toolStripMenuItemMovePerson
            // 
            this.toolStripMenuItemMovePerson.Name = "toolStripMenuItemMovePerson";
            resources.ApplyResources(this.toolStripMenuItemMovePerson, "toolStripMenuItemMovePerson");
            this.toolStripMenuItemMovePerson.Click += new System.EventHandler(this.MovePerson_Click);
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
            this.personsGrid.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.AllColumns;
            this.personsGrid.RowSelectorPane.AllowRowResize = false;
            this.personsGrid.RowSelectorPane.Visible = false;
            this.personsGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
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
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.ContextMenuStrip = this.contextMenuStrip1;
            this.panel1.Controls.Add(this.personsGrid);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.ContextMenuStrip = this.contextMenuStrip1;
            this.panel2.Controls.Add(this.searchGrid);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // searchGrid
            // 
            this.searchGrid.AllowCellNavigation = false;
            this.searchGrid.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("searchGrid.AllowedDropTypes")));
            this.searchGrid.DataRowTemplate = this.dataRow1;
            resources.ApplyResources(this.searchGrid, "searchGrid");
            this.searchGrid.DragType = 0;
            this.searchGrid.FixedColumnSplitter.Visible = false;
            this.searchGrid.FixedHeaderRows.Add(this.columnManagerRow2);
            this.searchGrid.GridLineBackColor = System.Drawing.Color.Transparent;
            this.searchGrid.GridLineColor = System.Drawing.Color.Transparent;
            this.searchGrid.Name = "searchGrid";
            this.searchGrid.RowSearchColumn = 0;
            this.searchGrid.RowSearchColumnName = "";
            this.searchGrid.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.AllColumns;
            this.searchGrid.RowSelectorPane.AllowRowResize = false;
            this.searchGrid.RowSelectorPane.Visible = false;
            this.searchGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.AllowColumnReorder = false;
            // 
            // accessRestrictablePanel1
            // 
            resources.ApplyResources(this.accessRestrictablePanel1.ClientArea, "accessRestrictablePanel1.ClientArea");
            this.accessRestrictablePanel1.ClientArea.Controls.Add(this.tabControl1);
            this.accessRestrictablePanel1.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel1.ClientAreaAutoScroll = false;
            this.accessRestrictablePanel1.ClientAreaAutoSize = true;
            this.accessRestrictablePanel1.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            resources.ApplyResources(this.accessRestrictablePanel1, "accessRestrictablePanel1");
            this.accessRestrictablePanel1.LicenseMessage = null;
            this.accessRestrictablePanel1.Name = "accessRestrictablePanel1";
            this.accessRestrictablePanel1.WindowManager = null;
            // 
            // PersonOverview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.accessRestrictablePanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PersonOverview";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.personsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            this.accessRestrictablePanel1.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid personsGrid;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearch;
        private System.Windows.Forms.ToolStripButton toolStripButtonMovePerson;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPersonCount;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMovePerson;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmptyAllAreas;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid searchGrid;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel1;
    }
}
