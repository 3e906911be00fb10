namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    partial class ObjectTimeDelayedArming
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectTimeDelayedArming));
            this.lbTimeDelayedArmingText = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.dtpArmingTime = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // lbTimeDelayedArmingText
            // 
            this.lbTimeDelayedArmingText.AutoSize = true;
            this.lbTimeDelayedArmingText.Location = new System.Drawing.Point(11, 9);
            this.lbTimeDelayedArmingText.Name = "lbTimeDelayedArmingText";
            this.lbTimeDelayedArmingText.Size = new System.Drawing.Size(355, 52);
            this.lbTimeDelayedArmingText.TabIndex = 0;
            this.lbTimeDelayedArmingText.Text = resources.GetString("lbTimeDelayedArmingText.Text");
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(111, 122);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(192, 122);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Annuller";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // dtpArmingTime
            // 
            this.dtpArmingTime.CustomFormat = "HH:mm";
            this.dtpArmingTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpArmingTime.Location = new System.Drawing.Point(156, 82);
            this.dtpArmingTime.Name = "dtpArmingTime";
            this.dtpArmingTime.ShowUpDown = true;
            this.dtpArmingTime.Size = new System.Drawing.Size(67, 20);
            this.dtpArmingTime.TabIndex = 4;
            this.dtpArmingTime.Value = new System.DateTime(2012, 8, 23, 9, 4, 0, 0);
            // 
            // ObjectTimeDelayedArming
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(378, 163);
            this.Controls.Add(this.dtpArmingTime);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lbTimeDelayedArmingText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectTimeDelayedArming";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tidsforskudt tilkobling";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTimeDelayedArmingText;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.DateTimePicker dtpArmingTime;
    }
}
