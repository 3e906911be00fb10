using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection
{
    partial class DWLocalityConnectionModem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public enum TimedModemLocalityConnectionType
        {
            HayesModem,
            CV17,
            // The editor's designer names the Hayes modem connection so.
            Hayes = HayesModem
        }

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
            this.gb_Network = new System.Windows.Forms.GroupBox();
            this.tlp_Network = new System.Windows.Forms.TableLayoutPanel();
            this.l_NetworkType = new System.Windows.Forms.Label();
            this.tb_NetworkType = new System.Windows.Forms.TextBox();
            this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
            this.gb_CallUpdate = new System.Windows.Forms.GroupBox();
            this.tlp_CallUpdate = new System.Windows.Forms.TableLayoutPanel();
            this.l_CallUpdate = new System.Windows.Forms.Label();
            this.b_CallAndUpdate = new System.Windows.Forms.Button();
            this.uc_OnlineStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcOnlineStatus();
            this.uc_LocalityStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.tlp_DetailsCV17 = new System.Windows.Forms.TableLayoutPanel();
            this.uc_GSMModuleInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcGSMModuleInfo();
            this.uc_IPDeviceInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcIPDeviceInfo();
            this.dwDialupModemInfo1 = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcDialupModemInfo();
            this.tlp_Locality.SuspendLayout();
            this.gb_Network.SuspendLayout();
            this.tlp_Network.SuspendLayout();
            this.gb_CallUpdate.SuspendLayout();
            this.tlp_CallUpdate.SuspendLayout();
            this.tlp_DetailsCV17.SuspendLayout();
            this.SuspendLayout();
            this.tlp_Locality.AutoSize = true;
            this.tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.ColumnCount = 2;
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.Controls.Add(this.gb_Network, 0, 4);
            this.tlp_Locality.Controls.Add(this.uc_PollingStatus, 0, 0);
            this.tlp_Locality.Controls.Add(this.gb_CallUpdate, 1, 1);
            this.tlp_Locality.Controls.Add(this.uc_OnlineStatus, 0, 1);
            this.tlp_Locality.Controls.Add(this.uc_LocalityStatistics, 0, 2);
            this.tlp_Locality.Controls.Add(this.uc_ControlPointStatistics, 0, 3);
            this.tlp_Locality.Controls.Add(this.tlp_DetailsCV17, 1, 2);
            this.tlp_Locality.Controls.Add(this.dwDialupModemInfo1, 0, 5);
            this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
            this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Locality.Name = "tlp_Locality";
            this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11, 11, 11, 11);
            this.tlp_Locality.RowCount = 7;
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Locality.Size = new System.Drawing.Size(755, 1077);
            this.tlp_Locality.TabIndex = 0;
            this.gb_Network.AutoSize = true;
            this.gb_Network.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_Network.Controls.Add(this.tlp_Network);
            this.gb_Network.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Network.Location = new System.Drawing.Point(11, 487);
            this.gb_Network.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.gb_Network.Name = "gb_Network";
            this.gb_Network.Padding = new System.Windows.Forms.Padding(6, 12, 6, 9);
            this.gb_Network.Size = new System.Drawing.Size(314, 62);
            this.gb_Network.TabIndex = 11;
            this.gb_Network.TabStop = false;
            this.gb_Network.Text = "Netværks info";
            this.tlp_Network.AutoSize = true;
            this.tlp_Network.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Network.ColumnCount = 2;
            this.tlp_Network.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Network.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Network.Controls.Add(this.l_NetworkType, 0, 0);
            this.tlp_Network.Controls.Add(this.tb_NetworkType, 1, 0);
            this.tlp_Network.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Network.Location = new System.Drawing.Point(6, 25);
            this.tlp_Network.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tlp_Network.Name = "tlp_Network";
            this.tlp_Network.RowCount = 1;
            this.tlp_Network.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_Network.Size = new System.Drawing.Size(302, 28);
            this.tlp_Network.TabIndex = 0;
            this.l_NetworkType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_NetworkType.AutoSize = true;
            this.l_NetworkType.Location = new System.Drawing.Point(0, 7);
            this.l_NetworkType.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_NetworkType.Name = "l_NetworkType";
            this.l_NetworkType.Size = new System.Drawing.Size(77, 13);
            this.l_NetworkType.TabIndex = 7;
            this.l_NetworkType.Text = "Netværkstype:";
            this.tb_NetworkType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tb_NetworkType.Location = new System.Drawing.Point(87, 4);
            this.tb_NetworkType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tb_NetworkType.Name = "tb_NetworkType";
            this.tb_NetworkType.ReadOnly = true;
            this.tb_NetworkType.Size = new System.Drawing.Size(215, 20);
            this.tb_NetworkType.TabIndex = 6;
            this.tb_NetworkType.Text = "Modem";
            this.uc_PollingStatus.AutoSize = true;
            this.uc_PollingStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.SetColumnSpan(this.uc_PollingStatus, 2);
            this.uc_PollingStatus.Location = new System.Drawing.Point(11, 11);
            this.uc_PollingStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_PollingStatus.Name = "uc_PollingStatus";
            this.uc_PollingStatus.Size = new System.Drawing.Size(733, 115);
            this.uc_PollingStatus.TabIndex = 2;
            this.gb_CallUpdate.AutoSize = true;
            this.gb_CallUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_CallUpdate.Controls.Add(this.tlp_CallUpdate);
            this.gb_CallUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_CallUpdate.Location = new System.Drawing.Point(338, 137);
            this.gb_CallUpdate.Margin = new System.Windows.Forms.Padding(13, 0, 0, 11);
            this.gb_CallUpdate.Name = "gb_CallUpdate";
            this.gb_CallUpdate.Padding = new System.Windows.Forms.Padding(6, 12, 6, 9);
            this.gb_CallUpdate.Size = new System.Drawing.Size(406, 87);
            this.gb_CallUpdate.TabIndex = 6;
            this.gb_CallUpdate.TabStop = false;
            this.tlp_CallUpdate.AutoSize = true;
            this.tlp_CallUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_CallUpdate.ColumnCount = 2;
            this.tlp_CallUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CallUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CallUpdate.Controls.Add(this.l_CallUpdate, 1, 0);
            this.tlp_CallUpdate.Controls.Add(this.b_CallAndUpdate, 0, 0);
            this.tlp_CallUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_CallUpdate.Location = new System.Drawing.Point(6, 25);
            this.tlp_CallUpdate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tlp_CallUpdate.Name = "tlp_CallUpdate";
            this.tlp_CallUpdate.RowCount = 1;
            this.tlp_CallUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_CallUpdate.Size = new System.Drawing.Size(394, 53);
            this.tlp_CallUpdate.TabIndex = 0;
            this.l_CallUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.l_CallUpdate.AutoSize = true;
            this.l_CallUpdate.Location = new System.Drawing.Point(105, 13);
            this.l_CallUpdate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.l_CallUpdate.Name = "l_CallUpdate";
            this.l_CallUpdate.Size = new System.Drawing.Size(289, 26);
            this.l_CallUpdate.TabIndex = 1;
            this.l_CallUpdate.Text = "Kalder op til alle pollede lokaliteter i denne gruppe,\nog opdaterer alle k-punkt" +
    "er";
            this.b_CallAndUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.b_CallAndUpdate.Location = new System.Drawing.Point(15, 15);
            this.b_CallAndUpdate.Margin = new System.Windows.Forms.Padding(15, 15, 15, 15);
            this.b_CallAndUpdate.Name = "b_CallAndUpdate";
            this.b_CallAndUpdate.Size = new System.Drawing.Size(75, 23);
            this.b_CallAndUpdate.TabIndex = 0;
            this.b_CallAndUpdate.Text = "Opdater alle";
            this.b_CallAndUpdate.UseVisualStyleBackColor = true;
            this.b_CallAndUpdate.Click += new System.EventHandler(this.UIOnUpdateAll);
            this.uc_OnlineStatus.AutoSize = true;
            this.uc_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_OnlineStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_OnlineStatus.IsPolled = false;
            this.uc_OnlineStatus.Location = new System.Drawing.Point(11, 137);
            this.uc_OnlineStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_OnlineStatus.Name = "uc_OnlineStatus";
            this.uc_OnlineStatus.Size = new System.Drawing.Size(314, 87);
            this.uc_OnlineStatus.TabIndex = 3;
            this.uc_OnlineStatus.ChangePollingState += new System.Action<bool>(this.UIOnChangePollingState);
            this.uc_LocalityStatistics.AutoSize = true;
            this.uc_LocalityStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_LocalityStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_LocalityStatistics.HeaderVisible = true;
            this.uc_LocalityStatistics.Location = new System.Drawing.Point(11, 235);
            this.uc_LocalityStatistics.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_LocalityStatistics.Name = "uc_LocalityStatistics";
            this.uc_LocalityStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.Locality;
            this.uc_LocalityStatistics.Size = new System.Drawing.Size(314, 115);
            this.uc_LocalityStatistics.TabIndex = 4;
            this.uc_ControlPointStatistics.AutoSize = true;
            this.uc_ControlPointStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_ControlPointStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_ControlPointStatistics.HeaderVisible = true;
            this.uc_ControlPointStatistics.Location = new System.Drawing.Point(11, 361);
            this.uc_ControlPointStatistics.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_ControlPointStatistics.Name = "uc_ControlPointStatistics";
            this.uc_ControlPointStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.ControlPoint;
            this.uc_ControlPointStatistics.Size = new System.Drawing.Size(314, 115);
            this.uc_ControlPointStatistics.TabIndex = 5;
            this.tlp_DetailsCV17.AutoSize = true;
            this.tlp_DetailsCV17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DetailsCV17.ColumnCount = 1;
            this.tlp_DetailsCV17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DetailsCV17.Controls.Add(this.uc_GSMModuleInfo, 0, 1);
            this.tlp_DetailsCV17.Controls.Add(this.uc_IPDeviceInfo, 0, 0);
            this.tlp_DetailsCV17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DetailsCV17.Location = new System.Drawing.Point(338, 235);
            this.tlp_DetailsCV17.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.tlp_DetailsCV17.Name = "tlp_DetailsCV17";
            this.tlp_DetailsCV17.RowCount = 2;
            this.tlp_Locality.SetRowSpan(this.tlp_DetailsCV17, 5);
            this.tlp_DetailsCV17.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsCV17.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsCV17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_DetailsCV17.Size = new System.Drawing.Size(406, 831);
            this.tlp_DetailsCV17.TabIndex = 9;
            this.uc_GSMModuleInfo.Location = new System.Drawing.Point(0, 641);
            this.uc_GSMModuleInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.uc_GSMModuleInfo.Name = "uc_GSMModuleInfo";
            this.uc_GSMModuleInfo.Size = new System.Drawing.Size(406, 190);
            this.uc_GSMModuleInfo.TabIndex = 8;
            this.uc_IPDeviceInfo.DeviceType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.IPDeviceType.CV17;
            this.uc_IPDeviceInfo.Location = new System.Drawing.Point(0, 0);
            this.uc_IPDeviceInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_IPDeviceInfo.Name = "uc_IPDeviceInfo";
            this.uc_IPDeviceInfo.Size = new System.Drawing.Size(406, 630);
            this.uc_IPDeviceInfo.TabIndex = 7;
            this.dwDialupModemInfo1.AutoSize = true;
            this.dwDialupModemInfo1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dwDialupModemInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwDialupModemInfo1.Location = new System.Drawing.Point(11, 560);
            this.dwDialupModemInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.dwDialupModemInfo1.Name = "dwDialupModemInfo1";
            this.dwDialupModemInfo1.Size = new System.Drawing.Size(314, 199);
            this.dwDialupModemInfo1.TabIndex = 10;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlp_Locality);
            this.Name = "DWLocalityConnectionModem";
            this.Size = new System.Drawing.Size(755, 1077);
            this.tlp_Locality.ResumeLayout(false);
            this.tlp_Locality.PerformLayout();
            this.gb_Network.ResumeLayout(false);
            this.gb_Network.PerformLayout();
            this.tlp_Network.ResumeLayout(false);
            this.tlp_Network.PerformLayout();
            this.gb_CallUpdate.ResumeLayout(false);
            this.gb_CallUpdate.PerformLayout();
            this.tlp_CallUpdate.ResumeLayout(false);
            this.tlp_CallUpdate.PerformLayout();
            this.tlp_DetailsCV17.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlp_Locality;
        private dcPollingStatistics uc_ControlPointStatistics;
        private dcPollingStatus uc_PollingStatus;
        private System.Windows.Forms.GroupBox gb_CallUpdate;
        private System.Windows.Forms.TableLayoutPanel tlp_CallUpdate;
        private System.Windows.Forms.Label l_CallUpdate;
        private System.Windows.Forms.Button b_CallAndUpdate;
        private dcPollingStatistics uc_LocalityStatistics;
        private System.Windows.Forms.TableLayoutPanel tlp_DetailsCV17;
        private dcOnlineStatus uc_OnlineStatus;
        private dcIPDeviceInfo uc_IPDeviceInfo;
        private dcGSMModuleInfo uc_GSMModuleInfo;
        private System.Windows.Forms.GroupBox gb_Network;
        private System.Windows.Forms.TableLayoutPanel tlp_Network;
        private dcDialupModemInfo dwDialupModemInfo1;
        private System.Windows.Forms.TextBox tb_NetworkType;
        private System.Windows.Forms.Label l_NetworkType;

    }

    #endregion
}
