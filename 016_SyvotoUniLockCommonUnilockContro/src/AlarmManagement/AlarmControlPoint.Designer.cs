namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    partial class AlarmControlPoint
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmControlPoint));
            this.lbControlPointName = new System.Windows.Forms.Label();
            this.btUnlockDoor = new System.Windows.Forms.Button();
            this.btControlPoint = new System.Windows.Forms.Button();
            this.pbControlPoint = new System.Windows.Forms.PictureBox();
            this.lbOnLineStatus = new System.Windows.Forms.Label();
            this.lbDoorLockedStatus = new System.Windows.Forms.Label();
            this.lbDoorStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbControlPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // lbControlPointName
            // 
            this.lbControlPointName.Location = new System.Drawing.Point(41, 5);
            this.lbControlPointName.Name = "lbControlPointName";
            this.lbControlPointName.Size = new System.Drawing.Size(188, 13);
            this.lbControlPointName.TabIndex = 1;
            // 
            // btUnlockDoor
            // 
            this.btUnlockDoor.Location = new System.Drawing.Point(559, 0);
            this.btUnlockDoor.Name = "btUnlockDoor";
            this.btUnlockDoor.Size = new System.Drawing.Size(75, 25);
            this.btUnlockDoor.TabIndex = 5;
            this.btUnlockDoor.Text = "Oplås dør";
            this.btUnlockDoor.UseVisualStyleBackColor = true;
            this.btUnlockDoor.Click += new System.EventHandler(this.BtUnlockDoorClick);
            // 
            // btControlPoint
            // 
            this.btControlPoint.Image = ((System.Drawing.Image)(resources.GetObject("btControlPoint.Image")));
            this.btControlPoint.Location = new System.Drawing.Point(531, 0);
            this.btControlPoint.Name = "btControlPoint";
            this.btControlPoint.Size = new System.Drawing.Size(25, 25);
            this.btControlPoint.TabIndex = 6;
            this.btControlPoint.UseVisualStyleBackColor = true;
            this.btControlPoint.Click += new System.EventHandler(this.BtControlPointClick);
            // 
            // pbControlPoint
            // 
            this.pbControlPoint.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.ControlPoint;
            this.pbControlPoint.Location = new System.Drawing.Point(22, 3);
            this.pbControlPoint.Name = "pbControlPoint";
            this.pbControlPoint.Size = new System.Drawing.Size(16, 16);
            this.pbControlPoint.TabIndex = 7;
            this.pbControlPoint.TabStop = false;
            // 
            // lbOnLineStatus
            // 
            this.lbOnLineStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbOnLineStatus.Location = new System.Drawing.Point(235, 2);
            this.lbOnLineStatus.Name = "lbOnLineStatus";
            this.lbOnLineStatus.Size = new System.Drawing.Size(54, 20);
            this.lbOnLineStatus.TabIndex = 11;
            this.lbOnLineStatus.Text = "-";
            this.lbOnLineStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDoorLockedStatus
            // 
            this.lbDoorLockedStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDoorLockedStatus.Location = new System.Drawing.Point(468, 2);
            this.lbDoorLockedStatus.Name = "lbDoorLockedStatus";
            this.lbDoorLockedStatus.Size = new System.Drawing.Size(54, 20);
            this.lbDoorLockedStatus.TabIndex = 12;
            this.lbDoorLockedStatus.Text = "-";
            this.lbDoorLockedStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDoorStatus
            // 
            this.lbDoorStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDoorStatus.Location = new System.Drawing.Point(295, 2);
            this.lbDoorStatus.Name = "lbDoorStatus";
            this.lbDoorStatus.Size = new System.Drawing.Size(167, 20);
            this.lbDoorStatus.TabIndex = 13;
            this.lbDoorStatus.Text = "-";
            this.lbDoorStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AlarmControlPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lbDoorStatus);
            this.Controls.Add(this.lbDoorLockedStatus);
            this.Controls.Add(this.lbOnLineStatus);
            this.Controls.Add(this.pbControlPoint);
            this.Controls.Add(this.btControlPoint);
            this.Controls.Add(this.btUnlockDoor);
            this.Controls.Add(this.lbControlPointName);
            this.Name = "AlarmControlPoint";
            this.Size = new System.Drawing.Size(639, 25);
            ((System.ComponentModel.ISupportInitialize)(this.pbControlPoint)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbControlPointName;
        private System.Windows.Forms.Button btUnlockDoor;
        public System.Windows.Forms.Button btControlPoint;
        private System.Windows.Forms.PictureBox pbControlPoint;
        private System.Windows.Forms.Label lbOnLineStatus;
        private System.Windows.Forms.Label lbDoorLockedStatus;
        private System.Windows.Forms.Label lbDoorStatus;
    }
}
