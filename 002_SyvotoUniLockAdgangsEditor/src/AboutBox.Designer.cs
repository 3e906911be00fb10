namespace Syvoto.UniLock.AdgangsEditor
{
    partial class AboutBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOkUnilockAboutBox
            // 
            this.buttonOkUnilockAboutBox.Location = new System.Drawing.Point(376, 43);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_AccessEditor_48_n_p;
            this.pictureBoxLogo.Location = new System.Drawing.Point(22, 14);
            // 
            // lblAppNameVersion
            // 
            this.lblAppNameVersion.Location = new System.Drawing.Point(103, 14);
            // 
            // lblRevision
            // 
            this.lblRevision.Location = new System.Drawing.Point(282, 14);
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.Location = new System.Drawing.Point(258, 14);
            // 
            // lblRevisionNumber
            // 
            this.lblRevisionNumber.Location = new System.Drawing.Point(329, 14);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(376, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 23);
            this.button1.TabIndex = 34;
            this.button1.Text = "&Vis systemoversigt";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnShowSystemOverview);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(504, 392);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutBox";
            this.Text = "Om UniLock AdgangsEditor";
            this.Load += new System.EventHandler(this.AboutBoxLoad);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.buttonOkUnilockAboutBox, 0);
            this.Controls.SetChildIndex(this.pictureBoxLogo, 0);
            this.Controls.SetChildIndex(this.lblAppNameVersion, 0);
            this.Controls.SetChildIndex(this.lblLicensNumber, 0);
            this.Controls.SetChildIndex(this.lblCopyright, 0);
            this.Controls.SetChildIndex(this.lblExpireDate, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.lblRevision, 0);
            this.Controls.SetChildIndex(this.lblVersionNumber, 0);
            this.Controls.SetChildIndex(this.lblRevisionNumber, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
    }
}
