namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    partial class SPWebControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPWebControl));
            this.grpWebCustomPort = new System.Windows.Forms.GroupBox();
            this.rbCustomWebPortAllowAll = new System.Windows.Forms.RadioButton();
            this.rbCustomWebPortAllowWebViewer = new System.Windows.Forms.RadioButton();
            this.rbCustomWebPortAlwaysLogin = new System.Windows.Forms.RadioButton();
            this.tbCustomPort = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cbCustomWebPort = new System.Windows.Forms.CheckBox();
            this.grpWebDefaultPort = new System.Windows.Forms.GroupBox();
            this.rbDefaultWebPortAllowAll = new System.Windows.Forms.RadioButton();
            this.rbDefaultWebPortAllowWebViewer = new System.Windows.Forms.RadioButton();
            this.rbDefaultWebPortAlwaysLogin = new System.Windows.Forms.RadioButton();
            this.label38 = new System.Windows.Forms.Label();
            this.cbDefaultWebPort = new System.Windows.Forms.CheckBox();
            this.grpWebControlInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.grpWebCustomPort.SuspendLayout();
            this.grpWebDefaultPort.SuspendLayout();
            this.grpWebControlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            this.SuspendLayout();
            // 
            // grpWebCustomPort
            // 
            this.grpWebCustomPort.Controls.Add(this.rbCustomWebPortAllowAll);
            this.grpWebCustomPort.Controls.Add(this.rbCustomWebPortAllowWebViewer);
            this.grpWebCustomPort.Controls.Add(this.rbCustomWebPortAlwaysLogin);
            this.grpWebCustomPort.Controls.Add(this.tbCustomPort);
            this.grpWebCustomPort.Controls.Add(this.label39);
            this.grpWebCustomPort.Controls.Add(this.cbCustomWebPort);
            this.grpWebCustomPort.Location = new System.Drawing.Point(17, 322);
            this.grpWebCustomPort.Name = "grpWebCustomPort";
            this.grpWebCustomPort.Size = new System.Drawing.Size(500, 121);
            this.grpWebCustomPort.TabIndex = 2;
            this.grpWebCustomPort.TabStop = false;
            // 
            // rbCustomWebPortAllowAll
            // 
            this.rbCustomWebPortAllowAll.AutoSize = true;
            this.rbCustomWebPortAllowAll.Enabled = false;
            this.rbCustomWebPortAllowAll.Location = new System.Drawing.Point(13, 91);
            this.rbCustomWebPortAllowAll.Name = "rbCustomWebPortAllowAll";
            this.rbCustomWebPortAllowAll.Size = new System.Drawing.Size(204, 17);
            this.rbCustomWebPortAllowAll.TabIndex = 5;
            this.rbCustomWebPortAllowAll.TabStop = true;
            this.rbCustomWebPortAllowAll.Text = "Tillad visning og ændringer uden login";
            this.rbCustomWebPortAllowAll.UseVisualStyleBackColor = true;
            this.rbCustomWebPortAllowAll.CheckedChanged += new System.EventHandler(this.ServerCustomPolicyCheckedChanged);
            // 
            // rbCustomWebPortAllowWebViewer
            // 
            this.rbCustomWebPortAllowWebViewer.AutoSize = true;
            this.rbCustomWebPortAllowWebViewer.Enabled = false;
            this.rbCustomWebPortAllowWebViewer.Location = new System.Drawing.Point(13, 70);
            this.rbCustomWebPortAllowWebViewer.Name = "rbCustomWebPortAllowWebViewer";
            this.rbCustomWebPortAllowWebViewer.Size = new System.Drawing.Size(138, 17);
            this.rbCustomWebPortAllowWebViewer.TabIndex = 4;
            this.rbCustomWebPortAllowWebViewer.TabStop = true;
            this.rbCustomWebPortAllowWebViewer.Text = "Tillad visning uden login";
            this.rbCustomWebPortAllowWebViewer.UseVisualStyleBackColor = true;
            this.rbCustomWebPortAllowWebViewer.CheckedChanged += new System.EventHandler(this.ServerCustomPolicyCheckedChanged);
            // 
            // rbCustomWebPortAlwaysLogin
            // 
            this.rbCustomWebPortAlwaysLogin.AutoSize = true;
            this.rbCustomWebPortAlwaysLogin.Enabled = false;
            this.rbCustomWebPortAlwaysLogin.Location = new System.Drawing.Point(13, 49);
            this.rbCustomWebPortAlwaysLogin.Name = "rbCustomWebPortAlwaysLogin";
            this.rbCustomWebPortAlwaysLogin.Size = new System.Drawing.Size(137, 17);
            this.rbCustomWebPortAlwaysLogin.TabIndex = 3;
            this.rbCustomWebPortAlwaysLogin.TabStop = true;
            this.rbCustomWebPortAlwaysLogin.Text = "Der skal altid logges ind";
            this.rbCustomWebPortAlwaysLogin.UseVisualStyleBackColor = true;
            this.rbCustomWebPortAlwaysLogin.CheckedChanged += new System.EventHandler(this.ServerCustomPolicyCheckedChanged);
            // 
            // tbCustomPort
            // 
            this.tbCustomPort.Enabled = false;
            this.tbCustomPort.Location = new System.Drawing.Point(136, 21);
            this.tbCustomPort.Name = "tbCustomPort";
            this.tbCustomPort.Size = new System.Drawing.Size(42, 20);
            this.tbCustomPort.TabIndex = 2;
            this.tbCustomPort.Text = "8080";
            this.tbCustomPort.TextChanged += new System.EventHandler(this.TbCustomPortTextChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 24);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(125, 13);
            this.label39.TabIndex = 1;
            this.label39.Text = "Web server kører på port";
            // 
            // cbCustomWebPort
            // 
            this.cbCustomWebPort.AutoSize = true;
            this.cbCustomWebPort.Location = new System.Drawing.Point(7, -1);
            this.cbCustomWebPort.Name = "cbCustomWebPort";
            this.cbCustomWebPort.Size = new System.Drawing.Size(76, 17);
            this.cbCustomWebPort.TabIndex = 0;
            this.cbCustomWebPort.Text = "Valgfri port";
            this.cbCustomWebPort.UseVisualStyleBackColor = true;
            this.cbCustomWebPort.CheckedChanged += new System.EventHandler(this.UiOnChangePort);
            // 
            // grpWebDefaultPort
            // 
            this.grpWebDefaultPort.Controls.Add(this.rbDefaultWebPortAllowAll);
            this.grpWebDefaultPort.Controls.Add(this.rbDefaultWebPortAllowWebViewer);
            this.grpWebDefaultPort.Controls.Add(this.rbDefaultWebPortAlwaysLogin);
            this.grpWebDefaultPort.Controls.Add(this.label38);
            this.grpWebDefaultPort.Controls.Add(this.cbDefaultWebPort);
            this.grpWebDefaultPort.Location = new System.Drawing.Point(17, 197);
            this.grpWebDefaultPort.Name = "grpWebDefaultPort";
            this.grpWebDefaultPort.Size = new System.Drawing.Size(500, 121);
            this.grpWebDefaultPort.TabIndex = 1;
            this.grpWebDefaultPort.TabStop = false;
            // 
            // rbDefaultWebPortAllowAll
            // 
            this.rbDefaultWebPortAllowAll.AutoSize = true;
            this.rbDefaultWebPortAllowAll.Enabled = false;
            this.rbDefaultWebPortAllowAll.Location = new System.Drawing.Point(13, 91);
            this.rbDefaultWebPortAllowAll.Name = "rbDefaultWebPortAllowAll";
            this.rbDefaultWebPortAllowAll.Size = new System.Drawing.Size(204, 17);
            this.rbDefaultWebPortAllowAll.TabIndex = 4;
            this.rbDefaultWebPortAllowAll.TabStop = true;
            this.rbDefaultWebPortAllowAll.Text = "Tillad visning og ændringer uden login";
            this.rbDefaultWebPortAllowAll.UseVisualStyleBackColor = true;
            this.rbDefaultWebPortAllowAll.CheckedChanged += new System.EventHandler(this.ServerDefaultPolicyCheckedChanged);
            // 
            // rbDefaultWebPortAllowWebViewer
            // 
            this.rbDefaultWebPortAllowWebViewer.AutoSize = true;
            this.rbDefaultWebPortAllowWebViewer.Enabled = false;
            this.rbDefaultWebPortAllowWebViewer.Location = new System.Drawing.Point(13, 70);
            this.rbDefaultWebPortAllowWebViewer.Name = "rbDefaultWebPortAllowWebViewer";
            this.rbDefaultWebPortAllowWebViewer.Size = new System.Drawing.Size(138, 17);
            this.rbDefaultWebPortAllowWebViewer.TabIndex = 3;
            this.rbDefaultWebPortAllowWebViewer.TabStop = true;
            this.rbDefaultWebPortAllowWebViewer.Text = "Tillad visning uden login";
            this.rbDefaultWebPortAllowWebViewer.UseVisualStyleBackColor = true;
            this.rbDefaultWebPortAllowWebViewer.CheckedChanged += new System.EventHandler(this.ServerDefaultPolicyCheckedChanged);
            // 
            // rbDefaultWebPortAlwaysLogin
            // 
            this.rbDefaultWebPortAlwaysLogin.AutoSize = true;
            this.rbDefaultWebPortAlwaysLogin.Enabled = false;
            this.rbDefaultWebPortAlwaysLogin.Location = new System.Drawing.Point(13, 49);
            this.rbDefaultWebPortAlwaysLogin.Name = "rbDefaultWebPortAlwaysLogin";
            this.rbDefaultWebPortAlwaysLogin.Size = new System.Drawing.Size(137, 17);
            this.rbDefaultWebPortAlwaysLogin.TabIndex = 2;
            this.rbDefaultWebPortAlwaysLogin.TabStop = true;
            this.rbDefaultWebPortAlwaysLogin.Text = "Der skal altid logges ind";
            this.rbDefaultWebPortAlwaysLogin.UseVisualStyleBackColor = true;
            this.rbDefaultWebPortAlwaysLogin.CheckedChanged += new System.EventHandler(this.ServerDefaultPolicyCheckedChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 24);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(140, 13);
            this.label38.TabIndex = 1;
            this.label38.Text = "Web server kører på port 80";
            // 
            // cbDefaultWebPort
            // 
            this.cbDefaultWebPort.AutoSize = true;
            this.cbDefaultWebPort.Location = new System.Drawing.Point(7, -1);
            this.cbDefaultWebPort.Name = "cbDefaultWebPort";
            this.cbDefaultWebPort.Size = new System.Drawing.Size(90, 17);
            this.cbDefaultWebPort.TabIndex = 0;
            this.cbDefaultWebPort.Text = "Standard port";
            this.cbDefaultWebPort.UseVisualStyleBackColor = true;
            this.cbDefaultWebPort.CheckedChanged += new System.EventHandler(this.UiOnChangePort);
            // 
            // grpWebControlInfo
            // 
            this.grpWebControlInfo.Controls.Add(this.label1);
            this.grpWebControlInfo.Controls.Add(this.label37);
            this.grpWebControlInfo.Controls.Add(this.label8);
            this.grpWebControlInfo.Controls.Add(this.pictureBox20);
            this.grpWebControlInfo.Location = new System.Drawing.Point(17, 35);
            this.grpWebControlInfo.Name = "grpWebControlInfo";
            this.grpWebControlInfo.Size = new System.Drawing.Size(500, 154);
            this.grpWebControlInfo.TabIndex = 0;
            this.grpWebControlInfo.TabStop = false;
            this.grpWebControlInfo.Text = "Webadgang";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Kun til evaluering og test";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(10, 77);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(484, 74);
            this.label37.TabIndex = 1;
            this.label37.Text = resources.GetString("label37.Text");
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(60, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(345, 28);
            this.label8.TabIndex = 0;
            this.label8.Text = "Pollerservicen har indbygget en web server der muliggør fjernbetjening af en rækk" +
    "e funktioner i Polleren.";
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_World_Wide_Web_32_n_p;
            this.pictureBox20.Location = new System.Drawing.Point(10, 25);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(32, 32);
            this.pictureBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox20.TabIndex = 0;
            this.pictureBox20.TabStop = false;
            // 
            // SPWebControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpWebCustomPort);
            this.Controls.Add(this.grpWebDefaultPort);
            this.Controls.Add(this.grpWebControlInfo);
            this.Name = "SPWebControl";
            this.Size = new System.Drawing.Size(531, 457);
            this.grpWebCustomPort.ResumeLayout(false);
            this.grpWebCustomPort.PerformLayout();
            this.grpWebDefaultPort.ResumeLayout(false);
            this.grpWebDefaultPort.PerformLayout();
            this.grpWebControlInfo.ResumeLayout(false);
            this.grpWebControlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpWebCustomPort;
        private System.Windows.Forms.RadioButton rbCustomWebPortAllowAll;
        private System.Windows.Forms.RadioButton rbCustomWebPortAllowWebViewer;
        private System.Windows.Forms.RadioButton rbCustomWebPortAlwaysLogin;
        private System.Windows.Forms.TextBox tbCustomPort;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.CheckBox cbCustomWebPort;
        private System.Windows.Forms.GroupBox grpWebDefaultPort;
        private System.Windows.Forms.RadioButton rbDefaultWebPortAllowAll;
        private System.Windows.Forms.RadioButton rbDefaultWebPortAllowWebViewer;
        private System.Windows.Forms.RadioButton rbDefaultWebPortAlwaysLogin;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.CheckBox cbDefaultWebPort;
        private System.Windows.Forms.GroupBox grpWebControlInfo;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.Label label1;
    }
}
