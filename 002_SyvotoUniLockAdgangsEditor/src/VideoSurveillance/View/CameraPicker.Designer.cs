namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    partial class CameraPicker
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraPicker));
            this.gbVideoServerCameras = new System.Windows.Forms.GroupBox();
            this.ulxgCamerasInUse = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.ulxgAvailableCamera = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.groupByRow5 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btDeleteCamera = new System.Windows.Forms.Button();
            this.btAddCameraToList = new System.Windows.Forms.Button();
            this.lbAvailableCameras = new System.Windows.Forms.Label();
            this.btUpdateCameraList = new System.Windows.Forms.Button();
            this.lbChoosenCameras = new System.Windows.Forms.Label();
            this.gbVideoServerCameras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgCamerasInUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.SuspendLayout();
            // 
            // gbVideoServerCameras
            // 
            this.gbVideoServerCameras.Controls.Add(this.ulxgCamerasInUse);
            this.gbVideoServerCameras.Controls.Add(this.ulxgAvailableCamera);
            this.gbVideoServerCameras.Controls.Add(this.label10);
            this.gbVideoServerCameras.Controls.Add(this.label6);
            this.gbVideoServerCameras.Controls.Add(this.label3);
            this.gbVideoServerCameras.Controls.Add(this.btDeleteCamera);
            this.gbVideoServerCameras.Controls.Add(this.btAddCameraToList);
            this.gbVideoServerCameras.Controls.Add(this.lbAvailableCameras);
            this.gbVideoServerCameras.Controls.Add(this.btUpdateCameraList);
            this.gbVideoServerCameras.Controls.Add(this.lbChoosenCameras);
            this.gbVideoServerCameras.Location = new System.Drawing.Point(0, 0);
            this.gbVideoServerCameras.Name = "gbVideoServerCameras";
            this.gbVideoServerCameras.Size = new System.Drawing.Size(698, 228);
            this.gbVideoServerCameras.TabIndex = 3;
            this.gbVideoServerCameras.TabStop = false;
            this.gbVideoServerCameras.Text = "Videoserver kameraer";
            // 
            // ulxgCamerasInUse
            // 
            this.ulxgCamerasInUse.AllowCellNavigation = false;
            this.ulxgCamerasInUse.AllowDrop = true;
            this.ulxgCamerasInUse.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgCamerasInUse.AllowedDropTypes")));
            this.ulxgCamerasInUse.DataRowTemplate = this.dataRow1;
            this.ulxgCamerasInUse.DragType = 0;
            this.ulxgCamerasInUse.FixedColumnSplitter.Visible = false;
            this.ulxgCamerasInUse.FixedHeaderRows.Add(this.groupByRow1);
            this.ulxgCamerasInUse.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ulxgCamerasInUse.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgCamerasInUse.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgCamerasInUse.Location = new System.Drawing.Point(21, 72);
            this.ulxgCamerasInUse.Name = "ulxgCamerasInUse";
            this.ulxgCamerasInUse.ReadOnly = true;
            this.ulxgCamerasInUse.RowSearchColumn = 0;
            this.ulxgCamerasInUse.RowSelectorPane.AllowRowResize = false;
            this.ulxgCamerasInUse.RowSelectorPane.Visible = false;
            this.ulxgCamerasInUse.Size = new System.Drawing.Size(375, 143);
            this.ulxgCamerasInUse.TabIndex = 64;
            this.ulxgCamerasInUse.SelectedRowsChanged += new System.EventHandler(this.CameraListSelectionChanged);
            this.ulxgCamerasInUse.DragDrop += new System.Windows.Forms.DragEventHandler(this.ulxgCamerasInUse_DragDrop);
            this.ulxgCamerasInUse.Enter += new System.EventHandler(this.CamerasInUseEnter);
            // 
            // ulxgAvailableCamera
            // 
            this.ulxgAvailableCamera.AllowCellNavigation = false;
            this.ulxgAvailableCamera.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgAvailableCamera.AllowedDropTypes")));
            this.ulxgAvailableCamera.DataRowTemplate = this.dataRowTemplate5;
            this.ulxgAvailableCamera.DragType = 0;
            this.ulxgAvailableCamera.FixedColumnSplitter.Visible = false;
            this.ulxgAvailableCamera.FixedHeaderRows.Add(this.groupByRow5);
            this.ulxgAvailableCamera.FixedHeaderRows.Add(this.columnManagerRow5);
            this.ulxgAvailableCamera.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableCamera.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableCamera.Location = new System.Drawing.Point(432, 72);
            this.ulxgAvailableCamera.Name = "ulxgAvailableCamera";
            this.ulxgAvailableCamera.ReadOnly = true;
            this.ulxgAvailableCamera.RowSearchColumn = 0;
            this.ulxgAvailableCamera.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ulxgAvailableCamera.RowSelectorPane.AllowRowResize = false;
            this.ulxgAvailableCamera.RowSelectorPane.Visible = false;
            this.ulxgAvailableCamera.Size = new System.Drawing.Size(250, 143);
            this.ulxgAvailableCamera.TabIndex = 63;
            this.ulxgAvailableCamera.SelectedRowsChanged += new System.EventHandler(this.CameraListSelectionChanged);
            this.ulxgAvailableCamera.Enter += new System.EventHandler(this.AvailableCameraEnter);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(286, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "Fjern kamera fra listen";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(288, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "Valgte kameraer, er de kameraer, som overvåger k-punkter.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(577, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Opdater kamera liste";
            // 
            // btDeleteCamera
            // 
            this.btDeleteCamera.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btDeleteCamera.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Eraser_16_n_p_16x16;
            this.btDeleteCamera.Location = new System.Drawing.Point(260, 46);
            this.btDeleteCamera.Name = "btDeleteCamera";
            this.btDeleteCamera.Size = new System.Drawing.Size(24, 24);
            this.btDeleteCamera.TabIndex = 0;
            this.btDeleteCamera.UseVisualStyleBackColor = true;
            this.btDeleteCamera.Click += new System.EventHandler(this.DeleteCameraFromList);
            // 
            // btAddCameraToList
            // 
            this.btAddCameraToList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btAddCameraToList.Enabled = false;
            this.btAddCameraToList.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.btAddCameraToList.Location = new System.Drawing.Point(402, 129);
            this.btAddCameraToList.Name = "btAddCameraToList";
            this.btAddCameraToList.Size = new System.Drawing.Size(24, 24);
            this.btAddCameraToList.TabIndex = 2;
            this.btAddCameraToList.UseVisualStyleBackColor = true;
            this.btAddCameraToList.Click += new System.EventHandler(this.AddCameraToListClick);
            // 
            // lbAvailableCameras
            // 
            this.lbAvailableCameras.AutoSize = true;
            this.lbAvailableCameras.Location = new System.Drawing.Point(429, 52);
            this.lbAvailableCameras.Name = "lbAvailableCameras";
            this.lbAvailableCameras.Size = new System.Drawing.Size(96, 13);
            this.lbAvailableCameras.TabIndex = 38;
            this.lbAvailableCameras.Text = "Valgbare kameraer";
            // 
            // btUpdateCameraList
            // 
            this.btUpdateCameraList.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.btUpdateCameraList.Location = new System.Drawing.Point(552, 47);
            this.btUpdateCameraList.Name = "btUpdateCameraList";
            this.btUpdateCameraList.Size = new System.Drawing.Size(24, 24);
            this.btUpdateCameraList.TabIndex = 1;
            this.btUpdateCameraList.UseVisualStyleBackColor = true;
            this.btUpdateCameraList.Click += new System.EventHandler(this.GetCameraList);
            // 
            // lbChoosenCameras
            // 
            this.lbChoosenCameras.AutoSize = true;
            this.lbChoosenCameras.Location = new System.Drawing.Point(18, 52);
            this.lbChoosenCameras.Name = "lbChoosenCameras";
            this.lbChoosenCameras.Size = new System.Drawing.Size(84, 13);
            this.lbChoosenCameras.TabIndex = 36;
            this.lbChoosenCameras.Text = "Valgte kameraer";
            // 
            // CameraPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbVideoServerCameras);
            this.Name = "CameraPicker";
            this.Size = new System.Drawing.Size(698, 232);
            this.gbVideoServerCameras.ResumeLayout(false);
            this.gbVideoServerCameras.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgCamerasInUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbVideoServerCameras;
        private System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Button btDeleteCamera;
        protected System.Windows.Forms.Button btAddCameraToList;
        protected System.Windows.Forms.Label lbAvailableCameras;
        private System.Windows.Forms.Button btUpdateCameraList;
        protected System.Windows.Forms.Label lbChoosenCameras;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgAvailableCamera;
        private Xceed.Grid.DataRow dataRowTemplate5;
        private Xceed.Grid.GroupByRow groupByRow5;
        private Xceed.Grid.ColumnManagerRow columnManagerRow5;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgCamerasInUse;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    }
}
