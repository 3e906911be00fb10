using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public class LoginBosch : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LoginBosch()
        {
            InitializeComponent();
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
            this.tbAccesscode = new System.Windows.Forms.TextBox();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lbAccesscode = new System.Windows.Forms.Label();
            this.lbUser = new System.Windows.Forms.Label();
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
            this.gbLogin.Controls.Add(this.tbAccesscode);
            this.gbLogin.Controls.Add(this.tbUsername);
            this.gbLogin.Controls.Add(this.lbAccesscode);
            this.gbLogin.Controls.Add(this.lbUser);
            this.gbLogin.Controls.Add(this.lbServerAddress);
            this.gbLogin.Location = new System.Drawing.Point(0, 0);
            this.gbLogin.Name = "gbLogin";
            this.gbLogin.Size = new System.Drawing.Size(315, 210);
            this.gbLogin.TabIndex = 2;
            this.gbLogin.TabStop = false;
            this.gbLogin.Text = "Netværkforbindelse";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Åben videoserverens hjemmeside.";
            // 
            // btVideoServerWeb
            // 
            this.btVideoServerWeb.Enabled = false;
            this.btVideoServerWeb.Location = new System.Drawing.Point(181, 172);
            this.btVideoServerWeb.Name = "btVideoServerWeb";
            this.btVideoServerWeb.Size = new System.Drawing.Size(75, 23);
            this.btVideoServerWeb.TabIndex = 18;
            this.btVideoServerWeb.Text = "Webside";
            this.btVideoServerWeb.UseVisualStyleBackColor = true;
            // 
            // tbServerPort
            // 
            this.tbServerPort.Location = new System.Drawing.Point(259, 22);
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Size = new System.Drawing.Size(34, 20);
            this.tbServerPort.TabIndex = 17;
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
            this.btLogout.Location = new System.Drawing.Point(10, 138);
            this.btLogout.Name = "btLogout";
            this.btLogout.Size = new System.Drawing.Size(75, 23);
            this.btLogout.TabIndex = 15;
            this.btLogout.Text = "Log ud";
            this.btLogout.UseVisualStyleBackColor = true;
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
            this.siUserAndCode.Location = new System.Drawing.Point(104, 142);
            this.siUserAndCode.Name = "siUserAndCode";
            this.siUserAndCode.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Online;
            this.siUserAndCode.Size = new System.Drawing.Size(9, 9);
            this.siUserAndCode.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Closed;
            this.siUserAndCode.TabIndex = 14;
            this.siUserAndCode.Text = "statusIndicator1";
            this.siUserAndCode.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.LedStatus;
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
            this.siServer.Location = new System.Drawing.Point(104, 121);
            this.siServer.Name = "siServer";
            this.siServer.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Online;
            this.siServer.Size = new System.Drawing.Size(9, 9);
            this.siServer.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Closed;
            this.siServer.TabIndex = 13;
            this.siServer.Text = "statusIndicator1";
            this.siServer.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.LedStatus;
            this.siServer.Waiting = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Brugernavn og Adgangskode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Serveradresse";
            // 
            // btLogin
            // 
            this.btLogin.Location = new System.Drawing.Point(10, 109);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(75, 23);
            this.btLogin.TabIndex = 10;
            this.btLogin.Text = "Log ind";
            this.btLogin.UseVisualStyleBackColor = true;
            // 
            // tbServerHost
            // 
            this.tbServerHost.Location = new System.Drawing.Point(66, 22);
            this.tbServerHost.Name = "tbServerHost";
            this.tbServerHost.Size = new System.Drawing.Size(158, 20);
            this.tbServerHost.TabIndex = 9;
            // 
            // tbAccesscode
            // 
            this.tbAccesscode.Location = new System.Drawing.Point(88, 79);
            this.tbAccesscode.Name = "tbAccesscode";
            this.tbAccesscode.Size = new System.Drawing.Size(205, 20);
            this.tbAccesscode.TabIndex = 8;
            this.tbAccesscode.UseSystemPasswordChar = true;
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(88, 52);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(205, 20);
            this.tbUsername.TabIndex = 7;
            // 
            // lbAccesscode
            // 
            this.lbAccesscode.AutoSize = true;
            this.lbAccesscode.Location = new System.Drawing.Point(7, 82);
            this.lbAccesscode.Name = "lbAccesscode";
            this.lbAccesscode.Size = new System.Drawing.Size(76, 13);
            this.lbAccesscode.TabIndex = 4;
            this.lbAccesscode.Text = "Adgangskode:";
            // 
            // lbUser
            // 
            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(7, 55);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(65, 13);
            this.lbUser.TabIndex = 3;
            this.lbUser.Text = "Brugernavn:";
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
            // LoginBosch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLogin);
            this.Name = "LoginBosch";
            this.Size = new System.Drawing.Size(315, 210);
            this.gbLogin.ResumeLayout(false);
            this.gbLogin.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
		private GroupBox gbLogin;
        private Label label8;
        private Button btVideoServerWeb;
        private TextBox tbServerPort;
        private Label label9;
        private Button btLogout;
        private Common.UnilockControls.StatusIndicator siUserAndCode;
        private Common.UnilockControls.StatusIndicator siServer;
        private Label label2;
        private Label label1;
        private Button btLogin;
        private TextBox tbServerHost;
        private TextBox tbAccesscode;
        private TextBox tbUsername;
        private Label lbAccesscode;
        private Label lbUser;
        private Label lbServerAddress;
    }
}
