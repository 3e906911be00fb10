using System.Drawing;

using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector {
    partial class UObjectSelector {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tlpTransfer;
        protected System.Windows.Forms.Button btnAdd;
        protected System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label lblSelectedObjects;
        private System.Windows.Forms.Label lblAvailableObjects;
        private ULXceedGrid ulxgSelectedObjects;
        private Xceed.Grid.DataRow dataRowTemplate3;
        private Xceed.Grid.GroupByRow groupByRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow3;
        private ULXceedGrid ulxgAvailableObjects;
        private Xceed.Grid.DataRow dataRowTemplate4;
        private Xceed.Grid.GroupByRow groupByRow4;
        private Xceed.Grid.ColumnManagerRow columnManagerRow4;
        private System.Windows.Forms.TableLayoutPanel tlpSelected;
        private System.Windows.Forms.TableLayoutPanel tlpAvailable;
        protected System.Windows.Forms.Button btnJumpToSelected;
        protected System.Windows.Forms.Button btnJumpToAvailable;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.Label lblRemove;
        protected System.Windows.Forms.Button btnUpward;
        protected System.Windows.Forms.Button btnDownward;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UObjectSelector));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTransfer = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpward = new System.Windows.Forms.Button();
            this.btnDownward = new System.Windows.Forms.Button();
            this.lblAdd = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblRemove = new System.Windows.Forms.Label();
            this.ulxgSelectedObjects = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.ulxgAvailableObjects = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.groupByRow4 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.tlpSelected = new System.Windows.Forms.TableLayoutPanel();
            this.btnJumpToSelected = new System.Windows.Forms.Button();
            this.lblSelectedObjects = new System.Windows.Forms.Label();
            this.tlpAvailable = new System.Windows.Forms.TableLayoutPanel();
            this.btnJumpToAvailable = new System.Windows.Forms.Button();
            this.lblAvailableObjects = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlpTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgSelectedObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.tlpSelected.SuspendLayout();
            this.tlpAvailable.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.tlpTransfer, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ulxgSelectedObjects, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ulxgAvailableObjects, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlpSelected, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpAvailable, 2, 0);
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
            // tlpTransfer
            // 
            this.tlpTransfer.AutoSize = true;
            this.tlpTransfer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpTransfer.ColumnCount = 1;
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTransfer.Controls.Add(this.btnUpward, 0, 1);
            this.tlpTransfer.Controls.Add(this.btnDownward, 0, 2);
            this.tlpTransfer.Controls.Add(this.lblAdd, 0, 3);
            this.tlpTransfer.Controls.Add(this.btnAdd, 0, 4);
            this.tlpTransfer.Controls.Add(this.btnRemove, 0, 5);
            this.tlpTransfer.Controls.Add(this.lblRemove, 0, 6);
            this.tlpTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTransfer.Location = new System.Drawing.Point(195, 30);
            this.tlpTransfer.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTransfer.Name = "tlpTransfer";
            this.tlpTransfer.RowCount = 8;
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTransfer.Size = new System.Drawing.Size(30, 180);
            this.tlpTransfer.TabIndex = 3;
            // 
            // btnUpward
            // 
            this.btnUpward.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnUpward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUpward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG_Blue_Arrow_Up_16_n_p_16x16;
            this.btnUpward.Location = new System.Drawing.Point(3, 23);
            this.btnUpward.Margin = new System.Windows.Forms.Padding(3, 22, 3, 3);
            this.btnUpward.Name = "btnUpward";
            this.btnUpward.Size = new System.Drawing.Size(24, 24);
            this.btnUpward.TabIndex = 0;
            this.btnUpward.UseVisualStyleBackColor = true;
            // 
            // btnDownward
            // 
            this.btnDownward.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDownward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Down_16_n_p_16x16;
            this.btnDownward.Location = new System.Drawing.Point(3, 53);
            this.btnDownward.Name = "btnDownward";
            this.btnDownward.Size = new System.Drawing.Size(24, 24);
            this.btnDownward.TabIndex = 1;
            this.btnDownward.UseVisualStyleBackColor = true;
            // 
            // lblAdd
            // 
            this.lblAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(8, 87);
            this.lblAdd.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(13, 13);
            this.lblAdd.TabIndex = 2;
            this.lblAdd.Text = "0";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdd.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.btnAdd.Location = new System.Drawing.Point(3, 102);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(24, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRemove.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.btnRemove.Location = new System.Drawing.Point(3, 132);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 24);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // lblRemove
            // 
            this.lblRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRemove.AutoSize = true;
            this.lblRemove.Location = new System.Drawing.Point(8, 158);
            this.lblRemove.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.lblRemove.Name = "lblRemove";
            this.lblRemove.Size = new System.Drawing.Size(13, 13);
            this.lblRemove.TabIndex = 5;
            this.lblRemove.Text = "0";
            this.lblRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ulxgSelectedObjects
            // 
            this.ulxgSelectedObjects.AllowCellNavigation = false;
            this.ulxgSelectedObjects.AllowDrop = true;
            this.ulxgSelectedObjects.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgSelectedObjects.AllowedDropTypes")));
            this.ulxgSelectedObjects.DataRowTemplate = this.dataRowTemplate3;
            this.ulxgSelectedObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgSelectedObjects.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ulxgSelectedObjects.FixedColumnSplitter.Visible = false;
            this.ulxgSelectedObjects.FixedHeaderRows.Add(this.groupByRow3);
            this.ulxgSelectedObjects.FixedHeaderRows.Add(this.columnManagerRow3);
            this.ulxgSelectedObjects.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgSelectedObjects.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgSelectedObjects.Location = new System.Drawing.Point(0, 30);
            this.ulxgSelectedObjects.Margin = new System.Windows.Forms.Padding(0);
            this.ulxgSelectedObjects.Name = "ulxgSelectedObjects";
            this.ulxgSelectedObjects.ReadOnly = true;
            this.ulxgSelectedObjects.RowSearchColumn = 0;
            this.ulxgSelectedObjects.RowSearchColumnName = "";
            this.ulxgSelectedObjects.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.RowSearchOff;
            this.ulxgSelectedObjects.RowSelectorPane.AllowRowResize = false;
            this.ulxgSelectedObjects.RowSelectorPane.Visible = false;
            this.ulxgSelectedObjects.Size = new System.Drawing.Size(195, 180);
            this.ulxgSelectedObjects.TabIndex = 2;
            // 
            // ulxgAvailableObjects
            // 
            this.ulxgAvailableObjects.AllowCellNavigation = false;
            this.ulxgAvailableObjects.AllowDrop = true;
            this.ulxgAvailableObjects.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgAvailableObjects.AllowedDropTypes")));
            this.ulxgAvailableObjects.DataRowTemplate = this.dataRowTemplate4;
            this.ulxgAvailableObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgAvailableObjects.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ulxgAvailableObjects.FixedColumnSplitter.Visible = false;
            this.ulxgAvailableObjects.FixedHeaderRows.Add(this.groupByRow4);
            this.ulxgAvailableObjects.FixedHeaderRows.Add(this.columnManagerRow4);
            this.ulxgAvailableObjects.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableObjects.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableObjects.Location = new System.Drawing.Point(225, 30);
            this.ulxgAvailableObjects.Margin = new System.Windows.Forms.Padding(0);
            this.ulxgAvailableObjects.Name = "ulxgAvailableObjects";
            this.ulxgAvailableObjects.ReadOnly = true;
            this.ulxgAvailableObjects.RowSearchColumn = 0;
            this.ulxgAvailableObjects.RowSearchColumnName = "";
            this.ulxgAvailableObjects.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.RowSearchOff;
            this.ulxgAvailableObjects.RowSelectorPane.AllowRowResize = false;
            this.ulxgAvailableObjects.RowSelectorPane.Visible = false;
            this.ulxgAvailableObjects.Size = new System.Drawing.Size(195, 180);
            this.ulxgAvailableObjects.TabIndex = 4;
            // 
            // tlpSelected
            // 
            this.tlpSelected.AutoSize = true;
            this.tlpSelected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSelected.ColumnCount = 2;
            this.tlpSelected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSelected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSelected.Controls.Add(this.btnJumpToSelected, 1, 0);
            this.tlpSelected.Controls.Add(this.lblSelectedObjects, 0, 0);
            this.tlpSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelected.Location = new System.Drawing.Point(0, 0);
            this.tlpSelected.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSelected.Name = "tlpSelected";
            this.tlpSelected.RowCount = 1;
            this.tlpSelected.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelected.Size = new System.Drawing.Size(195, 30);
            this.tlpSelected.TabIndex = 0;
            // 
            // btnJumpToSelected
            // 
            this.btnJumpToSelected.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnJumpToSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnJumpToSelected.Location = new System.Drawing.Point(168, 3);
            this.btnJumpToSelected.Name = "btnJumpToSelected";
            this.btnJumpToSelected.Size = new System.Drawing.Size(24, 24);
            this.btnJumpToSelected.TabIndex = 1;
            this.btnJumpToSelected.UseVisualStyleBackColor = true;
            // 
            // lblSelectedObjects
            // 
            this.lblSelectedObjects.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectedObjects.AutoSize = true;
            this.lblSelectedObjects.Location = new System.Drawing.Point(0, 8);
            this.lblSelectedObjects.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectedObjects.Name = "lblSelectedObjects";
            this.lblSelectedObjects.Size = new System.Drawing.Size(81, 13);
            this.lblSelectedObjects.TabIndex = 0;
            this.lblSelectedObjects.Text = "Valgte objekter:";
            // 
            // tlpAvailable
            // 
            this.tlpAvailable.AutoSize = true;
            this.tlpAvailable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpAvailable.ColumnCount = 2;
            this.tlpAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAvailable.Controls.Add(this.btnJumpToAvailable, 1, 0);
            this.tlpAvailable.Controls.Add(this.lblAvailableObjects, 0, 0);
            this.tlpAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAvailable.Location = new System.Drawing.Point(225, 0);
            this.tlpAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAvailable.Name = "tlpAvailable";
            this.tlpAvailable.RowCount = 1;
            this.tlpAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAvailable.Size = new System.Drawing.Size(195, 30);
            this.tlpAvailable.TabIndex = 1;
            // 
            // btnJumpToAvailable
            // 
            this.btnJumpToAvailable.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnJumpToAvailable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnJumpToAvailable.Location = new System.Drawing.Point(168, 3);
            this.btnJumpToAvailable.Name = "btnJumpToAvailable";
            this.btnJumpToAvailable.Size = new System.Drawing.Size(24, 24);
            this.btnJumpToAvailable.TabIndex = 1;
            this.btnJumpToAvailable.UseVisualStyleBackColor = true;
            // 
            // lblAvailableObjects
            // 
            this.lblAvailableObjects.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAvailableObjects.AutoSize = true;
            this.lblAvailableObjects.Location = new System.Drawing.Point(0, 8);
            this.lblAvailableObjects.Margin = new System.Windows.Forms.Padding(0);
            this.lblAvailableObjects.Name = "lblAvailableObjects";
            this.lblAvailableObjects.Size = new System.Drawing.Size(93, 13);
            this.lblAvailableObjects.TabIndex = 0;
            this.lblAvailableObjects.Text = "Valgbare objekter:";
            // 
            // UObjectSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UObjectSelector";
            this.Size = new System.Drawing.Size(420, 210);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlpTransfer.ResumeLayout(false);
            this.tlpTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgSelectedObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.tlpSelected.ResumeLayout(false);
            this.tlpSelected.PerformLayout();
            this.tlpAvailable.ResumeLayout(false);
            this.tlpAvailable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
