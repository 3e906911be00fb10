namespace Syvoto.UniLock.AdgangsEditor
{
    partial class SystemOverview
    {
        private System.ComponentModel.IContainer components;
        private Syvoto.UniLock.Common.UnilockControls.UniLockSystemStatus unilockSystemInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAEPCName;
        private System.Windows.Forms.TextBox tbAELocation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPollerPCName;
        private System.Windows.Forms.TextBox tbPollerLocation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbDataDBFileName;
        private System.Windows.Forms.TextBox tbLogDBFileName;
        private System.Windows.Forms.TextBox tbDBServerInstanceName;
        private System.Windows.Forms.StatusStrip watchStrip;
        private System.Windows.Forms.ToolStripStatusLabel tbCurrentCheck;
        private Syvoto.UniLock.Common.UnilockControls.AppBlocks.ApplicationSetupConnectionControlItem pollerToLS10Connection;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnControlPointOverview;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbPictureFolder;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbSharedProgramFolder;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbProgramDataFolder;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbClientIp;
        private System.Windows.Forms.TextBox tbServiceIp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblRevision;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbPing;
        private System.Windows.Forms.TextBox tbPingMax;
        private System.Windows.Forms.TextBox tbPingMin;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnResetPing;
        protected System.Windows.Forms.Label lblBuildNumber;
        protected System.Windows.Forms.Label label23;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemOverview));
            this.unilockSystemInfo = new Syvoto.UniLock.Common.UnilockControls.UniLockSystemStatus();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAEPCName = new System.Windows.Forms.TextBox();
            this.tbAELocation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPollerPCName = new System.Windows.Forms.TextBox();
            this.tbPollerLocation = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbDataDBFileName = new System.Windows.Forms.TextBox();
            this.tbLogDBFileName = new System.Windows.Forms.TextBox();
            this.tbDBServerInstanceName = new System.Windows.Forms.TextBox();
            this.watchStrip = new System.Windows.Forms.StatusStrip();
            this.tbCurrentCheck = new System.Windows.Forms.ToolStripStatusLabel();
            this.pollerToLS10Connection = new Syvoto.UniLock.Common.UnilockControls.AppBlocks.ApplicationSetupConnectionControlItem();
            this.label10 = new System.Windows.Forms.Label();
            this.btnControlPointOverview = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbPictureFolder = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbSharedProgramFolder = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbProgramDataFolder = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbClientIp = new System.Windows.Forms.TextBox();
            this.tbServiceIp = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lblRevision = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbPing = new System.Windows.Forms.TextBox();
            this.tbPingMax = new System.Windows.Forms.TextBox();
            this.tbPingMin = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnResetPing = new System.Windows.Forms.Button();
            this.lblBuildNumber = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.unilockSystemInfo)).BeginInit();
            this.watchStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // unilockSystemInfo
            // 
            this.unilockSystemInfo.AccessEditorStatus = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.ControlDirection = Syvoto.UniLock.Common.UnilockControls.AppBlocks.ControlItemDirection.Vertical;
            this.unilockSystemInfo.DataDBAttachment = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.DataDBFileExisting = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.DBServerStatus = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.EditorToPollerConnection = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Ok;
            this.unilockSystemInfo.HWPollingStatus = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.Location = new System.Drawing.Point(12, 43);
            this.unilockSystemInfo.LogDBAttachment = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.LogDBFileExisting = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.Name = "unilockSystemInfo";
            this.unilockSystemInfo.PollerServiceStatus = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.PollerToDBServerConnection = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus.Unknown;
            this.unilockSystemInfo.Size = new System.Drawing.Size(224, 467);
            this.unilockSystemInfo.TabIndex = 0;
            this.unilockSystemInfo.Text = "uniLockSystemStatus1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(277, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pc navn:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(247, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Programmappe:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbAEPCName
            // 
            this.tbAEPCName.Location = new System.Drawing.Point(329, 70);
            this.tbAEPCName.Name = "tbAEPCName";
            this.tbAEPCName.ReadOnly = true;
            this.tbAEPCName.Size = new System.Drawing.Size(320, 20);
            this.tbAEPCName.TabIndex = 3;
            // 
            // tbAELocation
            // 
            this.tbAELocation.Location = new System.Drawing.Point(329, 97);
            this.tbAELocation.Name = "tbAELocation";
            this.tbAELocation.ReadOnly = true;
            this.tbAELocation.Size = new System.Drawing.Size(440, 20);
            this.tbAELocation.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(278, 183);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Pc navn:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(231, 284);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Installationsmappe:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPollerPCName
            // 
            this.tbPollerPCName.Location = new System.Drawing.Point(329, 180);
            this.tbPollerPCName.Name = "tbPollerPCName";
            this.tbPollerPCName.ReadOnly = true;
            this.tbPollerPCName.Size = new System.Drawing.Size(320, 20);
            this.tbPollerPCName.TabIndex = 7;
            // 
            // tbPollerLocation
            // 
            this.tbPollerLocation.Location = new System.Drawing.Point(329, 281);
            this.tbPollerLocation.Name = "tbPollerLocation";
            this.tbPollerLocation.ReadOnly = true;
            this.tbPollerLocation.Size = new System.Drawing.Size(440, 20);
            this.tbPollerLocation.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(291, 447);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Log fil:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(263, 421);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Database fil:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(265, 395);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Sti (instans):";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDataDBFileName
            // 
            this.tbDataDBFileName.Location = new System.Drawing.Point(330, 418);
            this.tbDataDBFileName.Name = "tbDataDBFileName";
            this.tbDataDBFileName.ReadOnly = true;
            this.tbDataDBFileName.Size = new System.Drawing.Size(440, 20);
            this.tbDataDBFileName.TabIndex = 15;
            // 
            // tbLogDBFileName
            // 
            this.tbLogDBFileName.Location = new System.Drawing.Point(330, 444);
            this.tbLogDBFileName.Name = "tbLogDBFileName";
            this.tbLogDBFileName.ReadOnly = true;
            this.tbLogDBFileName.Size = new System.Drawing.Size(440, 20);
            this.tbLogDBFileName.TabIndex = 16;
            // 
            // tbDBServerInstanceName
            // 
            this.tbDBServerInstanceName.Location = new System.Drawing.Point(329, 392);
            this.tbDBServerInstanceName.Name = "tbDBServerInstanceName";
            this.tbDBServerInstanceName.ReadOnly = true;
            this.tbDBServerInstanceName.Size = new System.Drawing.Size(440, 20);
            this.tbDBServerInstanceName.TabIndex = 17;
            // 
            // watchStrip
            // 
            this.watchStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.watchStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbCurrentCheck});
            this.watchStrip.Location = new System.Drawing.Point(0, 513);
            this.watchStrip.Name = "watchStrip";
            this.watchStrip.ShowItemToolTips = true;
            this.watchStrip.Size = new System.Drawing.Size(781, 22);
            this.watchStrip.SizingGrip = false;
            this.watchStrip.TabIndex = 19;
            this.watchStrip.Text = "statusStrip1";
            // 
            // tbCurrentCheck
            // 
            this.tbCurrentCheck.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tbCurrentCheck.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.Light_Grey_Round_16_n_p;
            this.tbCurrentCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbCurrentCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbCurrentCheck.Name = "tbCurrentCheck";
            this.tbCurrentCheck.Size = new System.Drawing.Size(766, 17);
            this.tbCurrentCheck.Spring = true;
            this.tbCurrentCheck.Text = "Venter på næste opdatering fra PollerService";
            this.tbCurrentCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pollerToLS10Connection
            // 
            this.pollerToLS10Connection.IndicatorEnabled = false;
            this.pollerToLS10Connection.Location = new System.Drawing.Point(224, 244);
            this.pollerToLS10Connection.Name = "pollerToLS10Connection";
            this.pollerToLS10Connection.Padding = 2;
            this.pollerToLS10Connection.Size = new System.Drawing.Size(40, 20);
            this.pollerToLS10Connection.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
            this.pollerToLS10Connection.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(272, 247);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "K-punkter:";
            // 
            // btnControlPointOverview
            // 
            this.btnControlPointOverview.Image = ((System.Drawing.Image)(resources.GetObject("btnControlPointOverview.Image")));
            this.btnControlPointOverview.Location = new System.Drawing.Point(70, 10);
            this.btnControlPointOverview.Name = "btnControlPointOverview";
            this.btnControlPointOverview.Size = new System.Drawing.Size(24, 24);
            this.btnControlPointOverview.TabIndex = 22;
            this.btnControlPointOverview.UseVisualStyleBackColor = true;
            this.btnControlPointOverview.Click += new System.EventHandler(this.OnShowHardwareOverview);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 13);
            this.label11.TabIndex = 23;
            this.label11.Text = "Vis oversigt";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.btnControlPointOverview);
            this.groupBox1.Location = new System.Drawing.Point(329, 232);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(100, 39);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(327, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Klient pc";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(327, 161);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(147, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Installations og Poller pc";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(327, 373);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Database";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(262, 473);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Billedmappe:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPictureFolder
            // 
            this.tbPictureFolder.Location = new System.Drawing.Point(330, 470);
            this.tbPictureFolder.Name = "tbPictureFolder";
            this.tbPictureFolder.ReadOnly = true;
            this.tbPictureFolder.Size = new System.Drawing.Size(439, 20);
            this.tbPictureFolder.TabIndex = 29;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(264, 210);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "Delt mappe:";
            // 
            // tbSharedProgramFolder
            // 
            this.tbSharedProgramFolder.Location = new System.Drawing.Point(329, 206);
            this.tbSharedProgramFolder.Name = "tbSharedProgramFolder";
            this.tbSharedProgramFolder.ReadOnly = true;
            this.tbSharedProgramFolder.Size = new System.Drawing.Size(440, 20);
            this.tbSharedProgramFolder.TabIndex = 31;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(262, 310);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "Datamappe:";
            // 
            // tbProgramDataFolder
            // 
            this.tbProgramDataFolder.Location = new System.Drawing.Point(329, 307);
            this.tbProgramDataFolder.Name = "tbProgramDataFolder";
            this.tbProgramDataFolder.ReadOnly = true;
            this.tbProgramDataFolder.Size = new System.Drawing.Size(440, 20);
            this.tbProgramDataFolder.TabIndex = 33;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(655, 73);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(20, 13);
            this.label16.TabIndex = 34;
            this.label16.Text = "IP:";
            // 
            // tbClientIp
            // 
            this.tbClientIp.Location = new System.Drawing.Point(680, 70);
            this.tbClientIp.Name = "tbClientIp";
            this.tbClientIp.ReadOnly = true;
            this.tbClientIp.Size = new System.Drawing.Size(89, 20);
            this.tbClientIp.TabIndex = 35;
            // 
            // tbServiceIp
            // 
            this.tbServiceIp.Location = new System.Drawing.Point(680, 180);
            this.tbServiceIp.Name = "tbServiceIp";
            this.tbServiceIp.ReadOnly = true;
            this.tbServiceIp.Size = new System.Drawing.Size(89, 20);
            this.tbServiceIp.TabIndex = 36;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(655, 183);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 13);
            this.label17.TabIndex = 37;
            this.label17.Text = "IP:";
            // 
            // lblRevision
            // 
            this.lblRevision.AutoSize = true;
            this.lblRevision.ForeColor = System.Drawing.Color.Blue;
            this.lblRevision.Location = new System.Drawing.Point(708, 19);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Size = new System.Drawing.Size(61, 13);
            this.lblRevision.TabIndex = 3;
            this.lblRevision.Text = "2010-01-01";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(660, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(51, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Revision:";
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.ForeColor = System.Drawing.Color.Blue;
            this.lbVersion.Location = new System.Drawing.Point(589, 19);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(22, 13);
            this.lbVersion.TabIndex = 1;
            this.lbVersion.Text = "2.0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(504, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "UniLock Version:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(461, 126);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(64, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "Pingtid [ms]:";
            // 
            // tbPing
            // 
            this.tbPing.Location = new System.Drawing.Point(526, 123);
            this.tbPing.Name = "tbPing";
            this.tbPing.ReadOnly = true;
            this.tbPing.Size = new System.Drawing.Size(39, 20);
            this.tbPing.TabIndex = 39;
            // 
            // tbPingMax
            // 
            this.tbPingMax.Location = new System.Drawing.Point(685, 123);
            this.tbPingMax.Name = "tbPingMax";
            this.tbPingMax.ReadOnly = true;
            this.tbPingMax.Size = new System.Drawing.Size(39, 20);
            this.tbPingMax.TabIndex = 40;
            // 
            // tbPingMin
            // 
            this.tbPingMin.Location = new System.Drawing.Point(604, 123);
            this.tbPingMin.Name = "tbPingMin";
            this.tbPingMin.ReadOnly = true;
            this.tbPingMin.Size = new System.Drawing.Size(39, 20);
            this.tbPingMin.TabIndex = 41;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(653, 126);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(30, 13);
            this.label21.TabIndex = 42;
            this.label21.Text = "Max:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(574, 126);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(27, 13);
            this.label22.TabIndex = 43;
            this.label22.Text = "Min:";
            // 
            // btnResetPing
            // 
            this.btnResetPing.Location = new System.Drawing.Point(730, 121);
            this.btnResetPing.Name = "btnResetPing";
            this.btnResetPing.Size = new System.Drawing.Size(41, 23);
            this.btnResetPing.TabIndex = 44;
            this.btnResetPing.Text = "&Nustil";
            this.btnResetPing.UseVisualStyleBackColor = true;
            this.btnResetPing.Click += new System.EventHandler(this.OnResetPing);
            // 
            // lblBuildNumber
            // 
            this.lblBuildNumber.AutoSize = true;
            this.lblBuildNumber.ForeColor = System.Drawing.Color.Blue;
            this.lblBuildNumber.Location = new System.Drawing.Point(637, 19);
            this.lblBuildNumber.Name = "lblBuildNumber";
            this.lblBuildNumber.Size = new System.Drawing.Size(25, 13);
            this.lblBuildNumber.TabIndex = 46;
            this.lblBuildNumber.Text = "101";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(608, 19);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(33, 13);
            this.label23.TabIndex = 45;
            this.label23.Text = "Build:";
            // 
            // SystemOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 535);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.lblBuildNumber);
            this.Controls.Add(this.btnResetPing);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tbPingMin);
            this.Controls.Add(this.tbPingMax);
            this.Controls.Add(this.tbPing);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lblRevision);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.tbServiceIp);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.tbClientIp);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tbProgramDataFolder);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tbSharedProgramFolder);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbPictureFolder);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pollerToLS10Connection);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.watchStrip);
            this.Controls.Add(this.tbDBServerInstanceName);
            this.Controls.Add(this.tbLogDBFileName);
            this.Controls.Add(this.tbDataDBFileName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbPollerLocation);
            this.Controls.Add(this.tbPollerPCName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbAELocation);
            this.Controls.Add(this.tbAEPCName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.unilockSystemInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemOverview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Systemoversigt";
            ((System.ComponentModel.ISupportInitialize)(this.unilockSystemInfo)).EndInit();
            this.watchStrip.ResumeLayout(false);
            this.watchStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
