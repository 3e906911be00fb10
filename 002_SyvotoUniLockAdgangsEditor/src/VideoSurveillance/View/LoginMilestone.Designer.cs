namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    partial class LoginMilestone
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
            this.components = new System.ComponentModel.Container();
            this.gbLogin = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btVideoServerWeb = new System.Windows.Forms.Button();
            this.tbServerPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btLogout = new System.Windows.Forms.Button();
            this.siUserAndCode = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.siServer = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btLogin = new System.Windows.Forms.Button();
            this.tbServerHost = new System.Windows.Forms.TextBox();
            this.ptbPassword = new Syvoto.UniLock.Common.UnilockControls.UlPasswordTextBox();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.cbAuthenticate = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.lbAccesscode = new System.Windows.Forms.Label();
            this.lbUser = new System.Windows.Forms.Label();
            this.lbAuthenticate = new System.Windows.Forms.Label();
            this.lbServerAddress = new System.Windows.Forms.Label();
            this.gbLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLogin
            // 
            this.gbLogin.Controls.Add(this.label8);
            this.gbLogin.Controls.Add(this.btVideoServerWeb);
            this.gbLogin.Controls.Add(this.tbServerPort);
            this.gbLogin.Controls.Add(this.label9);
            this.gbLogin.Controls.Add(this.btLogout);
            this.gbLogin.Controls.Add(this.siUserAndCode);
            this.gbLogin.Controls.Add(this.siServer);
            this.gbLogin.Controls.Add(this.label2);
            this.gbLogin.Controls.Add(this.label1);
            this.gbLogin.Controls.Add(this.btLogin);
            this.gbLogin.Controls.Add(this.tbServerHost);
            this.gbLogin.Controls.Add(this.ptbPassword);
            this.gbLogin.Controls.Add(this.tbUsername);
            this.gbLogin.Controls.Add(this.cbAuthenticate);
            this.gbLogin.Controls.Add(this.lbAccesscode);
            this.gbLogin.Controls.Add(this.lbUser);
            this.gbLogin.Controls.Add(this.lbAuthenticate);
            this.gbLogin.Controls.Add(this.lbServerAddress);
            this.gbLogin.Location = new System.Drawing.Point(0, 0);
            this.gbLogin.Name = "gbLogin";
            this.gbLogin.Size = new System.Drawing.Size(316, 228);
            this.gbLogin.TabIndex = 1;
            this.gbLogin.TabStop = false;
            this.gbLogin.Text = "Netværkforbindelse";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 201);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Åben videoserverens hjemmeside:";
            // 
            // btVideoServerWeb
            // 
            this.btVideoServerWeb.Location = new System.Drawing.Point(181, 196);
            this.btVideoServerWeb.Name = "btVideoServerWeb";
            this.btVideoServerWeb.Size = new System.Drawing.Size(75, 23);
            this.btVideoServerWeb.TabIndex = 7;
            this.btVideoServerWeb.Text = "Webside";
            this.btVideoServerWeb.UseVisualStyleBackColor = true;
            this.btVideoServerWeb.Click += new System.EventHandler(this.VideoServerWebClick);
            // 
            // tbServerPort
            // 
            this.tbServerPort.Location = new System.Drawing.Point(259, 22);
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Size = new System.Drawing.Size(51, 20);
            this.tbServerPort.TabIndex = 1;
            this.tbServerPort.TextChanged += new System.EventHandler(this.OnChangedObject);
            this.tbServerPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ServerPortKeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(230, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Port:";
            // 
            // btLogout
            // 
            this.btLogout.Enabled = false;
            this.btLogout.Location = new System.Drawing.Point(10, 162);
            this.btLogout.Name = "btLogout";
            this.btLogout.Size = new System.Drawing.Size(75, 23);
            this.btLogout.TabIndex = 6;
            this.btLogout.Text = "Log ud";
            this.btLogout.UseVisualStyleBackColor = true;
            this.btLogout.Click += new System.EventHandler(this.Logout);
            // 
            // siUserAndCode
            // 
            this.siUserAndCode.ColorOffline = System.Drawing.Color.Red;
            this.siUserAndCode.ColorOfflineGradient = System.Drawing.Color.White;
            this.siUserAndCode.ColorOnline = System.Drawing.Color.Lime;
            this.siUserAndCode.ColorOnlineGradient = System.Drawing.Color.White;
            this.siUserAndCode.ColorUnknown = System.Drawing.SystemColors.Control;
            this.siUserAndCode.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.siUserAndCode.ColorWaiting = System.Drawing.Color.Yellow;
            this.siUserAndCode.ColorWaitingGradient = System.Drawing.Color.White;
            this.siUserAndCode.Location = new System.Drawing.Point(104, 166);
            this.siUserAndCode.Name = "siUserAndCode";
            this.siUserAndCode.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Online;
            this.siUserAndCode.Size = new System.Drawing.Size(9, 9);
            this.siUserAndCode.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Offline;
            this.siUserAndCode.TabIndex = 14;
            this.siUserAndCode.Text = "statusIndicator1";
            this.siUserAndCode.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Circle;
            this.siUserAndCode.Waiting = false;
            // 
            // siServer
            // 
            this.siServer.ColorOffline = System.Drawing.Color.Red;
            this.siServer.ColorOfflineGradient = System.Drawing.Color.White;
            this.siServer.ColorOnline = System.Drawing.Color.Lime;
            this.siServer.ColorOnlineGradient = System.Drawing.SystemColors.Window;
            this.siServer.ColorUnknown = System.Drawing.SystemColors.Control;
            this.siServer.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.siServer.ColorWaiting = System.Drawing.Color.Yellow;
            this.siServer.ColorWaitingGradient = System.Drawing.Color.White;
            this.siServer.Location = new System.Drawing.Point(104, 145);
            this.siServer.Name = "siServer";
            this.siServer.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Online;
            this.siServer.Size = new System.Drawing.Size(9, 9);
            this.siServer.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Offline;
            this.siServer.TabIndex = 13;
            this.siServer.Text = "statusIndicator1";
            this.siServer.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Circle;
            this.siServer.Waiting = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Brugernavn og Adgangskode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Hostnavn";
            // 
            // btLogin
            // 
            this.btLogin.Location = new System.Drawing.Point(10, 133);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(75, 23);
            this.btLogin.TabIndex = 5;
            this.btLogin.Text = "Log ind";
            this.btLogin.UseVisualStyleBackColor = true;
            this.btLogin.Click += new System.EventHandler(this.Login);
            // 
            // tbServerHost
            // 
            this.tbServerHost.Location = new System.Drawing.Point(69, 22);
            this.tbServerHost.Name = "tbServerHost";
            this.tbServerHost.Size = new System.Drawing.Size(155, 20);
            this.tbServerHost.TabIndex = 0;
            this.tbServerHost.TextChanged += new System.EventHandler(this.OnChangedObject);
            // 
            // ptbPassword
            // 
            this.ptbPassword.Encrypt = false;
            this.ptbPassword.EncryptEmpty = false;
            this.ptbPassword.Location = new System.Drawing.Point(88, 103);
            this.ptbPassword.Name = "ptbPassword";
            this.ptbPassword.ObfuscateLength = 12U;
            this.ptbPassword.Password = "";
            this.ptbPassword.Size = new System.Drawing.Size(222, 20);
            this.ptbPassword.TabIndex = 4;
            this.ptbPassword.UseHashing = false;
            this.ptbPassword.PasswordChanged += new System.EventHandler(this.OnChangedObject);
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(88, 76);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(222, 20);
            this.tbUsername.TabIndex = 3;
            this.tbUsername.TextChanged += new System.EventHandler(this.OnChangedObject);
            // 
            // cbAuthenticate
            // 
            this.cbAuthenticate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuthenticate.FormattingEnabled = true;
            this.cbAuthenticate.Location = new System.Drawing.Point(88, 49);
            this.cbAuthenticate.Name = "cbAuthenticate";
            this.cbAuthenticate.Size = new System.Drawing.Size(222, 21);
            this.cbAuthenticate.TabIndex = 2;
            this.cbAuthenticate.SelectedIndexChanged += new System.EventHandler(this.AuthenticateSelectedIndexChanged);
            // 
            // lbAccesscode
            // 
            this.lbAccesscode.AutoSize = true;
            this.lbAccesscode.Location = new System.Drawing.Point(7, 106);
            this.lbAccesscode.Name = "lbAccesscode";
            this.lbAccesscode.Size = new System.Drawing.Size(76, 13);
            this.lbAccesscode.TabIndex = 4;
            this.lbAccesscode.Text = "Adgangskode:";
            // 
            // lbUser
            // 
            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(7, 79);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(65, 13);
            this.lbUser.TabIndex = 3;
            this.lbUser.Text = "Brugernavn:";
            // 
            // lbAuthenticate
            // 
            this.lbAuthenticate.AutoSize = true;
            this.lbAuthenticate.Location = new System.Drawing.Point(7, 52);
            this.lbAuthenticate.Name = "lbAuthenticate";
            this.lbAuthenticate.Size = new System.Drawing.Size(73, 13);
            this.lbAuthenticate.TabIndex = 2;
            this.lbAuthenticate.Text = "Godkendelse:";
            // 
            // lbServerAddress
            // 
            this.lbServerAddress.AutoSize = true;
            this.lbServerAddress.Location = new System.Drawing.Point(7, 25);
            this.lbServerAddress.Name = "lbServerAddress";
            this.lbServerAddress.Size = new System.Drawing.Size(56, 13);
            this.lbServerAddress.TabIndex = 1;
            this.lbServerAddress.Text = "Hostnavn:";
            // 
            // LoginMilestone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLogin);
            this.Name = "LoginMilestone";
            this.Size = new System.Drawing.Size(316, 228);
            this.gbLogin.ResumeLayout(false);
            this.gbLogin.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbLogin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btVideoServerWeb;
        private System.Windows.Forms.TextBox tbServerPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btLogout;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator siUserAndCode;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator siServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btLogin;
        private System.Windows.Forms.TextBox tbServerHost;
        private Syvoto.UniLock.Common.UnilockControls.UlPasswordTextBox ptbPassword;
        private System.Windows.Forms.TextBox tbUsername;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbAuthenticate;
        private System.Windows.Forms.Label lbAccesscode;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.Label lbAuthenticate;
        private System.Windows.Forms.Label lbServerAddress;
    }
}
