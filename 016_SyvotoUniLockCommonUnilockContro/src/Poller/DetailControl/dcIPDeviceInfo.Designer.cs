namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    partial class dcIPDeviceInfo
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gb_DeviceInfo;
        private System.Windows.Forms.TextBox tb_UpstreamBytesSent;
        private System.Windows.Forms.Label l_Bytes;
        private System.Windows.Forms.Label l_Packets;
        private System.Windows.Forms.Label l_DownstreamReceived;
        private System.Windows.Forms.Label l_DownstreamSent;
        private System.Windows.Forms.TextBox tb_DownstreamBytesReceived;
        private System.Windows.Forms.TextBox tb_UpstreamBytesReceived;
        private System.Windows.Forms.TextBox tb_DownstreamBytesSent;
        private System.Windows.Forms.TextBox tb_DownstreamPackagesReceived;
        private System.Windows.Forms.TextBox tb_DownstreamPackagesSent;
        private System.Windows.Forms.Label l_UpstreamReceived;
        private System.Windows.Forms.TextBox tb_UpstreamPackagesReceived;
        private System.Windows.Forms.TextBox tb_UpstreamPackagesSent;
        private System.Windows.Forms.Label l_UpstreamSent;
        private System.Windows.Forms.TextBox tb_Uptime;
        private System.Windows.Forms.TextBox tb_Time;
        private System.Windows.Forms.TextBox tb_IPGateway;
        private System.Windows.Forms.TextBox tb_IPNetmask;
        private System.Windows.Forms.Label l_Uptime;
        private System.Windows.Forms.Label l_Time;
        private System.Windows.Forms.Label l_Software;
        private System.Windows.Forms.Label l_Gateway;
        private System.Windows.Forms.Label l_Netmask;
        private System.Windows.Forms.TextBox tb_IPPort;
        private System.Windows.Forms.TextBox tb_ServerName;
        private System.Windows.Forms.Label l_IPAddress;
        private System.Windows.Forms.Label l_IPPort;
        private System.Windows.Forms.Label l_ServerName;
        private System.Windows.Forms.Button b_Reset;
        private System.Windows.Forms.TextBox tb_PingMin;
        private System.Windows.Forms.TextBox tb_PingMax;
        private System.Windows.Forms.Label l_PingMax;
        private System.Windows.Forms.Label l_PingMin;
        private System.Windows.Forms.TextBox tb_PingTime;
        private System.Windows.Forms.Label l_PingTime;
        private System.Windows.Forms.Label l_ComLastUpdate;
        private System.Windows.Forms.TextBox tb_ComLastUpdate;
        private System.Windows.Forms.TextBox tb_RegisteredDNSName;
        private System.Windows.Forms.Label l_RegisteredDNSName;
        private System.Windows.Forms.TextBox tb_RegisteredAddress;
        private System.Windows.Forms.Label l_RegisteredAddress;
        private System.Windows.Forms.TextBox tb_Domain;
        private System.Windows.Forms.Label l_Domain;
        private System.Windows.Forms.TextBox tb_Hostname;
        private System.Windows.Forms.Label l_Hostname;
        private System.Windows.Forms.TextBox tb_DeviceType;
        private System.Windows.Forms.Label l_DeviceType;
        private System.Windows.Forms.TextBox tb_DNSAddress;
        private System.Windows.Forms.Label l_DNSAddress;
        private System.Windows.Forms.RadioButton rb_DynamicDNS;
        private System.Windows.Forms.RadioButton rb_StaticDNS;
        private System.Windows.Forms.RadioButton rb_DynamicIP;
        private System.Windows.Forms.RadioButton rb_StaticIP;
        private System.Windows.Forms.Label l_DynamicDNS;
        private System.Windows.Forms.Label l_DynamicIP;
        private System.Windows.Forms.Label l_StaticDNS;
        private System.Windows.Forms.Label l_StaticIP;
        private System.Windows.Forms.Panel p_IPAddressInfo;
        private System.Windows.Forms.TextBox tb_UpdateStatus;
        private System.Windows.Forms.Button b_Update;
        private System.Windows.Forms.Label tb_IPAddress;
        private System.Windows.Forms.Label tb_DeviceSoftware;
        private System.Windows.Forms.Button btnWebPage;

        /// <summary>Clean up any resources being used.</summary>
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

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dcIPDeviceInfo));
            this.gb_DeviceInfo = new System.Windows.Forms.GroupBox();
            this.btnWebPage = new System.Windows.Forms.Button();
            this.tb_DeviceSoftware = new System.Windows.Forms.Label();
            this.tb_UpdateStatus = new System.Windows.Forms.TextBox();
            this.b_Update = new System.Windows.Forms.Button();
            this.p_IPAddressInfo = new System.Windows.Forms.Panel();
            this.tb_IPAddress = new System.Windows.Forms.Label();
            this.l_DynamicIP = new System.Windows.Forms.Label();
            this.l_IPPort = new System.Windows.Forms.Label();
            this.l_IPAddress = new System.Windows.Forms.Label();
            this.l_StaticIP = new System.Windows.Forms.Label();
            this.tb_IPPort = new System.Windows.Forms.TextBox();
            this.l_Netmask = new System.Windows.Forms.Label();
            this.l_Gateway = new System.Windows.Forms.Label();
            this.rb_DynamicIP = new System.Windows.Forms.RadioButton();
            this.tb_IPNetmask = new System.Windows.Forms.TextBox();
            this.rb_StaticIP = new System.Windows.Forms.RadioButton();
            this.tb_IPGateway = new System.Windows.Forms.TextBox();
            this.l_DynamicDNS = new System.Windows.Forms.Label();
            this.l_StaticDNS = new System.Windows.Forms.Label();
            this.rb_DynamicDNS = new System.Windows.Forms.RadioButton();
            this.rb_StaticDNS = new System.Windows.Forms.RadioButton();
            this.tb_DNSAddress = new System.Windows.Forms.TextBox();
            this.l_DNSAddress = new System.Windows.Forms.Label();
            this.tb_RegisteredDNSName = new System.Windows.Forms.TextBox();
            this.l_RegisteredDNSName = new System.Windows.Forms.Label();
            this.tb_RegisteredAddress = new System.Windows.Forms.TextBox();
            this.l_RegisteredAddress = new System.Windows.Forms.Label();
            this.tb_Domain = new System.Windows.Forms.TextBox();
            this.l_Domain = new System.Windows.Forms.Label();
            this.tb_Hostname = new System.Windows.Forms.TextBox();
            this.l_Hostname = new System.Windows.Forms.Label();
            this.tb_DeviceType = new System.Windows.Forms.TextBox();
            this.l_DeviceType = new System.Windows.Forms.Label();
            this.tb_ComLastUpdate = new System.Windows.Forms.TextBox();
            this.l_ComLastUpdate = new System.Windows.Forms.Label();
            this.tb_UpstreamBytesSent = new System.Windows.Forms.TextBox();
            this.l_Bytes = new System.Windows.Forms.Label();
            this.l_Packets = new System.Windows.Forms.Label();
            this.l_DownstreamReceived = new System.Windows.Forms.Label();
            this.l_DownstreamSent = new System.Windows.Forms.Label();
            this.tb_DownstreamBytesReceived = new System.Windows.Forms.TextBox();
            this.tb_UpstreamBytesReceived = new System.Windows.Forms.TextBox();
            this.tb_DownstreamBytesSent = new System.Windows.Forms.TextBox();
            this.tb_DownstreamPackagesReceived = new System.Windows.Forms.TextBox();
            this.tb_DownstreamPackagesSent = new System.Windows.Forms.TextBox();
            this.l_UpstreamReceived = new System.Windows.Forms.Label();
            this.tb_UpstreamPackagesReceived = new System.Windows.Forms.TextBox();
            this.tb_UpstreamPackagesSent = new System.Windows.Forms.TextBox();
            this.l_UpstreamSent = new System.Windows.Forms.Label();
            this.tb_Uptime = new System.Windows.Forms.TextBox();
            this.tb_Time = new System.Windows.Forms.TextBox();
            this.l_Uptime = new System.Windows.Forms.Label();
            this.l_Time = new System.Windows.Forms.Label();
            this.l_Software = new System.Windows.Forms.Label();
            this.tb_ServerName = new System.Windows.Forms.TextBox();
            this.l_ServerName = new System.Windows.Forms.Label();
            this.b_Reset = new System.Windows.Forms.Button();
            this.tb_PingMin = new System.Windows.Forms.TextBox();
            this.tb_PingMax = new System.Windows.Forms.TextBox();
            this.l_PingMax = new System.Windows.Forms.Label();
            this.l_PingMin = new System.Windows.Forms.Label();
            this.tb_PingTime = new System.Windows.Forms.TextBox();
            this.l_PingTime = new System.Windows.Forms.Label();
            this.gb_DeviceInfo.SuspendLayout();
            this.p_IPAddressInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_DeviceInfo
            // 
            this.gb_DeviceInfo.Controls.Add(this.btnWebPage);
            this.gb_DeviceInfo.Controls.Add(this.tb_DeviceSoftware);
            this.gb_DeviceInfo.Controls.Add(this.tb_UpdateStatus);
            this.gb_DeviceInfo.Controls.Add(this.b_Update);
            this.gb_DeviceInfo.Controls.Add(this.p_IPAddressInfo);
            this.gb_DeviceInfo.Controls.Add(this.l_DynamicDNS);
            this.gb_DeviceInfo.Controls.Add(this.l_StaticDNS);
            this.gb_DeviceInfo.Controls.Add(this.rb_DynamicDNS);
            this.gb_DeviceInfo.Controls.Add(this.rb_StaticDNS);
            this.gb_DeviceInfo.Controls.Add(this.tb_DNSAddress);
            this.gb_DeviceInfo.Controls.Add(this.l_DNSAddress);
            this.gb_DeviceInfo.Controls.Add(this.tb_RegisteredDNSName);
            this.gb_DeviceInfo.Controls.Add(this.l_RegisteredDNSName);
            this.gb_DeviceInfo.Controls.Add(this.tb_RegisteredAddress);
            this.gb_DeviceInfo.Controls.Add(this.l_RegisteredAddress);
            this.gb_DeviceInfo.Controls.Add(this.tb_Domain);
            this.gb_DeviceInfo.Controls.Add(this.l_Domain);
            this.gb_DeviceInfo.Controls.Add(this.tb_Hostname);
            this.gb_DeviceInfo.Controls.Add(this.l_Hostname);
            this.gb_DeviceInfo.Controls.Add(this.tb_DeviceType);
            this.gb_DeviceInfo.Controls.Add(this.l_DeviceType);
            this.gb_DeviceInfo.Controls.Add(this.tb_ComLastUpdate);
            this.gb_DeviceInfo.Controls.Add(this.l_ComLastUpdate);
            this.gb_DeviceInfo.Controls.Add(this.tb_UpstreamBytesSent);
            this.gb_DeviceInfo.Controls.Add(this.l_Bytes);
            this.gb_DeviceInfo.Controls.Add(this.l_Packets);
            this.gb_DeviceInfo.Controls.Add(this.l_DownstreamReceived);
            this.gb_DeviceInfo.Controls.Add(this.l_DownstreamSent);
            this.gb_DeviceInfo.Controls.Add(this.tb_DownstreamBytesReceived);
            this.gb_DeviceInfo.Controls.Add(this.tb_UpstreamBytesReceived);
            this.gb_DeviceInfo.Controls.Add(this.tb_DownstreamBytesSent);
            this.gb_DeviceInfo.Controls.Add(this.tb_DownstreamPackagesReceived);
            this.gb_DeviceInfo.Controls.Add(this.tb_DownstreamPackagesSent);
            this.gb_DeviceInfo.Controls.Add(this.l_UpstreamReceived);
            this.gb_DeviceInfo.Controls.Add(this.tb_UpstreamPackagesReceived);
            this.gb_DeviceInfo.Controls.Add(this.tb_UpstreamPackagesSent);
            this.gb_DeviceInfo.Controls.Add(this.l_UpstreamSent);
            this.gb_DeviceInfo.Controls.Add(this.tb_Uptime);
            this.gb_DeviceInfo.Controls.Add(this.tb_Time);
            this.gb_DeviceInfo.Controls.Add(this.l_Uptime);
            this.gb_DeviceInfo.Controls.Add(this.l_Time);
            this.gb_DeviceInfo.Controls.Add(this.l_Software);
            this.gb_DeviceInfo.Controls.Add(this.tb_ServerName);
            this.gb_DeviceInfo.Controls.Add(this.l_ServerName);
            this.gb_DeviceInfo.Controls.Add(this.b_Reset);
            this.gb_DeviceInfo.Controls.Add(this.tb_PingMin);
            this.gb_DeviceInfo.Controls.Add(this.tb_PingMax);
            this.gb_DeviceInfo.Controls.Add(this.l_PingMax);
            this.gb_DeviceInfo.Controls.Add(this.l_PingMin);
            this.gb_DeviceInfo.Controls.Add(this.tb_PingTime);
            this.gb_DeviceInfo.Controls.Add(this.l_PingTime);
            this.gb_DeviceInfo.Location = new System.Drawing.Point(0, 0);
            this.gb_DeviceInfo.Name = "gb_DeviceInfo";
            this.gb_DeviceInfo.Size = new System.Drawing.Size(403, 627);
            this.gb_DeviceInfo.TabIndex = 8;
            this.gb_DeviceInfo.TabStop = false;
            this.gb_DeviceInfo.Text = "Device info";
            // 
            // btnWebPage
            // 
            this.btnWebPage.Image = ((System.Drawing.Image)(resources.GetObject("btnWebPage.Image")));
            this.btnWebPage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebPage.Location = new System.Drawing.Point(294, 24);
            this.btnWebPage.Name = "btnWebPage";
            this.btnWebPage.Size = new System.Drawing.Size(100, 25);
            this.btnWebPage.TabIndex = 77;
            this.btnWebPage.Text = "Webside";
            this.btnWebPage.UseVisualStyleBackColor = true;
            this.btnWebPage.Click += new System.EventHandler(this.UiOnShowWebPage);
            // 
            // tb_DeviceSoftware
            // 
            this.tb_DeviceSoftware.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tb_DeviceSoftware.Location = new System.Drawing.Point(126, 114);
            this.tb_DeviceSoftware.Name = "tb_DeviceSoftware";
            this.tb_DeviceSoftware.Size = new System.Drawing.Size(163, 20);
            this.tb_DeviceSoftware.TabIndex = 76;
            this.tb_DeviceSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_UpdateStatus
            // 
            this.tb_UpdateStatus.Location = new System.Drawing.Point(294, 114);
            this.tb_UpdateStatus.Name = "tb_UpdateStatus";
            this.tb_UpdateStatus.ReadOnly = true;
            this.tb_UpdateStatus.Size = new System.Drawing.Size(42, 20);
            this.tb_UpdateStatus.TabIndex = 75;
            this.tb_UpdateStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // b_Update
            // 
            this.b_Update.Location = new System.Drawing.Point(341, 112);
            this.b_Update.Name = "b_Update";
            this.b_Update.Size = new System.Drawing.Size(53, 23);
            this.b_Update.TabIndex = 10;
            this.b_Update.Text = "Opdater";
            this.b_Update.UseVisualStyleBackColor = true;
            this.b_Update.Click += new System.EventHandler(this.UiOnUpdate);
            // 
            // p_IPAddressInfo
            // 
            this.p_IPAddressInfo.Controls.Add(this.tb_IPAddress);
            this.p_IPAddressInfo.Controls.Add(this.l_DynamicIP);
            this.p_IPAddressInfo.Controls.Add(this.l_IPPort);
            this.p_IPAddressInfo.Controls.Add(this.l_IPAddress);
            this.p_IPAddressInfo.Controls.Add(this.l_StaticIP);
            this.p_IPAddressInfo.Controls.Add(this.tb_IPPort);
            this.p_IPAddressInfo.Controls.Add(this.l_Netmask);
            this.p_IPAddressInfo.Controls.Add(this.l_Gateway);
            this.p_IPAddressInfo.Controls.Add(this.rb_DynamicIP);
            this.p_IPAddressInfo.Controls.Add(this.tb_IPNetmask);
            this.p_IPAddressInfo.Controls.Add(this.rb_StaticIP);
            this.p_IPAddressInfo.Controls.Add(this.tb_IPGateway);
            this.p_IPAddressInfo.Location = new System.Drawing.Point(3, 271);
            this.p_IPAddressInfo.Name = "p_IPAddressInfo";
            this.p_IPAddressInfo.Size = new System.Drawing.Size(372, 108);
            this.p_IPAddressInfo.TabIndex = 74;
            // 
            // tb_IPAddress
            // 
            this.tb_IPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tb_IPAddress.Location = new System.Drawing.Point(121, 25);
            this.tb_IPAddress.Name = "tb_IPAddress";
            this.tb_IPAddress.Size = new System.Drawing.Size(120, 20);
            this.tb_IPAddress.TabIndex = 73;
            this.tb_IPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_DynamicIP
            // 
            this.l_DynamicIP.AutoSize = true;
            this.l_DynamicIP.Location = new System.Drawing.Point(201, 4);
            this.l_DynamicIP.Name = "l_DynamicIP";
            this.l_DynamicIP.Size = new System.Drawing.Size(37, 13);
            this.l_DynamicIP.TabIndex = 72;
            this.l_DynamicIP.Text = "DHCP";
            // 
            // l_IPPort
            // 
            this.l_IPPort.AutoSize = true;
            this.l_IPPort.Location = new System.Drawing.Point(253, 27);
            this.l_IPPort.Name = "l_IPPort";
            this.l_IPPort.Size = new System.Drawing.Size(29, 13);
            this.l_IPPort.TabIndex = 12;
            this.l_IPPort.Text = "Port:";
            // 
            // l_IPAddress
            // 
            this.l_IPAddress.AutoSize = true;
            this.l_IPAddress.Location = new System.Drawing.Point(1, 28);
            this.l_IPAddress.Name = "l_IPAddress";
            this.l_IPAddress.Size = new System.Drawing.Size(60, 13);
            this.l_IPAddress.TabIndex = 13;
            this.l_IPAddress.Text = "IP-adresse:";
            // 
            // l_StaticIP
            // 
            this.l_StaticIP.AutoSize = true;
            this.l_StaticIP.Location = new System.Drawing.Point(141, 4);
            this.l_StaticIP.Name = "l_StaticIP";
            this.l_StaticIP.Size = new System.Drawing.Size(27, 13);
            this.l_StaticIP.TabIndex = 70;
            this.l_StaticIP.Text = "Fast";
            // 
            // tb_IPPort
            // 
            this.tb_IPPort.Location = new System.Drawing.Point(288, 25);
            this.tb_IPPort.Name = "tb_IPPort";
            this.tb_IPPort.ReadOnly = true;
            this.tb_IPPort.Size = new System.Drawing.Size(40, 20);
            this.tb_IPPort.TabIndex = 15;
            // 
            // l_Netmask
            // 
            this.l_Netmask.AutoSize = true;
            this.l_Netmask.Location = new System.Drawing.Point(1, 55);
            this.l_Netmask.Name = "l_Netmask";
            this.l_Netmask.Size = new System.Drawing.Size(58, 13);
            this.l_Netmask.TabIndex = 17;
            this.l_Netmask.Text = "Netmaske:";
            // 
            // l_Gateway
            // 
            this.l_Gateway.AutoSize = true;
            this.l_Gateway.Location = new System.Drawing.Point(1, 83);
            this.l_Gateway.Name = "l_Gateway";
            this.l_Gateway.Size = new System.Drawing.Size(52, 13);
            this.l_Gateway.TabIndex = 18;
            this.l_Gateway.Text = "Gateway:";
            // 
            // rb_DynamicIP
            // 
            this.rb_DynamicIP.AutoSize = true;
            this.rb_DynamicIP.Enabled = false;
            this.rb_DynamicIP.Location = new System.Drawing.Point(181, 4);
            this.rb_DynamicIP.Name = "rb_DynamicIP";
            this.rb_DynamicIP.Size = new System.Drawing.Size(14, 13);
            this.rb_DynamicIP.TabIndex = 67;
            this.rb_DynamicIP.UseVisualStyleBackColor = true;
            // 
            // tb_IPNetmask
            // 
            this.tb_IPNetmask.Location = new System.Drawing.Point(121, 52);
            this.tb_IPNetmask.Name = "tb_IPNetmask";
            this.tb_IPNetmask.ReadOnly = true;
            this.tb_IPNetmask.Size = new System.Drawing.Size(120, 20);
            this.tb_IPNetmask.TabIndex = 22;
            // 
            // rb_StaticIP
            // 
            this.rb_StaticIP.AutoSize = true;
            this.rb_StaticIP.Enabled = false;
            this.rb_StaticIP.Location = new System.Drawing.Point(121, 4);
            this.rb_StaticIP.Name = "rb_StaticIP";
            this.rb_StaticIP.Size = new System.Drawing.Size(14, 13);
            this.rb_StaticIP.TabIndex = 66;
            this.rb_StaticIP.UseVisualStyleBackColor = true;
            // 
            // tb_IPGateway
            // 
            this.tb_IPGateway.Location = new System.Drawing.Point(121, 80);
            this.tb_IPGateway.Name = "tb_IPGateway";
            this.tb_IPGateway.ReadOnly = true;
            this.tb_IPGateway.Size = new System.Drawing.Size(120, 20);
            this.tb_IPGateway.TabIndex = 23;
            // 
            // l_DynamicDNS
            // 
            this.l_DynamicDNS.AutoSize = true;
            this.l_DynamicDNS.Location = new System.Drawing.Point(206, 382);
            this.l_DynamicDNS.Name = "l_DynamicDNS";
            this.l_DynamicDNS.Size = new System.Drawing.Size(37, 13);
            this.l_DynamicDNS.TabIndex = 73;
            this.l_DynamicDNS.Text = "DHCP";
            // 
            // l_StaticDNS
            // 
            this.l_StaticDNS.AutoSize = true;
            this.l_StaticDNS.Location = new System.Drawing.Point(146, 382);
            this.l_StaticDNS.Name = "l_StaticDNS";
            this.l_StaticDNS.Size = new System.Drawing.Size(27, 13);
            this.l_StaticDNS.TabIndex = 71;
            this.l_StaticDNS.Text = "Fast";
            // 
            // rb_DynamicDNS
            // 
            this.rb_DynamicDNS.AutoSize = true;
            this.rb_DynamicDNS.Enabled = false;
            this.rb_DynamicDNS.Location = new System.Drawing.Point(186, 382);
            this.rb_DynamicDNS.Name = "rb_DynamicDNS";
            this.rb_DynamicDNS.Size = new System.Drawing.Size(14, 13);
            this.rb_DynamicDNS.TabIndex = 69;
            this.rb_DynamicDNS.UseVisualStyleBackColor = true;
            // 
            // rb_StaticDNS
            // 
            this.rb_StaticDNS.AutoSize = true;
            this.rb_StaticDNS.Enabled = false;
            this.rb_StaticDNS.Location = new System.Drawing.Point(126, 382);
            this.rb_StaticDNS.Name = "rb_StaticDNS";
            this.rb_StaticDNS.Size = new System.Drawing.Size(14, 13);
            this.rb_StaticDNS.TabIndex = 68;
            this.rb_StaticDNS.UseVisualStyleBackColor = true;
            // 
            // tb_DNSAddress
            // 
            this.tb_DNSAddress.Location = new System.Drawing.Point(126, 403);
            this.tb_DNSAddress.Name = "tb_DNSAddress";
            this.tb_DNSAddress.ReadOnly = true;
            this.tb_DNSAddress.Size = new System.Drawing.Size(210, 20);
            this.tb_DNSAddress.TabIndex = 65;
            // 
            // l_DNSAddress
            // 
            this.l_DNSAddress.AutoSize = true;
            this.l_DNSAddress.Location = new System.Drawing.Point(6, 406);
            this.l_DNSAddress.Name = "l_DNSAddress";
            this.l_DNSAddress.Size = new System.Drawing.Size(102, 13);
            this.l_DNSAddress.TabIndex = 64;
            this.l_DNSAddress.Text = "DNS-serveradresse:";
            // 
            // tb_RegisteredDNSName
            // 
            this.tb_RegisteredDNSName.Location = new System.Drawing.Point(126, 245);
            this.tb_RegisteredDNSName.Name = "tb_RegisteredDNSName";
            this.tb_RegisteredDNSName.ReadOnly = true;
            this.tb_RegisteredDNSName.Size = new System.Drawing.Size(210, 20);
            this.tb_RegisteredDNSName.TabIndex = 59;
            // 
            // l_RegisteredDNSName
            // 
            this.l_RegisteredDNSName.AutoSize = true;
            this.l_RegisteredDNSName.Location = new System.Drawing.Point(6, 248);
            this.l_RegisteredDNSName.Name = "l_RegisteredDNSName";
            this.l_RegisteredDNSName.Size = new System.Drawing.Size(114, 13);
            this.l_RegisteredDNSName.TabIndex = 58;
            this.l_RegisteredDNSName.Text = "Registreret DNS-navn:";
            // 
            // tb_RegisteredAddress
            // 
            this.tb_RegisteredAddress.Location = new System.Drawing.Point(126, 219);
            this.tb_RegisteredAddress.Name = "tb_RegisteredAddress";
            this.tb_RegisteredAddress.ReadOnly = true;
            this.tb_RegisteredAddress.Size = new System.Drawing.Size(210, 20);
            this.tb_RegisteredAddress.TabIndex = 57;
            // 
            // l_RegisteredAddress
            // 
            this.l_RegisteredAddress.AutoSize = true;
            this.l_RegisteredAddress.Location = new System.Drawing.Point(6, 222);
            this.l_RegisteredAddress.Name = "l_RegisteredAddress";
            this.l_RegisteredAddress.Size = new System.Drawing.Size(108, 13);
            this.l_RegisteredAddress.TabIndex = 56;
            this.l_RegisteredAddress.Text = "Registreringsadresse:";
            // 
            // tb_Domain
            // 
            this.tb_Domain.Location = new System.Drawing.Point(126, 193);
            this.tb_Domain.Name = "tb_Domain";
            this.tb_Domain.ReadOnly = true;
            this.tb_Domain.Size = new System.Drawing.Size(210, 20);
            this.tb_Domain.TabIndex = 55;
            // 
            // l_Domain
            // 
            this.l_Domain.AutoSize = true;
            this.l_Domain.Location = new System.Drawing.Point(6, 196);
            this.l_Domain.Name = "l_Domain";
            this.l_Domain.Size = new System.Drawing.Size(91, 13);
            this.l_Domain.TabIndex = 54;
            this.l_Domain.Text = "Angivet domæne:";
            // 
            // tb_Hostname
            // 
            this.tb_Hostname.Location = new System.Drawing.Point(126, 167);
            this.tb_Hostname.Name = "tb_Hostname";
            this.tb_Hostname.ReadOnly = true;
            this.tb_Hostname.Size = new System.Drawing.Size(210, 20);
            this.tb_Hostname.TabIndex = 53;
            // 
            // l_Hostname
            // 
            this.l_Hostname.AutoSize = true;
            this.l_Hostname.Location = new System.Drawing.Point(6, 170);
            this.l_Hostname.Name = "l_Hostname";
            this.l_Hostname.Size = new System.Drawing.Size(56, 13);
            this.l_Hostname.TabIndex = 52;
            this.l_Hostname.Text = "Hostnavn:";
            // 
            // tb_DeviceType
            // 
            this.tb_DeviceType.Location = new System.Drawing.Point(126, 88);
            this.tb_DeviceType.Name = "tb_DeviceType";
            this.tb_DeviceType.ReadOnly = true;
            this.tb_DeviceType.Size = new System.Drawing.Size(120, 20);
            this.tb_DeviceType.TabIndex = 51;
            // 
            // l_DeviceType
            // 
            this.l_DeviceType.AutoSize = true;
            this.l_DeviceType.Location = new System.Drawing.Point(6, 91);
            this.l_DeviceType.Name = "l_DeviceType";
            this.l_DeviceType.Size = new System.Drawing.Size(34, 13);
            this.l_DeviceType.TabIndex = 50;
            this.l_DeviceType.Text = "Type:";
            // 
            // tb_ComLastUpdate
            // 
            this.tb_ComLastUpdate.Location = new System.Drawing.Point(126, 27);
            this.tb_ComLastUpdate.Name = "tb_ComLastUpdate";
            this.tb_ComLastUpdate.ReadOnly = true;
            this.tb_ComLastUpdate.Size = new System.Drawing.Size(159, 20);
            this.tb_ComLastUpdate.TabIndex = 48;
            // 
            // l_ComLastUpdate
            // 
            this.l_ComLastUpdate.AutoSize = true;
            this.l_ComLastUpdate.Location = new System.Drawing.Point(6, 30);
            this.l_ComLastUpdate.Name = "l_ComLastUpdate";
            this.l_ComLastUpdate.Size = new System.Drawing.Size(81, 13);
            this.l_ComLastUpdate.TabIndex = 47;
            this.l_ComLastUpdate.Text = "Sidst opdateret:";
            // 
            // tb_UpstreamBytesSent
            // 
            this.tb_UpstreamBytesSent.Location = new System.Drawing.Point(236, 512);
            this.tb_UpstreamBytesSent.Name = "tb_UpstreamBytesSent";
            this.tb_UpstreamBytesSent.ReadOnly = true;
            this.tb_UpstreamBytesSent.Size = new System.Drawing.Size(100, 20);
            this.tb_UpstreamBytesSent.TabIndex = 41;
            this.tb_UpstreamBytesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_Bytes
            // 
            this.l_Bytes.AutoSize = true;
            this.l_Bytes.Location = new System.Drawing.Point(233, 492);
            this.l_Bytes.Name = "l_Bytes";
            this.l_Bytes.Size = new System.Drawing.Size(36, 13);
            this.l_Bytes.TabIndex = 40;
            this.l_Bytes.Text = "Bytes:";
            // 
            // l_Packets
            // 
            this.l_Packets.AutoSize = true;
            this.l_Packets.Location = new System.Drawing.Point(123, 492);
            this.l_Packets.Name = "l_Packets";
            this.l_Packets.Size = new System.Drawing.Size(44, 13);
            this.l_Packets.TabIndex = 39;
            this.l_Packets.Text = "Pakker:";
            // 
            // l_DownstreamReceived
            // 
            this.l_DownstreamReceived.AutoSize = true;
            this.l_DownstreamReceived.Location = new System.Drawing.Point(6, 593);
            this.l_DownstreamReceived.Name = "l_DownstreamReceived";
            this.l_DownstreamReceived.Size = new System.Drawing.Size(113, 13);
            this.l_DownstreamReceived.TabIndex = 38;
            this.l_DownstreamReceived.Text = "Downstream received:";
            // 
            // l_DownstreamSent
            // 
            this.l_DownstreamSent.AutoSize = true;
            this.l_DownstreamSent.Location = new System.Drawing.Point(6, 567);
            this.l_DownstreamSent.Name = "l_DownstreamSent";
            this.l_DownstreamSent.Size = new System.Drawing.Size(92, 13);
            this.l_DownstreamSent.TabIndex = 37;
            this.l_DownstreamSent.Text = "Downstream sent:";
            // 
            // tb_DownstreamBytesReceived
            // 
            this.tb_DownstreamBytesReceived.Location = new System.Drawing.Point(236, 590);
            this.tb_DownstreamBytesReceived.Name = "tb_DownstreamBytesReceived";
            this.tb_DownstreamBytesReceived.ReadOnly = true;
            this.tb_DownstreamBytesReceived.Size = new System.Drawing.Size(100, 20);
            this.tb_DownstreamBytesReceived.TabIndex = 36;
            this.tb_DownstreamBytesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamBytesReceived
            // 
            this.tb_UpstreamBytesReceived.Location = new System.Drawing.Point(236, 538);
            this.tb_UpstreamBytesReceived.Name = "tb_UpstreamBytesReceived";
            this.tb_UpstreamBytesReceived.ReadOnly = true;
            this.tb_UpstreamBytesReceived.Size = new System.Drawing.Size(100, 20);
            this.tb_UpstreamBytesReceived.TabIndex = 35;
            this.tb_UpstreamBytesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamBytesSent
            // 
            this.tb_DownstreamBytesSent.Location = new System.Drawing.Point(236, 564);
            this.tb_DownstreamBytesSent.Name = "tb_DownstreamBytesSent";
            this.tb_DownstreamBytesSent.ReadOnly = true;
            this.tb_DownstreamBytesSent.Size = new System.Drawing.Size(100, 20);
            this.tb_DownstreamBytesSent.TabIndex = 34;
            this.tb_DownstreamBytesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamPackagesReceived
            // 
            this.tb_DownstreamPackagesReceived.Location = new System.Drawing.Point(126, 590);
            this.tb_DownstreamPackagesReceived.Name = "tb_DownstreamPackagesReceived";
            this.tb_DownstreamPackagesReceived.ReadOnly = true;
            this.tb_DownstreamPackagesReceived.Size = new System.Drawing.Size(87, 20);
            this.tb_DownstreamPackagesReceived.TabIndex = 32;
            this.tb_DownstreamPackagesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamPackagesSent
            // 
            this.tb_DownstreamPackagesSent.Location = new System.Drawing.Point(126, 564);
            this.tb_DownstreamPackagesSent.Name = "tb_DownstreamPackagesSent";
            this.tb_DownstreamPackagesSent.ReadOnly = true;
            this.tb_DownstreamPackagesSent.Size = new System.Drawing.Size(87, 20);
            this.tb_DownstreamPackagesSent.TabIndex = 31;
            this.tb_DownstreamPackagesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_UpstreamReceived
            // 
            this.l_UpstreamReceived.AutoSize = true;
            this.l_UpstreamReceived.Location = new System.Drawing.Point(6, 541);
            this.l_UpstreamReceived.Name = "l_UpstreamReceived";
            this.l_UpstreamReceived.Size = new System.Drawing.Size(99, 13);
            this.l_UpstreamReceived.TabIndex = 30;
            this.l_UpstreamReceived.Text = "Upstream received:";
            // 
            // tb_UpstreamPackagesReceived
            // 
            this.tb_UpstreamPackagesReceived.Location = new System.Drawing.Point(126, 538);
            this.tb_UpstreamPackagesReceived.Name = "tb_UpstreamPackagesReceived";
            this.tb_UpstreamPackagesReceived.ReadOnly = true;
            this.tb_UpstreamPackagesReceived.Size = new System.Drawing.Size(87, 20);
            this.tb_UpstreamPackagesReceived.TabIndex = 29;
            this.tb_UpstreamPackagesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamPackagesSent
            // 
            this.tb_UpstreamPackagesSent.Location = new System.Drawing.Point(126, 512);
            this.tb_UpstreamPackagesSent.Name = "tb_UpstreamPackagesSent";
            this.tb_UpstreamPackagesSent.ReadOnly = true;
            this.tb_UpstreamPackagesSent.Size = new System.Drawing.Size(87, 20);
            this.tb_UpstreamPackagesSent.TabIndex = 28;
            this.tb_UpstreamPackagesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_UpstreamSent
            // 
            this.l_UpstreamSent.AutoSize = true;
            this.l_UpstreamSent.Location = new System.Drawing.Point(6, 515);
            this.l_UpstreamSent.Name = "l_UpstreamSent";
            this.l_UpstreamSent.Size = new System.Drawing.Size(78, 13);
            this.l_UpstreamSent.TabIndex = 27;
            this.l_UpstreamSent.Text = "Upstream sent:";
            // 
            // tb_Uptime
            // 
            this.tb_Uptime.Location = new System.Drawing.Point(126, 460);
            this.tb_Uptime.Name = "tb_Uptime";
            this.tb_Uptime.ReadOnly = true;
            this.tb_Uptime.Size = new System.Drawing.Size(210, 20);
            this.tb_Uptime.TabIndex = 26;
            // 
            // tb_Time
            // 
            this.tb_Time.Location = new System.Drawing.Point(126, 432);
            this.tb_Time.Name = "tb_Time";
            this.tb_Time.ReadOnly = true;
            this.tb_Time.Size = new System.Drawing.Size(210, 20);
            this.tb_Time.TabIndex = 25;
            // 
            // l_Uptime
            // 
            this.l_Uptime.AutoSize = true;
            this.l_Uptime.Location = new System.Drawing.Point(6, 463);
            this.l_Uptime.Name = "l_Uptime";
            this.l_Uptime.Size = new System.Drawing.Size(47, 13);
            this.l_Uptime.TabIndex = 21;
            this.l_Uptime.Text = "Oppetid:";
            // 
            // l_Time
            // 
            this.l_Time.AutoSize = true;
            this.l_Time.Location = new System.Drawing.Point(6, 435);
            this.l_Time.Name = "l_Time";
            this.l_Time.Size = new System.Drawing.Size(66, 13);
            this.l_Time.TabIndex = 20;
            this.l_Time.Text = "Device time:";
            // 
            // l_Software
            // 
            this.l_Software.AutoSize = true;
            this.l_Software.Location = new System.Drawing.Point(6, 119);
            this.l_Software.Name = "l_Software";
            this.l_Software.Size = new System.Drawing.Size(52, 13);
            this.l_Software.TabIndex = 19;
            this.l_Software.Text = "Software:";
            // 
            // tb_ServerName
            // 
            this.tb_ServerName.Location = new System.Drawing.Point(126, 141);
            this.tb_ServerName.Name = "tb_ServerName";
            this.tb_ServerName.ReadOnly = true;
            this.tb_ServerName.Size = new System.Drawing.Size(210, 20);
            this.tb_ServerName.TabIndex = 14;
            // 
            // l_ServerName
            // 
            this.l_ServerName.AutoSize = true;
            this.l_ServerName.Location = new System.Drawing.Point(6, 144);
            this.l_ServerName.Name = "l_ServerName";
            this.l_ServerName.Size = new System.Drawing.Size(64, 13);
            this.l_ServerName.TabIndex = 11;
            this.l_ServerName.Text = "Beskrivelse:";
            // 
            // b_Reset
            // 
            this.b_Reset.Location = new System.Drawing.Point(341, 57);
            this.b_Reset.Name = "b_Reset";
            this.b_Reset.Size = new System.Drawing.Size(53, 23);
            this.b_Reset.TabIndex = 10;
            this.b_Reset.Text = "Nulstil";
            this.b_Reset.UseVisualStyleBackColor = true;
            this.b_Reset.Click += new System.EventHandler(this.UiOnReset);
            // 
            // tb_PingMin
            // 
            this.tb_PingMin.Location = new System.Drawing.Point(210, 59);
            this.tb_PingMin.Name = "tb_PingMin";
            this.tb_PingMin.ReadOnly = true;
            this.tb_PingMin.Size = new System.Drawing.Size(39, 20);
            this.tb_PingMin.TabIndex = 9;
            // 
            // tb_PingMax
            // 
            this.tb_PingMax.Location = new System.Drawing.Point(294, 59);
            this.tb_PingMax.Name = "tb_PingMax";
            this.tb_PingMax.ReadOnly = true;
            this.tb_PingMax.Size = new System.Drawing.Size(42, 20);
            this.tb_PingMax.TabIndex = 8;
            // 
            // l_PingMax
            // 
            this.l_PingMax.AutoSize = true;
            this.l_PingMax.Location = new System.Drawing.Point(258, 62);
            this.l_PingMax.Name = "l_PingMax";
            this.l_PingMax.Size = new System.Drawing.Size(30, 13);
            this.l_PingMax.TabIndex = 7;
            this.l_PingMax.Text = "Max:";
            // 
            // l_PingMin
            // 
            this.l_PingMin.AutoSize = true;
            this.l_PingMin.Location = new System.Drawing.Point(177, 62);
            this.l_PingMin.Name = "l_PingMin";
            this.l_PingMin.Size = new System.Drawing.Size(27, 13);
            this.l_PingMin.TabIndex = 6;
            this.l_PingMin.Text = "Min:";
            // 
            // tb_PingTime
            // 
            this.tb_PingTime.Location = new System.Drawing.Point(126, 59);
            this.tb_PingTime.Name = "tb_PingTime";
            this.tb_PingTime.ReadOnly = true;
            this.tb_PingTime.Size = new System.Drawing.Size(39, 20);
            this.tb_PingTime.TabIndex = 5;
            // 
            // l_PingTime
            // 
            this.l_PingTime.AutoSize = true;
            this.l_PingTime.Location = new System.Drawing.Point(6, 62);
            this.l_PingTime.Name = "l_PingTime";
            this.l_PingTime.Size = new System.Drawing.Size(101, 13);
            this.l_PingTime.TabIndex = 4;
            this.l_PingTime.Text = "Pingtid (RTT)   [ms]:";
            // 
            // dcIPDeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_DeviceInfo);
            this.Name = "dcIPDeviceInfo";
            this.Size = new System.Drawing.Size(406, 630);
            this.gb_DeviceInfo.ResumeLayout(false);
            this.gb_DeviceInfo.PerformLayout();
            this.p_IPAddressInfo.ResumeLayout(false);
            this.p_IPAddressInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
