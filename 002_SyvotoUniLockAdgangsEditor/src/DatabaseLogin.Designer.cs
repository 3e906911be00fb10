namespace Syvoto.UniLock.AdgangsEditor
{
    partial class DatabaseLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseLogin));
            this.panelAuthentication = new System.Windows.Forms.Panel();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.imgKey = new System.Windows.Forms.PictureBox();
            this.tbDbSetupPassword = new System.Windows.Forms.TextBox();
            this.tbDbSetupUsername = new System.Windows.Forms.TextBox();
            this.lbDbSetupPassword = new System.Windows.Forms.Label();
            this.lbDbSetupUsername = new System.Windows.Forms.Label();
            this.lbSQLLoginInfo = new System.Windows.Forms.Label();
            this.lbDbSetupAuthInfo = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelAuthentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgKey)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAuthentication
            // 
            this.panelAuthentication.Controls.Add(this.tbDomain);
            this.panelAuthentication.Controls.Add(this.label2);
            this.panelAuthentication.Controls.Add(this.imgKey);
            this.panelAuthentication.Controls.Add(this.tbDbSetupPassword);
            this.panelAuthentication.Controls.Add(this.tbDbSetupUsername);
            this.panelAuthentication.Controls.Add(this.lbDbSetupPassword);
            this.panelAuthentication.Controls.Add(this.lbDbSetupUsername);
            this.panelAuthentication.Controls.Add(this.lbSQLLoginInfo);
            this.panelAuthentication.Controls.Add(this.lbDbSetupAuthInfo);
            this.panelAuthentication.Location = new System.Drawing.Point(10, 10);
            this.panelAuthentication.Name = "panelAuthentication";
            this.panelAuthentication.Size = new System.Drawing.Size(412, 158);
            this.panelAuthentication.TabIndex = 30;
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new System.Drawing.Point(90, 121);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new System.Drawing.Size(120, 20);
            this.tbDomain.TabIndex = 39;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Domæne :";
            // 
            // imgKey
            // 
            this.imgKey.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Key_32_n_p_32x32;
            this.imgKey.Location = new System.Drawing.Point(0, 0);
            this.imgKey.Name = "imgKey";
            this.imgKey.Size = new System.Drawing.Size(32, 32);
            this.imgKey.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgKey.TabIndex = 33;
            this.imgKey.TabStop = false;
            // 
            // tbDbSetupPassword
            // 
            this.tbDbSetupPassword.Location = new System.Drawing.Point(90, 78);
            this.tbDbSetupPassword.Name = "tbDbSetupPassword";
            this.tbDbSetupPassword.Size = new System.Drawing.Size(232, 20);
            this.tbDbSetupPassword.TabIndex = 32;
            this.tbDbSetupPassword.UseSystemPasswordChar = true;
            // 
            // tbDbSetupUsername
            // 
            this.tbDbSetupUsername.Location = new System.Drawing.Point(90, 52);
            this.tbDbSetupUsername.Name = "tbDbSetupUsername";
            this.tbDbSetupUsername.Size = new System.Drawing.Size(232, 20);
            this.tbDbSetupUsername.TabIndex = 31;
            // 
            // lbDbSetupPassword
            // 
            this.lbDbSetupPassword.AutoSize = true;
            this.lbDbSetupPassword.Location = new System.Drawing.Point(3, 81);
            this.lbDbSetupPassword.Name = "lbDbSetupPassword";
            this.lbDbSetupPassword.Size = new System.Drawing.Size(76, 13);
            this.lbDbSetupPassword.TabIndex = 30;
            this.lbDbSetupPassword.Text = "Adgangskode:";
            // 
            // lbDbSetupUsername
            // 
            this.lbDbSetupUsername.AutoSize = true;
            this.lbDbSetupUsername.Location = new System.Drawing.Point(3, 55);
            this.lbDbSetupUsername.Name = "lbDbSetupUsername";
            this.lbDbSetupUsername.Size = new System.Drawing.Size(68, 13);
            this.lbDbSetupUsername.TabIndex = 29;
            this.lbDbSetupUsername.Text = "Brugernavn :";
            // 
            // lbSQLLoginInfo
            // 
            this.lbSQLLoginInfo.Location = new System.Drawing.Point(71, 0);
            this.lbSQLLoginInfo.Name = "lbSQLLoginInfo";
            this.lbSQLLoginInfo.Size = new System.Drawing.Size(324, 55);
            this.lbSQLLoginInfo.TabIndex = 35;
            this.lbSQLLoginInfo.Text = "I denne tekst skal der stå at den pågældende SQL Server kræver et \"SQL LOGIN\".";
            // 
            // lbDbSetupAuthInfo
            // 
            this.lbDbSetupAuthInfo.Location = new System.Drawing.Point(68, 0);
            this.lbDbSetupAuthInfo.Name = "lbDbSetupAuthInfo";
            this.lbDbSetupAuthInfo.Size = new System.Drawing.Size(327, 55);
            this.lbDbSetupAuthInfo.TabIndex = 34;
            this.lbDbSetupAuthInfo.Text = "Ved netværksinstallation skal brugernavn / adgangskode angives. Hvis den nuværende" +
    " bruger ikke har administrative privilegier skal der angives et gyldigt administ" +
    "rator login";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(100, 174);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 31;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOk);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(181, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Annuller";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // DatabaseLogin
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(435, 209);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panelAuthentication);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseLogin";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL Server godkendelse";
            this.TopMost = true;
            this.panelAuthentication.ResumeLayout(false);
            this.panelAuthentication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgKey)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
		private System.Windows.Forms.Panel panelAuthentication;
		private System.Windows.Forms.Label lbDbSetupAuthInfo;
		private System.Windows.Forms.PictureBox imgKey;
		private System.Windows.Forms.TextBox tbDbSetupPassword;
		private System.Windows.Forms.TextBox tbDbSetupUsername;
		private System.Windows.Forms.Label lbDbSetupPassword;
		private System.Windows.Forms.Label lbDbSetupUsername;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lbSQLLoginInfo;
		private System.Windows.Forms.TextBox tbDomain;
		private System.Windows.Forms.Label label2;
	}
}
