namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    partial class dcDialupModemInfo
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
            this.gb_LocalModemInfo = new System.Windows.Forms.GroupBox();
            this.tlp_LocalModemInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tb_ModemType = new System.Windows.Forms.TextBox();
            this.l_ModemType = new System.Windows.Forms.Label();
            this.tb_Port = new System.Windows.Forms.TextBox();
            this.tb_IPHostname = new System.Windows.Forms.TextBox();
            this.l_IPHostname = new System.Windows.Forms.Label();
            this.l_AccessCode = new System.Windows.Forms.Label();
            this.tb_IPPort = new System.Windows.Forms.TextBox();
            this.l_IPPort = new System.Windows.Forms.Label();
            this.l_EncryptionKey = new System.Windows.Forms.Label();
            this.l_IPAddress = new System.Windows.Forms.Label();
            this.l_Port = new System.Windows.Forms.Label();
            this.tb_AccessCode = new System.Windows.Forms.Label();
            this.tb_EncryptionKey = new System.Windows.Forms.Label();
            this.tb_IPAddress = new System.Windows.Forms.Label();
            this.gb_LocalModemInfo.SuspendLayout();
            this.tlp_LocalModemInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_LocalModemInfo
            // 
            this.gb_LocalModemInfo.AutoSize = true;
            this.gb_LocalModemInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_LocalModemInfo.Controls.Add(this.tlp_LocalModemInfo);
            this.gb_LocalModemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_LocalModemInfo.Location = new System.Drawing.Point(0, 0);
            this.gb_LocalModemInfo.Margin = new System.Windows.Forms.Padding(0);
            this.gb_LocalModemInfo.Name = "gb_LocalModemInfo";
            this.gb_LocalModemInfo.Padding = new System.Windows.Forms.Padding(6, 10, 6, 8);
            this.gb_LocalModemInfo.Size = new System.Drawing.Size(314, 199);
            this.gb_LocalModemInfo.TabIndex = 1;
            this.gb_LocalModemInfo.TabStop = false;
            this.gb_LocalModemInfo.Text = "Opkaldsmodem";
            // 
            // tlp_LocalModemInfo
            // 
            this.tlp_LocalModemInfo.AutoSize = true;
            this.tlp_LocalModemInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_LocalModemInfo.ColumnCount = 4;
            this.tlp_LocalModemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_LocalModemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_LocalModemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_LocalModemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_LocalModemInfo.Controls.Add(this.tb_ModemType, 1, 0);
            this.tlp_LocalModemInfo.Controls.Add(this.l_ModemType, 0, 0);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_Port, 1, 1);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_IPHostname, 1, 2);
            this.tlp_LocalModemInfo.Controls.Add(this.l_IPHostname, 0, 2);
            this.tlp_LocalModemInfo.Controls.Add(this.l_AccessCode, 0, 4);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_IPPort, 3, 3);
            this.tlp_LocalModemInfo.Controls.Add(this.l_IPPort, 2, 3);
            this.tlp_LocalModemInfo.Controls.Add(this.l_EncryptionKey, 0, 5);
            this.tlp_LocalModemInfo.Controls.Add(this.l_IPAddress, 0, 3);
            this.tlp_LocalModemInfo.Controls.Add(this.l_Port, 0, 1);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_AccessCode, 1, 4);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_EncryptionKey, 1, 5);
            this.tlp_LocalModemInfo.Controls.Add(this.tb_IPAddress, 1, 3);
            this.tlp_LocalModemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_LocalModemInfo.Location = new System.Drawing.Point(6, 23);
            this.tlp_LocalModemInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_LocalModemInfo.Name = "tlp_LocalModemInfo";
            this.tlp_LocalModemInfo.RowCount = 6;
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_LocalModemInfo.Size = new System.Drawing.Size(302, 168);
            this.tlp_LocalModemInfo.TabIndex = 0;
            // 
            // tb_ModemType
            // 
            this.tb_ModemType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_LocalModemInfo.SetColumnSpan(this.tb_ModemType, 3);
            this.tb_ModemType.Location = new System.Drawing.Point(86, 4);
            this.tb_ModemType.Margin = new System.Windows.Forms.Padding(0);
            this.tb_ModemType.Name = "tb_ModemType";
            this.tb_ModemType.ReadOnly = true;
            this.tb_ModemType.Size = new System.Drawing.Size(216, 20);
            this.tb_ModemType.TabIndex = 15;
            // 
            // l_ModemType
            // 
            this.l_ModemType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_ModemType.AutoSize = true;
            this.l_ModemType.Location = new System.Drawing.Point(0, 7);
            this.l_ModemType.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_ModemType.Name = "l_ModemType";
            this.l_ModemType.Size = new System.Drawing.Size(65, 13);
            this.l_ModemType.TabIndex = 14;
            this.l_ModemType.Text = "Modemtype:";
            // 
            // tb_Port
            // 
            this.tb_Port.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_LocalModemInfo.SetColumnSpan(this.tb_Port, 3);
            this.tb_Port.Location = new System.Drawing.Point(86, 32);
            this.tb_Port.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Port.Name = "tb_Port";
            this.tb_Port.ReadOnly = true;
            this.tb_Port.Size = new System.Drawing.Size(216, 20);
            this.tb_Port.TabIndex = 13;
            // 
            // tb_IPHostname
            // 
            this.tb_IPHostname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_LocalModemInfo.SetColumnSpan(this.tb_IPHostname, 3);
            this.tb_IPHostname.Location = new System.Drawing.Point(86, 60);
            this.tb_IPHostname.Margin = new System.Windows.Forms.Padding(0);
            this.tb_IPHostname.Name = "tb_IPHostname";
            this.tb_IPHostname.ReadOnly = true;
            this.tb_IPHostname.Size = new System.Drawing.Size(216, 20);
            this.tb_IPHostname.TabIndex = 9;
            // 
            // l_IPHostname
            // 
            this.l_IPHostname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_IPHostname.AutoSize = true;
            this.l_IPHostname.Location = new System.Drawing.Point(0, 63);
            this.l_IPHostname.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_IPHostname.Name = "l_IPHostname";
            this.l_IPHostname.Size = new System.Drawing.Size(56, 13);
            this.l_IPHostname.TabIndex = 8;
            this.l_IPHostname.Text = "Hostnavn:";
            // 
            // l_AccessCode
            // 
            this.l_AccessCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_AccessCode.AutoSize = true;
            this.l_AccessCode.Location = new System.Drawing.Point(0, 119);
            this.l_AccessCode.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_AccessCode.Name = "l_AccessCode";
            this.l_AccessCode.Size = new System.Drawing.Size(76, 13);
            this.l_AccessCode.TabIndex = 11;
            this.l_AccessCode.Text = "Adgangskode:";
            // 
            // tb_IPPort
            // 
            this.tb_IPPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_IPPort.Location = new System.Drawing.Point(269, 88);
            this.tb_IPPort.Margin = new System.Windows.Forms.Padding(0);
            this.tb_IPPort.Name = "tb_IPPort";
            this.tb_IPPort.ReadOnly = true;
            this.tb_IPPort.Size = new System.Drawing.Size(33, 20);
            this.tb_IPPort.TabIndex = 5;
            // 
            // l_IPPort
            // 
            this.l_IPPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_IPPort.AutoSize = true;
            this.l_IPPort.Location = new System.Drawing.Point(230, 91);
            this.l_IPPort.Margin = new System.Windows.Forms.Padding(12, 0, 10, 0);
            this.l_IPPort.Name = "l_IPPort";
            this.l_IPPort.Size = new System.Drawing.Size(29, 13);
            this.l_IPPort.TabIndex = 4;
            this.l_IPPort.Text = "Port:";
            // 
            // l_EncryptionKey
            // 
            this.l_EncryptionKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_EncryptionKey.AutoSize = true;
            this.l_EncryptionKey.Location = new System.Drawing.Point(0, 147);
            this.l_EncryptionKey.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_EncryptionKey.Name = "l_EncryptionKey";
            this.l_EncryptionKey.Size = new System.Drawing.Size(57, 13);
            this.l_EncryptionKey.TabIndex = 7;
            this.l_EncryptionKey.Text = "Kryptering:";
            // 
            // l_IPAddress
            // 
            this.l_IPAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_IPAddress.AutoSize = true;
            this.l_IPAddress.Location = new System.Drawing.Point(0, 91);
            this.l_IPAddress.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_IPAddress.Name = "l_IPAddress";
            this.l_IPAddress.Size = new System.Drawing.Size(60, 13);
            this.l_IPAddress.TabIndex = 1;
            this.l_IPAddress.Text = "IP-adresse:";
            // 
            // l_Port
            // 
            this.l_Port.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Port.AutoSize = true;
            this.l_Port.Location = new System.Drawing.Point(0, 35);
            this.l_Port.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Port.Name = "l_Port";
            this.l_Port.Size = new System.Drawing.Size(29, 13);
            this.l_Port.TabIndex = 12;
            this.l_Port.Text = "Port:";
            // 
            // tb_AccessCode
            // 
            this.tb_AccessCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_AccessCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tb_AccessCode.Location = new System.Drawing.Point(86, 116);
            this.tb_AccessCode.Margin = new System.Windows.Forms.Padding(0);
            this.tb_AccessCode.Name = "tb_AccessCode";
            this.tb_AccessCode.Size = new System.Drawing.Size(132, 20);
            this.tb_AccessCode.TabIndex = 16;
            this.tb_AccessCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_EncryptionKey
            // 
            this.tb_EncryptionKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_EncryptionKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tb_EncryptionKey.Location = new System.Drawing.Point(86, 144);
            this.tb_EncryptionKey.Margin = new System.Windows.Forms.Padding(0);
            this.tb_EncryptionKey.Name = "tb_EncryptionKey";
            this.tb_EncryptionKey.Size = new System.Drawing.Size(132, 20);
            this.tb_EncryptionKey.TabIndex = 17;
            this.tb_EncryptionKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_IPAddress
            // 
            this.tb_IPAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_IPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tb_IPAddress.Location = new System.Drawing.Point(86, 88);
            this.tb_IPAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tb_IPAddress.Name = "tb_IPAddress";
            this.tb_IPAddress.Size = new System.Drawing.Size(132, 20);
            this.tb_IPAddress.TabIndex = 18;
            this.tb_IPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DetailControl.dcDialupModemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_LocalModemInfo);
            this.Name = "dcDialupModemInfo";
            this.Size = new System.Drawing.Size(314, 199);
            this.gb_LocalModemInfo.ResumeLayout(false);
            this.gb_LocalModemInfo.PerformLayout();
            this.tlp_LocalModemInfo.ResumeLayout(false);
            this.tlp_LocalModemInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_LocalModemInfo;
        private System.Windows.Forms.TableLayoutPanel tlp_LocalModemInfo;
        private System.Windows.Forms.TextBox tb_IPHostname;
        private System.Windows.Forms.Label l_IPHostname;
        private System.Windows.Forms.Label l_AccessCode;
        private System.Windows.Forms.TextBox tb_IPPort;
        private System.Windows.Forms.Label l_IPPort;
        private System.Windows.Forms.Label l_EncryptionKey;
        private System.Windows.Forms.Label l_IPAddress;
        private System.Windows.Forms.Label l_Port;
        private System.Windows.Forms.TextBox tb_Port;
        private System.Windows.Forms.TextBox tb_ModemType;
        private System.Windows.Forms.Label l_ModemType;
        private System.Windows.Forms.Label tb_AccessCode;
        private System.Windows.Forms.Label tb_EncryptionKey;
        private System.Windows.Forms.Label tb_IPAddress;
    }
}
