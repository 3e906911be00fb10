namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    partial class AlarmDAS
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

        private void InitializeComponent()
        {
            this.btUnArmDAS = new System.Windows.Forms.Button();
            this.btArmDAS = new System.Windows.Forms.Button();
            this.btArmDASTimeDependent = new System.Windows.Forms.Button();
            this.gbDAS = new System.Windows.Forms.GroupBox();
            this.lbPersons = new System.Windows.Forms.Label();
            this.lbDASStatus = new System.Windows.Forms.Label();
            this.lbShowControlPoints = new System.Windows.Forms.Label();
            this.btShowControlPoints = new System.Windows.Forms.Button();
            this.pbDASImage = new System.Windows.Forms.PictureBox();
            this.siAlarm = new StatusIndicator();
            this.siDAS = new StatusIndicator();
            this.lbAlarmManagement = new System.Windows.Forms.Label();
            this.lbDAS = new System.Windows.Forms.Label();
            this.gbDAS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDASImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btUnArmDAS
            // 
            this.btUnArmDAS.Location = new System.Drawing.Point(235, 32);
            this.btUnArmDAS.Name = "btUnArmDAS";
            this.btUnArmDAS.Size = new System.Drawing.Size(75, 23);
            this.btUnArmDAS.TabIndex = 0;
            this.btUnArmDAS.Text = "Frakobling";
            this.btUnArmDAS.UseVisualStyleBackColor = true;
            this.btUnArmDAS.Click += new System.EventHandler(this.BtUnArmDASClick);
            // 
            // btArmDAS
            // 
            this.btArmDAS.Location = new System.Drawing.Point(316, 32);
            this.btArmDAS.Name = "btArmDAS";
            this.btArmDAS.Size = new System.Drawing.Size(75, 23);
            this.btArmDAS.TabIndex = 1;
            this.btArmDAS.Text = "Tilkobling";
            this.btArmDAS.UseVisualStyleBackColor = true;
            this.btArmDAS.Click += new System.EventHandler(this.BtArmDASClick);
            // 
            // btArmDASTimeDependent
            // 
            this.btArmDASTimeDependent.Location = new System.Drawing.Point(397, 32);
            this.btArmDASTimeDependent.Name = "btArmDASTimeDependent";
            this.btArmDASTimeDependent.Size = new System.Drawing.Size(75, 23);
            this.btArmDASTimeDependent.TabIndex = 2;
            this.btArmDASTimeDependent.Text = "Tilkobling kl.";
            this.btArmDASTimeDependent.UseVisualStyleBackColor = true;
            this.btArmDASTimeDependent.Click += new System.EventHandler(this.BtArmDASTimeDependentClick);
            // 
            // gbDAS
            // 
            this.gbDAS.Controls.Add(this.lbPersons);
            this.gbDAS.Controls.Add(this.lbDASStatus);
            this.gbDAS.Controls.Add(this.lbShowControlPoints);
            this.gbDAS.Controls.Add(this.btShowControlPoints);
            this.gbDAS.Controls.Add(this.pbDASImage);
            this.gbDAS.Controls.Add(this.siAlarm);
            this.gbDAS.Controls.Add(this.siDAS);
            this.gbDAS.Controls.Add(this.lbAlarmManagement);
            this.gbDAS.Controls.Add(this.lbDAS);
            this.gbDAS.Controls.Add(this.btUnArmDAS);
            this.gbDAS.Controls.Add(this.btArmDASTimeDependent);
            this.gbDAS.Controls.Add(this.btArmDAS);
            this.gbDAS.Location = new System.Drawing.Point(0, 0);
            this.gbDAS.Name = "gbDAS";
            this.gbDAS.Size = new System.Drawing.Size(651, 108);
            this.gbDAS.TabIndex = 3;
            this.gbDAS.TabStop = false;
            this.gbDAS.Text = "groupBox1";
            // 
            // lbPersons
            // 
            this.lbPersons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbPersons.Location = new System.Drawing.Point(425, 60);
            this.lbPersons.Name = "lbPersons";
            this.lbPersons.Size = new System.Drawing.Size(97, 20);
            this.lbPersons.TabIndex = 14;
            this.lbPersons.Text = "-";
            this.lbPersons.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDASStatus
            // 
            this.lbDASStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDASStatus.Location = new System.Drawing.Point(235, 60);
            this.lbDASStatus.Name = "lbDASStatus";
            this.lbDASStatus.Size = new System.Drawing.Size(184, 20);
            this.lbDASStatus.TabIndex = 13;
            this.lbDASStatus.Text = "-";
            this.lbDASStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbShowControlPoints
            // 
            this.lbShowControlPoints.Location = new System.Drawing.Point(44, 82);
            this.lbShowControlPoints.Name = "lbShowControlPoints";
            this.lbShowControlPoints.Size = new System.Drawing.Size(69, 13);
            this.lbShowControlPoints.TabIndex = 12;
            this.lbShowControlPoints.Text = "Vis k-punkter";
            // 
            // btShowControlPoints
            // 
            this.btShowControlPoints.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.arrowDown5x5;
            this.btShowControlPoints.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btShowControlPoints.Location = new System.Drawing.Point(23, 80);
            this.btShowControlPoints.Name = "btShowControlPoints";
            this.btShowControlPoints.Size = new System.Drawing.Size(15, 15);
            this.btShowControlPoints.TabIndex = 11;
            this.btShowControlPoints.UseVisualStyleBackColor = true;
            this.btShowControlPoints.Click += new System.EventHandler(this.BtShowControlPointsClick);
            // 
            // pbDASImage
            // 
            this.pbDASImage.Location = new System.Drawing.Point(23, 33);
            this.pbDASImage.Name = "pbDASImage";
            this.pbDASImage.Size = new System.Drawing.Size(16, 16);
            this.pbDASImage.TabIndex = 10;
            this.pbDASImage.TabStop = false;
            // 
            // siAlarm
            // 
            this.siAlarm.ColorOffline = System.Drawing.Color.Red;
            this.siAlarm.ColorOfflineGradient = System.Drawing.Color.Red;
            this.siAlarm.ColorOnline = System.Drawing.Color.LimeGreen;
            this.siAlarm.ColorOnlineGradient = System.Drawing.Color.LimeGreen;
            this.siAlarm.ColorUnknown = System.Drawing.SystemColors.Control;
            this.siAlarm.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.siAlarm.ColorWaiting = System.Drawing.Color.Yellow;
            this.siAlarm.ColorWaitingGradient = System.Drawing.Color.White;
            this.siAlarm.Location = new System.Drawing.Point(604, 66);
            this.siAlarm.Name = "siAlarm";
            this.siAlarm.NodeStatus = default(Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus);
            this.siAlarm.Size = new System.Drawing.Size(9, 9);
            this.siAlarm.Status = default(Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus);
            this.siAlarm.TabIndex = 8;
            this.siAlarm.Text = "statusIndicator2";
            this.siAlarm.Type = IndicatorType.IOStatus;
            this.siAlarm.Waiting = false;
            // 
            // siDAS
            // 
            this.siDAS.ColorOffline = System.Drawing.Color.Red;
            this.siDAS.ColorOfflineGradient = System.Drawing.Color.Red;
            this.siDAS.ColorOnline = System.Drawing.Color.LimeGreen;
            this.siDAS.ColorOnlineGradient = System.Drawing.Color.LimeGreen;
            this.siDAS.ColorUnknown = System.Drawing.SystemColors.Control;
            this.siDAS.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.siDAS.ColorWaiting = System.Drawing.Color.Yellow;
            this.siDAS.ColorWaitingGradient = System.Drawing.Color.White;
            this.siDAS.Location = new System.Drawing.Point(555, 66);
            this.siDAS.Name = "siDAS";
            this.siDAS.NodeStatus = default(Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus);
            this.siDAS.Size = new System.Drawing.Size(9, 9);
            this.siDAS.Status = default(Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus);
            this.siDAS.TabIndex = 7;
            this.siDAS.Text = "statusIndicator1";
            this.siDAS.Type = IndicatorType.IOStatus;
            this.siDAS.Waiting = false;
            // 
            // lbAlarmManagement
            // 
            this.lbAlarmManagement.Location = new System.Drawing.Point(578, 37);
            this.lbAlarmManagement.Name = "lbAlarmManagement";
            this.lbAlarmManagement.Size = new System.Drawing.Size(61, 13);
            this.lbAlarmManagement.TabIndex = 6;
            this.lbAlarmManagement.Text = "Tyverialarm";
            // 
            // lbDAS
            // 
            this.lbDAS.Location = new System.Drawing.Point(545, 38);
            this.lbDAS.Name = "lbDAS";
            this.lbDAS.Size = new System.Drawing.Size(29, 13);
            this.lbDAS.TabIndex = 5;
            this.lbDAS.Text = "DAS";
            // 
            // AlarmDAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDAS);
            this.Name = "AlarmDAS";
            this.Size = new System.Drawing.Size(659, 108);
            this.gbDAS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDASImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btUnArmDAS;
        private System.Windows.Forms.Button btArmDAS;
        private System.Windows.Forms.Button btArmDASTimeDependent;
        private System.Windows.Forms.GroupBox gbDAS;
        private System.Windows.Forms.Label lbAlarmManagement;
        private System.Windows.Forms.Label lbDAS;
        private StatusIndicator siDAS;
        private System.Windows.Forms.PictureBox pbDASImage;
        private StatusIndicator siAlarm;
        private System.Windows.Forms.Button btShowControlPoints;
        private System.Windows.Forms.Label lbShowControlPoints;
        private System.Windows.Forms.Label lbDASStatus;
        private System.Windows.Forms.Label lbPersons;
    }
}
