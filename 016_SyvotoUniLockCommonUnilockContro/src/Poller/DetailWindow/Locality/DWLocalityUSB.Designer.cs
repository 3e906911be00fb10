namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
    partial class DWLocalityUSB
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
            this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
            this.uc_CV12DeviceInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcCV12DeviceInfo();
            this.tlp_DetailsLeft = new System.Windows.Forms.TableLayoutPanel();
            this.p_OnlineStatus = new System.Windows.Forms.Panel();
            this.uc_OnlineStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcOnlineStatus();
            this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.uc_LocalityInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcUSBLocalityInfo();
            this.tlp_Locality.SuspendLayout();
            this.tlp_DetailsLeft.SuspendLayout();
            this.p_OnlineStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_Locality
            // 
            this.tlp_Locality.AutoSize = true;
            this.tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.ColumnCount = 2;
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.Controls.Add(this.uc_PollingStatus, 0, 0);
            this.tlp_Locality.Controls.Add(this.uc_CV12DeviceInfo, 1, 1);
            this.tlp_Locality.Controls.Add(this.tlp_DetailsLeft, 0, 1);
            this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
            this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Locality.Name = "tlp_Locality";
            this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11);
            this.tlp_Locality.RowCount = 2;
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Locality.Size = new System.Drawing.Size(755, 554);
            this.tlp_Locality.TabIndex = 0;
            // 
            // uc_PollingStatus
            // 
            this.uc_PollingStatus.AutoSize = true;
            this.uc_PollingStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.SetColumnSpan(this.uc_PollingStatus, 2);
            this.uc_PollingStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_PollingStatus.Location = new System.Drawing.Point(11, 11);
            this.uc_PollingStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_PollingStatus.Name = "uc_PollingStatus";
            this.uc_PollingStatus.Size = new System.Drawing.Size(733, 115);
            this.uc_PollingStatus.TabIndex = 2;
            // 
            // uc_CV12DeviceInfo
            // 
            this.uc_CV12DeviceInfo.AutoSize = true;
            this.uc_CV12DeviceInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_CV12DeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_CV12DeviceInfo.Location = new System.Drawing.Point(338, 137);
            this.uc_CV12DeviceInfo.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.uc_CV12DeviceInfo.Name = "uc_CV12DeviceInfo";
            this.uc_CV12DeviceInfo.Size = new System.Drawing.Size(406, 406);
            this.uc_CV12DeviceInfo.TabIndex = 6;
            // 
            // tlp_DetailsLeft
            // 
            this.tlp_DetailsLeft.AutoSize = true;
            this.tlp_DetailsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DetailsLeft.ColumnCount = 1;
            this.tlp_DetailsLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DetailsLeft.Controls.Add(this.p_OnlineStatus, 0, 0);
            this.tlp_DetailsLeft.Controls.Add(this.uc_LocalityInfo, 0, 1);
            this.tlp_DetailsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DetailsLeft.Location = new System.Drawing.Point(11, 137);
            this.tlp_DetailsLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_DetailsLeft.Name = "tlp_DetailsLeft";
            this.tlp_DetailsLeft.RowCount = 3;
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_DetailsLeft.Size = new System.Drawing.Size(314, 406);
            this.tlp_DetailsLeft.TabIndex = 3;
            // 
            // p_OnlineStatus
            // 
            this.p_OnlineStatus.AutoSize = true;
            this.p_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_OnlineStatus.Controls.Add(this.uc_OnlineStatus);
            this.p_OnlineStatus.Controls.Add(this.uc_ControlPointStatistics);
            this.p_OnlineStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_OnlineStatus.Location = new System.Drawing.Point(0, 0);
            this.p_OnlineStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.p_OnlineStatus.Name = "p_OnlineStatus";
            this.p_OnlineStatus.Size = new System.Drawing.Size(314, 194);
            this.p_OnlineStatus.TabIndex = 4;
            // 
            // uc_OnlineStatus
            // 
            this.uc_OnlineStatus.AutoSize = true;
            this.uc_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_OnlineStatus.IsPolled = false;
            this.uc_OnlineStatus.Location = new System.Drawing.Point(0, 0);
            this.uc_OnlineStatus.Margin = new System.Windows.Forms.Padding(0);
            this.uc_OnlineStatus.Name = "uc_OnlineStatus";
            this.uc_OnlineStatus.Size = new System.Drawing.Size(314, 87);
            this.uc_OnlineStatus.TabIndex = 0;
            this.uc_OnlineStatus.ChangePollingState += new System.Action<bool>(this.UIOnChangePollingState);
            // 
            // uc_ControlPointStatistics
            // 
            this.uc_ControlPointStatistics.AutoSize = true;
            this.uc_ControlPointStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_ControlPointStatistics.HeaderVisible = false;
            this.uc_ControlPointStatistics.Location = new System.Drawing.Point(0, 79);
            this.uc_ControlPointStatistics.Margin = new System.Windows.Forms.Padding(0);
            this.uc_ControlPointStatistics.Name = "uc_ControlPointStatistics";
            this.uc_ControlPointStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.ControlPoint;
            this.uc_ControlPointStatistics.Size = new System.Drawing.Size(314, 115);
            this.uc_ControlPointStatistics.TabIndex = 1;
            // 
            // uc_LocalityInfo
            // 
            this.uc_LocalityInfo.AutoSize = true;
            this.uc_LocalityInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_LocalityInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_LocalityInfo.Location = new System.Drawing.Point(0, 205);
            this.uc_LocalityInfo.Margin = new System.Windows.Forms.Padding(0);
            this.uc_LocalityInfo.Name = "uc_LocalityInfo";
            this.uc_LocalityInfo.Size = new System.Drawing.Size(314, 87);
            this.uc_LocalityInfo.TabIndex = 5;
            // 
            // DWLocalityUSB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlp_Locality);
            this.Name = "DWLocalityUSB";
            this.Size = new System.Drawing.Size(755, 554);
            this.tlp_Locality.ResumeLayout(false);
            this.tlp_Locality.PerformLayout();
            this.tlp_DetailsLeft.ResumeLayout(false);
            this.tlp_DetailsLeft.PerformLayout();
            this.p_OnlineStatus.ResumeLayout(false);
            this.p_OnlineStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_Locality;
        private DetailControl.dcPollingStatus uc_PollingStatus;
        private System.Windows.Forms.Panel p_OnlineStatus;
        private DetailControl.dcOnlineStatus uc_OnlineStatus;
        private DetailControl.dcPollingStatistics uc_ControlPointStatistics;
        private DetailControl.dcUSBLocalityInfo uc_LocalityInfo;
        private DetailControl.dcCV12DeviceInfo uc_CV12DeviceInfo;
        private System.Windows.Forms.TableLayoutPanel tlp_DetailsLeft;
    }
}
