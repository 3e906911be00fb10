namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ViewPictures
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPictures));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TreeViewFolders = new System.Windows.Forms.TreeView();
            this.imageListTreeview = new System.Windows.Forms.ImageList(this.components);
            this.ImageFilesList = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.column1 = new Xceed.Grid.Column();
            this.column2 = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PictureBoxExample = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TextboxPicturePath = new System.Windows.Forms.TextBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.LabelPictureFolder = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageFilesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxExample)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TreeViewFolders);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ImageFilesList);
            // 
            // TreeViewFolders
            // 
            resources.ApplyResources(this.TreeViewFolders, "TreeViewFolders");
            this.TreeViewFolders.HideSelection = false;
            this.TreeViewFolders.ImageList = this.imageListTreeview;
            this.TreeViewFolders.Name = "TreeViewFolders";
            this.TreeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewFolders_AfterSelect);
            // 
            // imageListTreeview
            // 
            this.imageListTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeview.ImageStream")));
            this.imageListTreeview.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeview.Images.SetKeyName(0, "Folder Closed Flat 16 n p.png");
            // 
            // ImageFilesList
            // 
            this.ImageFilesList.AllowCellNavigation = false;
            this.ImageFilesList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ImageFilesList.AllowedDropTypes")));
            this.ImageFilesList.Columns.Add(this.column1);
            this.ImageFilesList.Columns.Add(this.column2);
            this.ImageFilesList.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.ImageFilesList, "ImageFilesList");
            this.ImageFilesList.DragType = 0;
            this.ImageFilesList.FixedColumnSplitter.Visible = false;
            this.ImageFilesList.FixedHeaderRows.Add(this.groupByRow1);
            this.ImageFilesList.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ImageFilesList.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ImageFilesList.GridLineColor = System.Drawing.Color.Transparent;
            this.ImageFilesList.Name = "ImageFilesList";
            this.ImageFilesList.ReadOnly = true;
            this.ImageFilesList.RowSearchColumn = 0;
            this.ImageFilesList.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ImageFilesList.RowSelectorPane.AllowRowResize = false;
            this.ImageFilesList.RowSelectorPane.Visible = false;
            this.ImageFilesList.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.ImageFilesList.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.column2});
            this.ImageFilesList.SelectedRowsChanged += new System.EventHandler(this.ImageFilesList_SelectedRowsChanged);
            // 
            // column1
            // 
            this.column1.SortDirection = Xceed.Grid.SortDirection.None;
            this.column1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            resources.ApplyResources(this.column1, "column1");
            this.column1.Initialize("Navn", typeof(string));
            // 
            // column2
            // 
            this.column2.CanBeGrouped = false;
            resources.ApplyResources(this.column2, "column2");
            this.column2.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.column2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.column2.Initialize("column2", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.celldataRowTemplate1column1.Initialize("Navn");
            this.celldataRowTemplate1column2.Initialize("column2");
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.cellcolumnManagerRow1column1.Initialize("Navn");
            this.cellcolumnManagerRow1column2.Initialize("column2");
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel2);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PictureBoxExample);
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // PictureBoxExample
            // 
            this.PictureBoxExample.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.PictureBoxExample, "PictureBoxExample");
            this.PictureBoxExample.Name = "PictureBoxExample";
            this.PictureBoxExample.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // TextboxPicturePath
            // 
            resources.ApplyResources(this.TextboxPicturePath, "TextboxPicturePath");
            this.TextboxPicturePath.Name = "TextboxPicturePath";
            this.TextboxPicturePath.ReadOnly = true;
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // LabelPictureFolder
            // 
            resources.ApplyResources(this.LabelPictureFolder, "LabelPictureFolder");
            this.LabelPictureFolder.Name = "LabelPictureFolder";
            this.LabelPictureFolder.ReadOnly = true;
            // 
            // ViewPictures
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(this.LabelPictureFolder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.TextboxPicturePath);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewPictures";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewPictures_FormClosing);
            this.Shown += new System.EventHandler(this.ViewPictures_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageFilesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxExample)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextboxPicturePath;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.ImageList imageListTreeview;
        private System.Windows.Forms.PictureBox PictureBoxExample;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView TreeViewFolders;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox LabelPictureFolder;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ImageFilesList;
        private Xceed.Grid.Column column1;
        private Xceed.Grid.Column column2;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
    }
}
