namespace Syvoto.UniLock.AdgangsEditor
{
    partial class PollerOverview
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer sc_PollerOverview;
        private System.Windows.Forms.GroupBox gb_Filter;
        private System.Windows.Forms.CheckBox cb_FilterUnknownStatus;
        private System.Windows.Forms.CheckBox cb_FilterNotPolled;
        private System.Windows.Forms.CheckBox cb_FilterOffline;
        private System.Windows.Forms.CheckBox cb_FilterOnline;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_FilterOffline;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_FilterOnline;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_FilterUnknownStatus;
        private System.Windows.Forms.ImageList imgListNodes;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_FilterNotPolled;
        private System.Windows.Forms.TreeView tv_Overview;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionIPTimed uc_TimedIPLocalityConnection;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem uc_LocalityConnectionHayesModem;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem uc_LocalityConnectionCV17;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityModem uc_TimedModemLocality;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityCOM uc_COMLocality;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.ControlUnit.DWControlPoint m_UcControlPoint;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityIP uc_IPLocality;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityIPTimed uc_TimedIPLocality;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityUSB uc_USBLocality;
        private Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.NoView uc_NoView;
        private System.Windows.Forms.SplitContainer sc_Overview;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel uc_AccessRestrictable;
        private System.Windows.Forms.Button btnLocalityCheckPointJump;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PollerOverview));
            this.sc_PollerOverview = new System.Windows.Forms.SplitContainer();
            this.sc_Overview = new System.Windows.Forms.SplitContainer();
            this.btnLocalityCheckPointJump = new System.Windows.Forms.Button();
            this.gb_Filter = new System.Windows.Forms.GroupBox();
            this.si_FilterUnknownStatus = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.si_FilterNotPolled = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.si_FilterOffline = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.si_FilterOnline = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.cb_FilterUnknownStatus = new System.Windows.Forms.CheckBox();
            this.cb_FilterNotPolled = new System.Windows.Forms.CheckBox();
            this.cb_FilterOffline = new System.Windows.Forms.CheckBox();
            this.cb_FilterOnline = new System.Windows.Forms.CheckBox();
            this.tv_Overview = new System.Windows.Forms.TreeView();
            this.uc_AccessRestrictable = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.uc_COMLocality = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityCOM();
            this.uc_USBLocality = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityUSB();
            this.uc_TimedIPLocalityConnection = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionIPTimed();
            this.uc_LocalityConnectionHayesModem = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem();
            this.uc_LocalityConnectionCV17 = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem();
            this.uc_TimedModemLocality = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityModem();
            this.uc_TimedIPLocality = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityIPTimed();
            this.uc_IPLocality = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality.DWLocalityIP();
            this.m_UcControlPoint = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.ControlUnit.DWControlPoint();
            this.uc_NoView = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.NoView();
            this.imgListNodes = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sc_PollerOverview)).BeginInit();
            this.sc_PollerOverview.Panel1.SuspendLayout();
            this.sc_PollerOverview.Panel2.SuspendLayout();
            this.sc_PollerOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_Overview)).BeginInit();
            this.sc_Overview.Panel1.SuspendLayout();
            this.sc_Overview.Panel2.SuspendLayout();
            this.sc_Overview.SuspendLayout();
            this.gb_Filter.SuspendLayout();
            this.uc_AccessRestrictable.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // sc_PollerOverview
            // 
            this.sc_PollerOverview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sc_PollerOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_PollerOverview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_PollerOverview.Location = new System.Drawing.Point(0, 0);
            this.sc_PollerOverview.Margin = new System.Windows.Forms.Padding(0);
            this.sc_PollerOverview.Name = "sc_PollerOverview";
            // 
            // sc_PollerOverview.Panel1
            // 
            this.sc_PollerOverview.Panel1.Controls.Add(this.sc_Overview);
            this.sc_PollerOverview.Panel1MinSize = 270;
            // 
            // sc_PollerOverview.Panel2
            // 
            this.sc_PollerOverview.Panel2.AutoScroll = true;
            this.sc_PollerOverview.Panel2.AutoScrollMinSize = new System.Drawing.Size(748, 815);
            this.sc_PollerOverview.Panel2.Controls.Add(this.uc_AccessRestrictable);
            this.sc_PollerOverview.Size = new System.Drawing.Size(1054, 1056);
            this.sc_PollerOverview.SplitterDistance = 270;
            this.sc_PollerOverview.TabIndex = 0;
            // 
            // sc_Overview
            // 
            this.sc_Overview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_Overview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_Overview.IsSplitterFixed = true;
            this.sc_Overview.Location = new System.Drawing.Point(0, 0);
            this.sc_Overview.Name = "sc_Overview";
            this.sc_Overview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc_Overview.Panel1
            // 
            this.sc_Overview.Panel1.Controls.Add(this.btnLocalityCheckPointJump);
            this.sc_Overview.Panel1.Controls.Add(this.gb_Filter);
            // 
            // sc_Overview.Panel2
            // 
            this.sc_Overview.Panel2.Controls.Add(this.tv_Overview);
            this.sc_Overview.Size = new System.Drawing.Size(268, 1054);
            this.sc_Overview.SplitterDistance = 90;
            this.sc_Overview.TabIndex = 0;
            // 
            // btnLocalityCheckPointJump
            // 
            this.btnLocalityCheckPointJump.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLocalityCheckPointJump.Location = new System.Drawing.Point(241, 56);
            this.btnLocalityCheckPointJump.Name = "btnLocalityCheckPointJump";
            this.btnLocalityCheckPointJump.Size = new System.Drawing.Size(24, 24);
            this.btnLocalityCheckPointJump.TabIndex = 8;
            this.btnLocalityCheckPointJump.UseVisualStyleBackColor = true;
            this.btnLocalityCheckPointJump.Click += new System.EventHandler(this.btnLocalityCheckPointJump_Click);
            // 
            // gb_Filter
            // 
            this.gb_Filter.Controls.Add(this.si_FilterUnknownStatus);
            this.gb_Filter.Controls.Add(this.si_FilterNotPolled);
            this.gb_Filter.Controls.Add(this.si_FilterOffline);
            this.gb_Filter.Controls.Add(this.si_FilterOnline);
            this.gb_Filter.Controls.Add(this.cb_FilterUnknownStatus);
            this.gb_Filter.Controls.Add(this.cb_FilterNotPolled);
            this.gb_Filter.Controls.Add(this.cb_FilterOffline);
            this.gb_Filter.Controls.Add(this.cb_FilterOnline);
            this.gb_Filter.Location = new System.Drawing.Point(11, 6);
            this.gb_Filter.Name = "gb_Filter";
            this.gb_Filter.Size = new System.Drawing.Size(218, 74);
            this.gb_Filter.TabIndex = 0;
            this.gb_Filter.TabStop = false;
            this.gb_Filter.Text = "K-punkter";
            // 
            // si_FilterUnknownStatus
            // 
            this.si_FilterUnknownStatus.ColorOffline = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorOnline = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorUnknown = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorWaiting = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_FilterUnknownStatus.Location = new System.Drawing.Point(101, 50);
            this.si_FilterUnknownStatus.Name = "si_FilterUnknownStatus";
            this.si_FilterUnknownStatus.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
            this.si_FilterUnknownStatus.Size = new System.Drawing.Size(9, 9);
            this.si_FilterUnknownStatus.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Undefined;
            this.si_FilterUnknownStatus.TabIndex = 7;
            this.si_FilterUnknownStatus.Text = "si_FilterUnknownStatus";
            this.si_FilterUnknownStatus.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Output;
            this.si_FilterUnknownStatus.Waiting = false;
            // 
            // si_FilterNotPolled
            // 
            this.si_FilterNotPolled.ColorOffline = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorOnline = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorUnknown = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.ColorWaiting = System.Drawing.Color.Yellow;
            this.si_FilterNotPolled.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_FilterNotPolled.Location = new System.Drawing.Point(101, 24);
            this.si_FilterNotPolled.Name = "si_FilterNotPolled";
            this.si_FilterNotPolled.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
            this.si_FilterNotPolled.Size = new System.Drawing.Size(9, 9);
            this.si_FilterNotPolled.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.InputChanged;
            this.si_FilterNotPolled.TabIndex = 6;
            this.si_FilterNotPolled.Text = "si_FilterNotPolled";
            this.si_FilterNotPolled.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Output;
            this.si_FilterNotPolled.Waiting = true;
            // 
            // si_FilterOffline
            // 
            this.si_FilterOffline.ColorOffline = System.Drawing.Color.Red;
            this.si_FilterOffline.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorOnline = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorUnknown = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorWaiting = System.Drawing.Color.Empty;
            this.si_FilterOffline.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_FilterOffline.Location = new System.Drawing.Point(17, 50);
            this.si_FilterOffline.Name = "si_FilterOffline";
            this.si_FilterOffline.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
            this.si_FilterOffline.Size = new System.Drawing.Size(9, 9);
            this.si_FilterOffline.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.InputChanged;
            this.si_FilterOffline.TabIndex = 5;
            this.si_FilterOffline.Text = "si_FilterOffline";
            this.si_FilterOffline.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Output;
            this.si_FilterOffline.Waiting = false;
            // 
            // si_FilterOnline
            // 
            this.si_FilterOnline.ColorOffline = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorOnline = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.si_FilterOnline.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorUnknown = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorWaiting = System.Drawing.Color.Empty;
            this.si_FilterOnline.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_FilterOnline.Location = new System.Drawing.Point(17, 24);
            this.si_FilterOnline.Name = "si_FilterOnline";
            this.si_FilterOnline.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
            this.si_FilterOnline.Size = new System.Drawing.Size(9, 9);
            this.si_FilterOnline.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.InputchangedAndPolled;
            this.si_FilterOnline.TabIndex = 4;
            this.si_FilterOnline.Text = "si_FilterOnline";
            this.si_FilterOnline.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Output;
            this.si_FilterOnline.Waiting = false;
            // 
            // cb_FilterUnknownStatus
            // 
            this.cb_FilterUnknownStatus.AutoSize = true;
            this.cb_FilterUnknownStatus.Checked = true;
            this.cb_FilterUnknownStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FilterUnknownStatus.Location = new System.Drawing.Point(116, 48);
            this.cb_FilterUnknownStatus.Name = "cb_FilterUnknownStatus";
            this.cb_FilterUnknownStatus.Size = new System.Drawing.Size(67, 17);
            this.cb_FilterUnknownStatus.TabIndex = 3;
            this.cb_FilterUnknownStatus.Text = "Ukendte";
            this.cb_FilterUnknownStatus.UseVisualStyleBackColor = true;
            this.cb_FilterUnknownStatus.Click += new System.EventHandler(this.OnChangeTreeFilter);
            // 
            // cb_FilterNotPolled
            // 
            this.cb_FilterNotPolled.AutoSize = true;
            this.cb_FilterNotPolled.Checked = true;
            this.cb_FilterNotPolled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FilterNotPolled.Location = new System.Drawing.Point(116, 22);
            this.cb_FilterNotPolled.Name = "cb_FilterNotPolled";
            this.cb_FilterNotPolled.Size = new System.Drawing.Size(84, 17);
            this.cb_FilterNotPolled.TabIndex = 2;
            this.cb_FilterNotPolled.Text = "Ikke pollede";
            this.cb_FilterNotPolled.UseVisualStyleBackColor = true;
            this.cb_FilterNotPolled.Click += new System.EventHandler(this.OnChangeTreeFilter);
            // 
            // cb_FilterOffline
            // 
            this.cb_FilterOffline.AutoSize = true;
            this.cb_FilterOffline.Checked = true;
            this.cb_FilterOffline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FilterOffline.Location = new System.Drawing.Point(31, 48);
            this.cb_FilterOffline.Name = "cb_FilterOffline";
            this.cb_FilterOffline.Size = new System.Drawing.Size(59, 17);
            this.cb_FilterOffline.TabIndex = 1;
            this.cb_FilterOffline.Text = "Off-line";
            this.cb_FilterOffline.UseVisualStyleBackColor = true;
            this.cb_FilterOffline.Click += new System.EventHandler(this.OnChangeTreeFilter);
            // 
            // cb_FilterOnline
            // 
            this.cb_FilterOnline.AutoSize = true;
            this.cb_FilterOnline.Checked = true;
            this.cb_FilterOnline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FilterOnline.Location = new System.Drawing.Point(31, 22);
            this.cb_FilterOnline.Name = "cb_FilterOnline";
            this.cb_FilterOnline.Size = new System.Drawing.Size(59, 17);
            this.cb_FilterOnline.TabIndex = 0;
            this.cb_FilterOnline.Text = "On-line";
            this.cb_FilterOnline.UseVisualStyleBackColor = true;
            this.cb_FilterOnline.Click += new System.EventHandler(this.OnChangeTreeFilter);
            // 
            // tv_Overview
            // 
            this.tv_Overview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_Overview.FullRowSelect = true;
            this.tv_Overview.HideSelection = false;
            this.tv_Overview.ItemHeight = 18;
            this.tv_Overview.Location = new System.Drawing.Point(0, 0);
            this.tv_Overview.Name = "tv_Overview";
            this.tv_Overview.Size = new System.Drawing.Size(268, 960);
            this.tv_Overview.TabIndex = 0;
            // 
            // uc_AccessRestrictable
            // 
            this.uc_AccessRestrictable.AutoSize = true;
            this.uc_AccessRestrictable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // uc_AccessRestrictable.ClientArea
            // 
            this.uc_AccessRestrictable.ClientArea.AutoSize = true;
            this.uc_AccessRestrictable.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_COMLocality);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_USBLocality);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_TimedIPLocalityConnection);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_LocalityConnectionHayesModem);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_LocalityConnectionCV17);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_TimedModemLocality);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_TimedIPLocality);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_IPLocality);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.m_UcControlPoint);
            this.uc_AccessRestrictable.ClientArea.Controls.Add(this.uc_NoView);
            this.uc_AccessRestrictable.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_AccessRestrictable.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.uc_AccessRestrictable.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.uc_AccessRestrictable.ClientArea.Name = "ClientArea";
            this.uc_AccessRestrictable.ClientArea.Size = new System.Drawing.Size(760, 1071);
            this.uc_AccessRestrictable.ClientArea.TabIndex = 0;
            this.uc_AccessRestrictable.ClientAreaAutoScroll = false;
            this.uc_AccessRestrictable.ClientAreaAutoSize = true;
            this.uc_AccessRestrictable.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_AccessRestrictable.Location = new System.Drawing.Point(0, 0);
            this.uc_AccessRestrictable.Name = "uc_AccessRestrictable";
            this.uc_AccessRestrictable.Size = new System.Drawing.Size(760, 1071);
            this.uc_AccessRestrictable.TabIndex = 0;
            // 
            // uc_COMLocality
            // 
            this.uc_COMLocality.ActiveOID = ((long)(0));
            this.uc_COMLocality.AutoScroll = true;
            this.uc_COMLocality.AutoSize = true;
            this.uc_COMLocality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_COMLocality.Datasource = null;
            this.uc_COMLocality.Location = new System.Drawing.Point(0, 0);
            this.uc_COMLocality.Name = "uc_COMLocality";
            this.uc_COMLocality.Size = new System.Drawing.Size(757, 431);
            this.uc_COMLocality.TabIndex = 8;
            this.uc_COMLocality.TabStop = false;
            this.uc_COMLocality.UpdatingWindow = false;
            this.uc_COMLocality.Visible = false;
            // 
            // uc_USBLocality
            // 
            this.uc_USBLocality.ActiveOID = ((long)(0));
            this.uc_USBLocality.AutoSize = true;
            this.uc_USBLocality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_USBLocality.Datasource = null;
            this.uc_USBLocality.Location = new System.Drawing.Point(0, 0);
            this.uc_USBLocality.Name = "uc_USBLocality";
            this.uc_USBLocality.Size = new System.Drawing.Size(757, 545);
            this.uc_USBLocality.TabIndex = 7;
            this.uc_USBLocality.TabStop = false;
            this.uc_USBLocality.UpdatingWindow = false;
            this.uc_USBLocality.Visible = false;
            // 
            // uc_TimedIPLocalityConnection
            // 
            this.uc_TimedIPLocalityConnection.ActiveOID = ((long)(0));
            this.uc_TimedIPLocalityConnection.AutoScroll = true;
            this.uc_TimedIPLocalityConnection.AutoSize = true;
            this.uc_TimedIPLocalityConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_TimedIPLocalityConnection.ConnectionMetode = Syvoto.UniLock.Common.Types.DataContracts.Enums.LocalityConnectionType.Lan;
            this.uc_TimedIPLocalityConnection.Datasource = null;
            this.uc_TimedIPLocalityConnection.Location = new System.Drawing.Point(0, 0);
            this.uc_TimedIPLocalityConnection.Name = "uc_TimedIPLocalityConnection";
            this.uc_TimedIPLocalityConnection.Size = new System.Drawing.Size(757, 478);
            this.uc_TimedIPLocalityConnection.TabIndex = 6;
            this.uc_TimedIPLocalityConnection.UpdatingWindow = false;
            this.uc_TimedIPLocalityConnection.Visible = false;
            // 
            // uc_LocalityConnectionHayesModem
            // 
            this.uc_LocalityConnectionHayesModem.ActiveOID = ((long)(0));
            this.uc_LocalityConnectionHayesModem.AutoScroll = true;
            this.uc_LocalityConnectionHayesModem.AutoSize = true;
            this.uc_LocalityConnectionHayesModem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_LocalityConnectionHayesModem.Datasource = null;
            this.uc_LocalityConnectionHayesModem.LocalityConnectionType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem.TimedModemLocalityConnectionType.Hayes;
            this.uc_LocalityConnectionHayesModem.Location = new System.Drawing.Point(0, 0);
            this.uc_LocalityConnectionHayesModem.Name = "uc_LocalityConnectionHayesModem";
            this.uc_LocalityConnectionHayesModem.Size = new System.Drawing.Size(757, 761);
            this.uc_LocalityConnectionHayesModem.TabIndex = 5;
            this.uc_LocalityConnectionHayesModem.UpdatingWindow = false;
            this.uc_LocalityConnectionHayesModem.Visible = false;
            // 
            // uc_LocalityConnectionCV17
            // 
            this.uc_LocalityConnectionCV17.ActiveOID = ((long)(0));
            this.uc_LocalityConnectionCV17.AutoScroll = true;
            this.uc_LocalityConnectionCV17.AutoSize = true;
            this.uc_LocalityConnectionCV17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_LocalityConnectionCV17.Datasource = null;
            this.uc_LocalityConnectionCV17.LocalityConnectionType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection.DWLocalityConnectionModem.TimedModemLocalityConnectionType.CV17;
            this.uc_LocalityConnectionCV17.Location = new System.Drawing.Point(0, 0);
            this.uc_LocalityConnectionCV17.Name = "uc_LocalityConnectionCV17";
            this.uc_LocalityConnectionCV17.Size = new System.Drawing.Size(757, 1068);
            this.uc_LocalityConnectionCV17.TabIndex = 5;
            this.uc_LocalityConnectionCV17.UpdatingWindow = false;
            this.uc_LocalityConnectionCV17.Visible = false;
            // 
            // uc_TimedModemLocality
            // 
            this.uc_TimedModemLocality.ActiveOID = ((long)(0));
            this.uc_TimedModemLocality.AutoSize = true;
            this.uc_TimedModemLocality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_TimedModemLocality.Datasource = null;
            this.uc_TimedModemLocality.Location = new System.Drawing.Point(0, 0);
            this.uc_TimedModemLocality.Name = "uc_TimedModemLocality";
            this.uc_TimedModemLocality.Size = new System.Drawing.Size(757, 825);
            this.uc_TimedModemLocality.TabIndex = 4;
            this.uc_TimedModemLocality.UpdatingWindow = false;
            this.uc_TimedModemLocality.Visible = false;
            // 
            // uc_TimedIPLocality
            // 
            this.uc_TimedIPLocality.ActiveOID = ((long)(0));
            this.uc_TimedIPLocality.AutoSize = true;
            this.uc_TimedIPLocality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_TimedIPLocality.Datasource = null;
            this.uc_TimedIPLocality.Location = new System.Drawing.Point(0, 0);
            this.uc_TimedIPLocality.Name = "uc_TimedIPLocality";
            this.uc_TimedIPLocality.Size = new System.Drawing.Size(757, 956);
            this.uc_TimedIPLocality.TabIndex = 3;
            this.uc_TimedIPLocality.TabStop = false;
            this.uc_TimedIPLocality.UpdatingWindow = false;
            this.uc_TimedIPLocality.Visible = false;
            // 
            // uc_IPLocality
            // 
            this.uc_IPLocality.ActiveOID = ((long)(0));
            this.uc_IPLocality.AutoSize = true;
            this.uc_IPLocality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_IPLocality.Datasource = null;
            this.uc_IPLocality.Location = new System.Drawing.Point(0, 0);
            this.uc_IPLocality.Name = "uc_IPLocality";
            this.uc_IPLocality.Size = new System.Drawing.Size(757, 769);
            this.uc_IPLocality.TabIndex = 2;
            this.uc_IPLocality.TabStop = false;
            this.uc_IPLocality.UpdatingWindow = false;
            this.uc_IPLocality.Visible = false;
            // 
            // m_UcControlPoint
            // 
            this.m_UcControlPoint.ActiveOID = ((long)(0));
            this.m_UcControlPoint.AutoSize = true;
            this.m_UcControlPoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_UcControlPoint.Datasource = null;
            this.m_UcControlPoint.Location = new System.Drawing.Point(0, 0);
            this.m_UcControlPoint.Name = "m_UcControlPoint";
            this.m_UcControlPoint.Size = new System.Drawing.Size(743, 741);
            this.m_UcControlPoint.TabIndex = 1;
            this.m_UcControlPoint.TabStop = false;
            this.m_UcControlPoint.Visible = false;
            // 
            // uc_NoView
            // 
            this.uc_NoView.Location = new System.Drawing.Point(0, 0);
            this.uc_NoView.Name = "uc_NoView";
            this.uc_NoView.Size = new System.Drawing.Size(755, 995);
            this.uc_NoView.TabIndex = 0;
            this.uc_NoView.Visible = false;
            // 
            // imgListNodes
            // 
            this.imgListNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListNodes.ImageStream")));
            this.imgListNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListNodes.Images.SetKeyName(0, "Home 3 16 n i32.ico");
            this.imgListNodes.Images.SetKeyName(1, "Exit Door 1 16 n i32.ico");
            this.imgListNodes.Images.SetKeyName(2, "Stopwatch 16 n p.png");
            this.imgListNodes.Images.SetKeyName(3, "Cellphone 16 n p.png");
            // 
            // PollerOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(1054, 1056);
            this.Controls.Add(this.sc_PollerOverview);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "PollerOverview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "K-punkt oversigt";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.sc_PollerOverview.Panel1.ResumeLayout(false);
            this.sc_PollerOverview.Panel2.ResumeLayout(false);
            this.sc_PollerOverview.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PollerOverview)).EndInit();
            this.sc_PollerOverview.ResumeLayout(false);
            this.sc_Overview.Panel1.ResumeLayout(false);
            this.sc_Overview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_Overview)).EndInit();
            this.sc_Overview.ResumeLayout(false);
            this.gb_Filter.ResumeLayout(false);
            this.gb_Filter.PerformLayout();
            this.uc_AccessRestrictable.ClientArea.ResumeLayout(false);
            this.uc_AccessRestrictable.ClientArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
