namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector
{
    partial class UExternalResourceSelector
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UExternalResourceSelector));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ulxgSelectedResources = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.ulxgAvailableResources = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.groupByRow4 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.tlpSelected = new System.Windows.Forms.TableLayoutPanel();
            this.bRemove = new System.Windows.Forms.Button();
            this.lSelectedResources = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tlpAvailable = new System.Windows.Forms.TableLayoutPanel();
            this.bAvailableReload = new System.Windows.Forms.Button();
            this.lAvailableResources = new System.Windows.Forms.Label();
            this.lAvailableReloadStatus = new System.Windows.Forms.Label();
            this.tlpTransfer = new System.Windows.Forms.TableLayoutPanel();
            this.bAdd = new System.Windows.Forms.Button();
            this.bUpward = new System.Windows.Forms.Button();
            this.bDownward = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgSelectedResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.tlpSelected.SuspendLayout();
            this.tlpAvailable.SuspendLayout();
            this.tlpTransfer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.ulxgSelectedResources, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ulxgAvailableResources, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlpSelected, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpAvailable, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpTransfer, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 210);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ulxgSelectedResources
            // 
            this.ulxgSelectedResources.AllowCellNavigation = false;
            this.ulxgSelectedResources.AllowDrop = true;
            this.ulxgSelectedResources.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgSelectedResources.AllowedDropTypes")));
            this.ulxgSelectedResources.DataRowTemplate = this.dataRowTemplate3;
            this.ulxgSelectedResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgSelectedResources.DragType = 0;
            this.ulxgSelectedResources.FixedColumnSplitter.Visible = false;
            this.ulxgSelectedResources.FixedHeaderRows.Add(this.groupByRow3);
            this.ulxgSelectedResources.FixedHeaderRows.Add(this.columnManagerRow3);
            this.ulxgSelectedResources.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgSelectedResources.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgSelectedResources.Location = new System.Drawing.Point(0, 30);
            this.ulxgSelectedResources.Margin = new System.Windows.Forms.Padding(0);
            this.ulxgSelectedResources.Name = "ulxgSelectedResources";
            this.ulxgSelectedResources.ReadOnly = true;
            this.ulxgSelectedResources.RowSearchColumn = 0;
            this.ulxgSelectedResources.RowSearchColumnName = "";
            this.ulxgSelectedResources.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ulxgSelectedResources.RowSelectorPane.AllowRowResize = false;
            this.ulxgSelectedResources.RowSelectorPane.Visible = false;
            this.ulxgSelectedResources.Size = new System.Drawing.Size(195, 180);
            this.ulxgSelectedResources.TabIndex = 2;
            // 
            // ulxgAvailableResources
            // 
            this.ulxgAvailableResources.AllowCellNavigation = false;
            this.ulxgAvailableResources.AllowDrop = true;
            this.ulxgAvailableResources.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgAvailableResources.AllowedDropTypes")));
            this.ulxgAvailableResources.DataRowTemplate = this.dataRowTemplate4;
            this.ulxgAvailableResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgAvailableResources.DragType = 0;
            this.ulxgAvailableResources.FixedColumnSplitter.Visible = false;
            this.ulxgAvailableResources.FixedHeaderRows.Add(this.groupByRow4);
            this.ulxgAvailableResources.FixedHeaderRows.Add(this.columnManagerRow4);
            this.ulxgAvailableResources.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableResources.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableResources.Location = new System.Drawing.Point(225, 30);
            this.ulxgAvailableResources.Margin = new System.Windows.Forms.Padding(0);
            this.ulxgAvailableResources.Name = "ulxgAvailableResources";
            this.ulxgAvailableResources.ReadOnly = true;
            this.ulxgAvailableResources.RowSearchColumn = 0;
            this.ulxgAvailableResources.RowSearchColumnName = "";
            this.ulxgAvailableResources.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ulxgAvailableResources.RowSelectorPane.AllowRowResize = false;
            this.ulxgAvailableResources.RowSelectorPane.Visible = false;
            this.ulxgAvailableResources.Size = new System.Drawing.Size(195, 180);
            this.ulxgAvailableResources.TabIndex = 4;
            // 
            // tlpSelected
            // 
            this.tlpSelected.AutoSize = true;
            this.tlpSelected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSelected.ColumnCount = 3;
            this.tlpSelected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSelected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSelected.Controls.Add(this.bRemove, 1, 0);
            this.tlpSelected.Controls.Add(this.lSelectedResources, 0, 0);
            this.tlpSelected.Controls.Add(this.label1, 2, 0);
            this.tlpSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelected.Location = new System.Drawing.Point(0, 0);
            this.tlpSelected.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSelected.Name = "tlpSelected";
            this.tlpSelected.RowCount = 1;
            this.tlpSelected.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelected.Size = new System.Drawing.Size(195, 30);
            this.tlpSelected.TabIndex = 0;
            // 
            // bRemove
            // 
            this.bRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bRemove.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Eraser_16_n_p_16x16;
            this.bRemove.Location = new System.Drawing.Point(96, 3);
            this.bRemove.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(24, 24);
            this.bRemove.TabIndex = 1;
            this.bRemove.UseVisualStyleBackColor = true;
            // 
            // lSelectedResources
            // 
            this.lSelectedResources.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lSelectedResources.AutoSize = true;
            this.lSelectedResources.Location = new System.Drawing.Point(0, 8);
            this.lSelectedResources.Margin = new System.Windows.Forms.Padding(0);
            this.lSelectedResources.Name = "lSelectedResources";
            this.lSelectedResources.Size = new System.Drawing.Size(87, 13);
            this.lSelectedResources.TabIndex = 0;
            this.lSelectedResources.Text = "Valgte resourcer:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(123, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Fjern fra listen";
            // 
            // tlpAvailable
            // 
            this.tlpAvailable.AutoSize = true;
            this.tlpAvailable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpAvailable.ColumnCount = 3;
            this.tlpAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAvailable.Controls.Add(this.bAvailableReload, 1, 0);
            this.tlpAvailable.Controls.Add(this.lAvailableResources, 0, 0);
            this.tlpAvailable.Controls.Add(this.lAvailableReloadStatus, 2, 0);
            this.tlpAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAvailable.Location = new System.Drawing.Point(225, 0);
            this.tlpAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAvailable.Name = "tlpAvailable";
            this.tlpAvailable.RowCount = 1;
            this.tlpAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAvailable.Size = new System.Drawing.Size(195, 30);
            this.tlpAvailable.TabIndex = 1;
            // 
            // bAvailableReload
            // 
            this.bAvailableReload.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bAvailableReload.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.bAvailableReload.Location = new System.Drawing.Point(102, 3);
            this.bAvailableReload.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.bAvailableReload.Name = "bAvailableReload";
            this.bAvailableReload.Size = new System.Drawing.Size(24, 24);
            this.bAvailableReload.TabIndex = 1;
            this.bAvailableReload.UseVisualStyleBackColor = true;
            // 
            // lAvailableResources
            // 
            this.lAvailableResources.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lAvailableResources.AutoSize = true;
            this.lAvailableResources.Location = new System.Drawing.Point(0, 8);
            this.lAvailableResources.Margin = new System.Windows.Forms.Padding(0);
            this.lAvailableResources.Name = "lAvailableResources";
            this.lAvailableResources.Size = new System.Drawing.Size(99, 13);
            this.lAvailableResources.TabIndex = 0;
            this.lAvailableResources.Text = "Valgbare resourcer:";
            // 
            // lAvailableReloadStatus
            // 
            this.lAvailableReloadStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lAvailableReloadStatus.AutoSize = true;
            this.lAvailableReloadStatus.Location = new System.Drawing.Point(129, 8);
            this.lAvailableReloadStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lAvailableReloadStatus.Name = "lAvailableReloadStatus";
            this.lAvailableReloadStatus.Size = new System.Drawing.Size(66, 13);
            this.lAvailableReloadStatus.TabIndex = 2;
            this.lAvailableReloadStatus.Text = "Opdater liste";
            // 
            // tlpTransfer
            // 
            this.tlpTransfer.AutoSize = true;
            this.tlpTransfer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpTransfer.ColumnCount = 1;
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTransfer.Controls.Add(this.bAdd, 0, 3);
            this.tlpTransfer.Controls.Add(this.bUpward, 0, 1);
            this.tlpTransfer.Controls.Add(this.bDownward, 0, 2);
            this.tlpTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTransfer.Location = new System.Drawing.Point(195, 30);
            this.tlpTransfer.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTransfer.Name = "tlpTransfer";
            this.tlpTransfer.RowCount = 5;
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTransfer.Size = new System.Drawing.Size(30, 180);
            this.tlpTransfer.TabIndex = 3;
            // 
            // bAdd
            // 
            this.bAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bAdd.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.bAdd.Location = new System.Drawing.Point(3, 113);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(24, 24);
            this.bAdd.TabIndex = 2;
            this.bAdd.UseVisualStyleBackColor = true;
            // 
            // bUpward
            // 
            this.bUpward.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bUpward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bUpward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG_Blue_Arrow_Up_16_n_p_16x16;
            this.bUpward.Location = new System.Drawing.Point(3, 43);
            this.bUpward.Name = "bUpward";
            this.bUpward.Size = new System.Drawing.Size(24, 24);
            this.bUpward.TabIndex = 0;
            this.bUpward.UseVisualStyleBackColor = true;
            // 
            // bDownward
            // 
            this.bDownward.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bDownward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bDownward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Down_16_n_p_16x16;
            this.bDownward.Location = new System.Drawing.Point(3, 73);
            this.bDownward.Margin = new System.Windows.Forms.Padding(3, 3, 3, 13);
            this.bDownward.Name = "bDownward";
            this.bDownward.Size = new System.Drawing.Size(24, 24);
            this.bDownward.TabIndex = 1;
            this.bDownward.UseVisualStyleBackColor = true;
            // 
            // UExternalResourceSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UExternalResourceSelector";
            this.Size = new System.Drawing.Size(420, 210);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgSelectedResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.tlpSelected.ResumeLayout(false);
            this.tlpSelected.PerformLayout();
            this.tlpAvailable.ResumeLayout(false);
            this.tlpAvailable.PerformLayout();
            this.tlpTransfer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgSelectedResources;
        private Xceed.Grid.DataRow dataRowTemplate3;
        private Xceed.Grid.GroupByRow groupByRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow3;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgAvailableResources;
        private Xceed.Grid.DataRow dataRowTemplate4;
        private Xceed.Grid.GroupByRow groupByRow4;
        private Xceed.Grid.ColumnManagerRow columnManagerRow4;
        private System.Windows.Forms.TableLayoutPanel tlpSelected;
        protected System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.Label lSelectedResources;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tlpAvailable;
        private System.Windows.Forms.Button bAvailableReload;
        private System.Windows.Forms.Label lAvailableResources;
        private System.Windows.Forms.Label lAvailableReloadStatus;
        private System.Windows.Forms.TableLayoutPanel tlpTransfer;
        protected System.Windows.Forms.Button bAdd;
        protected System.Windows.Forms.Button bUpward;
        protected System.Windows.Forms.Button bDownward;
    }
}
