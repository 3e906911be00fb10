using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    partial class SearchOnvif
    {
        private System.ComponentModel.IContainer components = null;

        private ULXceedGrid OnvifDevices;
        private Xceed.Grid.DataRow dataRowTemplate1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOnvif));
            this.OnvifDevices = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.lbSearch = new System.Windows.Forms.Label();
            this.btSearch = new System.Windows.Forms.Button();
            this.pbSearchStatus = new System.Windows.Forms.ProgressBar();
            this.btCancel = new System.Windows.Forms.Button();
            this.btCreateChoosen = new System.Windows.Forms.Button();
            this.lbSearchDescription = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbValidateStatus = new System.Windows.Forms.ProgressBar();
            this.lbValidate = new System.Windows.Forms.Label();
            this.pbSearchDone = new System.Windows.Forms.PictureBox();
            this.pbValidateDone = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.OnvifDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearchDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbValidateDone)).BeginInit();
            this.SuspendLayout();
            // 
            // OnvifDevices
            // 
            this.OnvifDevices.AllowCellNavigation = true;
            this.OnvifDevices.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("OnvifDevices.AllowedDropTypes")));
            this.OnvifDevices.CellEditorDisplayConditions = Xceed.Grid.CellEditorDisplayConditions.FocusedCell;
            this.OnvifDevices.ClipCurrentCellSelection = true;
            this.OnvifDevices.DataRowTemplate = this.dataRowTemplate1;
            this.OnvifDevices.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.None;
            this.OnvifDevices.FixedColumnSplitter.Visible = false;
            this.OnvifDevices.FixedHeaderRows.Add(this.groupByRow1);
            this.OnvifDevices.FixedHeaderRows.Add(this.columnManagerRow1);
            this.OnvifDevices.GridLineBackColor = System.Drawing.Color.Transparent;
            this.OnvifDevices.GridLineColor = System.Drawing.Color.Transparent;
            this.OnvifDevices.Location = new System.Drawing.Point(15, 140);
            this.OnvifDevices.Name = "OnvifDevices";
            this.OnvifDevices.ReadOnly = false;
            this.OnvifDevices.RowSearchColumn = 0;
            this.OnvifDevices.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.OnvifDevices.RowSelectorPane.AllowRowResize = false;
            this.OnvifDevices.RowSelectorPane.Visible = false;
            this.OnvifDevices.SingleClickEdit = true;
            this.OnvifDevices.Size = new System.Drawing.Size(491, 194);
            this.OnvifDevices.TabIndex = 0;
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(12, 61);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(0, 13);
            this.lbSearch.TabIndex = 1;
            // 
            // btSearch
            // 
            this.btSearch.Enabled = false;
            this.btSearch.Location = new System.Drawing.Point(512, 140);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 2;
            this.btSearch.Text = "Søg";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.SearchClick);
            // 
            // pbSearchStatus
            // 
            this.pbSearchStatus.Location = new System.Drawing.Point(15, 77);
            this.pbSearchStatus.MarqueeAnimationSpeed = 5;
            this.pbSearchStatus.Name = "pbSearchStatus";
            this.pbSearchStatus.Size = new System.Drawing.Size(491, 9);
            this.pbSearchStatus.Step = 1;
            this.pbSearchStatus.TabIndex = 3;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(512, 311);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Annuller";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // btCreateChoosen
            // 
            this.btCreateChoosen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btCreateChoosen.Location = new System.Drawing.Point(512, 282);
            this.btCreateChoosen.Name = "btCreateChoosen";
            this.btCreateChoosen.Size = new System.Drawing.Size(75, 23);
            this.btCreateChoosen.TabIndex = 7;
            this.btCreateChoosen.Text = "Opret valgte";
            this.btCreateChoosen.UseVisualStyleBackColor = true;
            this.btCreateChoosen.Click += new System.EventHandler(this.CreateChoosenVideoServers);
            // 
            // lbSearchDescription
            // 
            this.lbSearchDescription.AutoSize = true;
            this.lbSearchDescription.Location = new System.Drawing.Point(53, 12);
            this.lbSearchDescription.Name = "lbSearchDescription";
            this.lbSearchDescription.Size = new System.Drawing.Size(437, 39);
            this.lbSearchDescription.TabIndex = 8;
            this.lbSearchDescription.Text = resources.GetString("lbSearchDescription.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Ping_32_h_p;
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // pbValidateStatus
            // 
            this.pbValidateStatus.Location = new System.Drawing.Point(15, 113);
            this.pbValidateStatus.MarqueeAnimationSpeed = 5;
            this.pbValidateStatus.Name = "pbValidateStatus";
            this.pbValidateStatus.Size = new System.Drawing.Size(491, 9);
            this.pbValidateStatus.Step = 1;
            this.pbValidateStatus.TabIndex = 10;
            // 
            // lbValidate
            // 
            this.lbValidate.AutoSize = true;
            this.lbValidate.Location = new System.Drawing.Point(12, 97);
            this.lbValidate.Name = "lbValidate";
            this.lbValidate.Size = new System.Drawing.Size(0, 13);
            this.lbValidate.TabIndex = 11;
            // 
            // pbSearchDone
            // 
            this.pbSearchDone.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Green_Checkmark_16x16_n_p;
            this.pbSearchDone.Location = new System.Drawing.Point(512, 70);
            this.pbSearchDone.Name = "pbSearchDone";
            this.pbSearchDone.Size = new System.Drawing.Size(16, 16);
            this.pbSearchDone.TabIndex = 12;
            this.pbSearchDone.TabStop = false;
            this.pbSearchDone.Visible = false;
            // 
            // pbValidateDone
            // 
            this.pbValidateDone.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Green_Checkmark_16x16_n_p;
            this.pbValidateDone.Location = new System.Drawing.Point(512, 106);
            this.pbValidateDone.Name = "pbValidateDone";
            this.pbValidateDone.Size = new System.Drawing.Size(16, 16);
            this.pbValidateDone.TabIndex = 13;
            this.pbValidateDone.TabStop = false;
            this.pbValidateDone.Visible = false;
            // 
            // SearchOnvif
            // 
            this.AcceptButton = this.btCreateChoosen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(603, 349);
            this.Controls.Add(this.pbValidateDone);
            this.Controls.Add(this.pbSearchDone);
            this.Controls.Add(this.lbValidate);
            this.Controls.Add(this.pbValidateStatus);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbSearchDescription);
            this.Controls.Add(this.btCreateChoosen);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.pbSearchStatus);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.lbSearch);
            this.Controls.Add(this.OnvifDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchOnvif";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Søg efter Onvif videoservere";
            this.Shown += new System.EventHandler(this.SearchOnvifShown);
            ((System.ComponentModel.ISupportInitialize)(this.OnvifDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearchDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbValidateDone)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.ProgressBar pbSearchStatus;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btCreateChoosen;
        private System.Windows.Forms.Label lbSearchDescription;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar pbValidateStatus;
        private System.Windows.Forms.Label lbValidate;
        private System.Windows.Forms.PictureBox pbSearchDone;
        private System.Windows.Forms.PictureBox pbValidateDone;
    }
}
