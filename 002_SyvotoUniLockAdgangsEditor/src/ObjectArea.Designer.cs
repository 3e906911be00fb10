using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectArea
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectArea));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.accessRestrictablePanel_ControlPoints = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ObjectSelector = new Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.UObjectSplitSelector();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.accessRestrictablePanel_StayTime = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.groupBox_StayTime = new System.Windows.Forms.GroupBox();
            this.cbMaximumStayTimeEnabled = new System.Windows.Forms.CheckBox();
            this.lbl_stayTime = new System.Windows.Forms.Label();
            this.groupBox_StayTimeAlert = new System.Windows.Forms.GroupBox();
            this.cbMaximumStayTimeInAreaView = new System.Windows.Forms.CheckBox();
            this.cbMaximumStayTimeExcededAlarm = new System.Windows.Forms.CheckBox();
            this.groupBox_StayTimeConfiguration = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtMaximumStayTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.button_tidstabel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cbTimeTable = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.tabPage3 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.accessRestrictablePanel_AntiPassback = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.groupBox_anti_passback = new System.Windows.Forms.GroupBox();
            this.lbl_AntiPassbackDescription = new System.Windows.Forms.Label();
            this.cbAntipassbackEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox_anti_passback_violation = new System.Windows.Forms.GroupBox();
            this.cbAntipassbackAlarm = new System.Windows.Forms.CheckBox();
            this.cbAntipassbackInAreaView = new System.Windows.Forms.CheckBox();
            this.cbAntipassbackLogging = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.accessRestrictablePanel_UsedBy = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.p_UsedBy = new System.Windows.Forms.Panel();
            this.sc_UsedBy = new System.Windows.Forms.SplitContainer();
            this.tlp_UsedBy = new System.Windows.Forms.TableLayoutPanel();
            this.label_BrugesAf = new System.Windows.Forms.Label();
            this.UsedByList = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.button_BrugesAf = new System.Windows.Forms.Button();
            this.tabPage4 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.accessRestrictablePanel_Notes = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.textBox_Area_Note = new System.Windows.Forms.TextBox();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column4 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column21 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column31 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column41 = new Xceed.Grid.DataCell();
            this.colObjectType = new Xceed.Grid.DataBoundColumn();
            this.colOID = new Xceed.Grid.DataBoundColumn();
            this.colMaxNavnLength = new Xceed.Grid.DataBoundColumn();
            this.colNavn = new Xceed.Grid.DataBoundColumn();
            this.colAendret = new Xceed.Grid.DataBoundColumn();
            this.colOprettet = new Xceed.Grid.DataBoundColumn();
            this.colNote = new Xceed.Grid.DataBoundColumn();
            this.colAntipassbackAlarm = new Xceed.Grid.DataBoundColumn();
            this.colAntipassbackInAreaView = new Xceed.Grid.DataBoundColumn();
            this.colAntipassbackLogging = new Xceed.Grid.DataBoundColumn();
            this.colAntipassbackEnabled = new Xceed.Grid.DataBoundColumn();
            this.colMaximumStayTimeExcededAlarm = new Xceed.Grid.DataBoundColumn();
            this.colMaximumStayTime = new Xceed.Grid.DataBoundColumn();
            this.colMaximumStayTimeEnabled = new Xceed.Grid.DataBoundColumn();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.column1 = new Xceed.Grid.Column();
            this.ClientArea = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tpObjectListAll.SuspendLayout();
            this.tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl_Base1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.accessRestrictablePanel_ControlPoints.ClientArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.accessRestrictablePanel_StayTime.ClientArea.SuspendLayout();
            this.groupBox_StayTime.SuspendLayout();
            this.groupBox_StayTimeAlert.SuspendLayout();
            this.groupBox_StayTimeConfiguration.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.accessRestrictablePanel_AntiPassback.ClientArea.SuspendLayout();
            this.groupBox_anti_passback.SuspendLayout();
            this.groupBox_anti_passback_violation.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.accessRestrictablePanel_UsedBy.ClientArea.SuspendLayout();
            this.p_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).BeginInit();
            this.sc_UsedBy.Panel1.SuspendLayout();
            this.sc_UsedBy.SuspendLayout();
            this.tlp_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.accessRestrictablePanel_Notes.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(805, 521);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.accessRestrictablePanel_ControlPoints);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ObjectType = UniLockObjectType.OT_ControlPoint;
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(797, 495);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "K-punkter";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // accessRestrictablePanel_ControlPoints
            // 
            this.accessRestrictablePanel_ControlPoints.ClientArea.AutoSize = true;
            this.accessRestrictablePanel_ControlPoints.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.label1);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.m_ObjectSelector);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.pictureBox1);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.pictureBox2);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.pictureBox3);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.label2);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.label3);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Controls.Add(this.label4);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_ControlPoints.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.accessRestrictablePanel_ControlPoints.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel_ControlPoints.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_ControlPoints.ClientArea.TabIndex = 0;
            this.accessRestrictablePanel_ControlPoints.ClientAreaAutoScroll = false;
            this.accessRestrictablePanel_ControlPoints.ClientAreaAutoSize = true;
            this.accessRestrictablePanel_ControlPoints.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_ControlPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_ControlPoints.LicenseMessage = null;
            this.accessRestrictablePanel_ControlPoints.Location = new System.Drawing.Point(3, 3);
            this.accessRestrictablePanel_ControlPoints.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel_ControlPoints.Name = "accessRestrictablePanel_ControlPoints";
            this.accessRestrictablePanel_ControlPoints.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_ControlPoints.TabIndex = 21;
            this.accessRestrictablePanel_ControlPoints.WindowManager = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(428, 104);
            this.label1.TabIndex = 8;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // m_ObjectSelector
            // 
            this.m_ObjectSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ObjectSelector.Location = new System.Drawing.Point(6, 192);
            this.m_ObjectSelector.Name = "m_ObjectSelector";
            this.m_ObjectSelector.Size = new System.Drawing.Size(782, 294);
            this.m_ObjectSelector.TabIndex = 20;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Circle_Green_16;
            this.pictureBox1.Location = new System.Drawing.Point(12, 126);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Circle_Yellow_16;
            this.pictureBox2.Location = new System.Drawing.Point(12, 170);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Circle_Red_16;
            this.pictureBox3.Location = new System.Drawing.Point(12, 148);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 18;
            this.pictureBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(34, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(285, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Når læseren anvendes, registreres personen inde i området\r\n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(34, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(290, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Når læseren anvendes, registreres personen ude af området";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(34, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(367, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Når læseren anvendes, flyttes personen ikke. Bruges kun i specielle tilfælde.";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.accessRestrictablePanel_StayTime);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ObjectType = UniLockObjectType.OT_Tab_Area_StayTime;
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(797, 495);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Opholdstid";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // accessRestrictablePanel_StayTime
            // 
            this.accessRestrictablePanel_StayTime.AutoSize = true;
            this.accessRestrictablePanel_StayTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_StayTime.ClientArea.AutoScroll = true;
            this.accessRestrictablePanel_StayTime.ClientArea.Controls.Add(this.groupBox_StayTime);
            this.accessRestrictablePanel_StayTime.ClientArea.Controls.Add(this.groupBox_StayTimeAlert);
            this.accessRestrictablePanel_StayTime.ClientArea.Controls.Add(this.groupBox_StayTimeConfiguration);
            this.accessRestrictablePanel_StayTime.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_StayTime.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.accessRestrictablePanel_StayTime.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.accessRestrictablePanel_StayTime.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel_StayTime.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_StayTime.ClientArea.TabIndex = 0;
            this.accessRestrictablePanel_StayTime.ClientAreaAutoScroll = true;
            this.accessRestrictablePanel_StayTime.ClientAreaAutoSize = false;
            this.accessRestrictablePanel_StayTime.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.accessRestrictablePanel_StayTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_StayTime.LicenseMessage = null;
            this.accessRestrictablePanel_StayTime.Location = new System.Drawing.Point(3, 3);
            this.accessRestrictablePanel_StayTime.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel_StayTime.Name = "accessRestrictablePanel_StayTime";
            this.accessRestrictablePanel_StayTime.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_StayTime.TabIndex = 3;
            this.accessRestrictablePanel_StayTime.WindowManager = null;
            // 
            // groupBox_StayTime
            // 
            this.groupBox_StayTime.Controls.Add(this.cbMaximumStayTimeEnabled);
            this.groupBox_StayTime.Controls.Add(this.lbl_stayTime);
            this.groupBox_StayTime.Location = new System.Drawing.Point(7, 6);
            this.groupBox_StayTime.Name = "groupBox_StayTime";
            this.groupBox_StayTime.Size = new System.Drawing.Size(600, 161);
            this.groupBox_StayTime.TabIndex = 0;
            this.groupBox_StayTime.TabStop = false;
            this.groupBox_StayTime.Text = "Maksimal opholdstid";
            // 
            // cbMaximumStayTimeEnabled
            // 
            this.cbMaximumStayTimeEnabled.AutoSize = true;
            this.cbMaximumStayTimeEnabled.Location = new System.Drawing.Point(9, 25);
            this.cbMaximumStayTimeEnabled.Name = "cbMaximumStayTimeEnabled";
            this.cbMaximumStayTimeEnabled.Size = new System.Drawing.Size(63, 17);
            this.cbMaximumStayTimeEnabled.TabIndex = 1;
            this.cbMaximumStayTimeEnabled.Text = "Anvend";
            this.cbMaximumStayTimeEnabled.UseVisualStyleBackColor = true;
            this.cbMaximumStayTimeEnabled.CheckedChanged += new System.EventHandler(this.cbMaximumStayTimeEnabled_CheckedChanged);
            // 
            // lbl_stayTime
            // 
            this.lbl_stayTime.Location = new System.Drawing.Point(6, 50);
            this.lbl_stayTime.Name = "lbl_stayTime";
            this.lbl_stayTime.Size = new System.Drawing.Size(584, 100);
            this.lbl_stayTime.TabIndex = 0;
            this.lbl_stayTime.Text = resources.GetString("lbl_stayTime.Text");
            // 
            // groupBox_StayTimeAlert
            // 
            this.groupBox_StayTimeAlert.Controls.Add(this.cbMaximumStayTimeInAreaView);
            this.groupBox_StayTimeAlert.Controls.Add(this.cbMaximumStayTimeExcededAlarm);
            this.groupBox_StayTimeAlert.Location = new System.Drawing.Point(7, 293);
            this.groupBox_StayTimeAlert.Name = "groupBox_StayTimeAlert";
            this.groupBox_StayTimeAlert.Size = new System.Drawing.Size(600, 78);
            this.groupBox_StayTimeAlert.TabIndex = 2;
            this.groupBox_StayTimeAlert.TabStop = false;
            this.groupBox_StayTimeAlert.Text = "Udløb af maksimal opholdstid";
            // 
            // cbMaximumStayTimeInAreaView
            // 
            this.cbMaximumStayTimeInAreaView.AutoSize = true;
            this.cbMaximumStayTimeInAreaView.Location = new System.Drawing.Point(9, 27);
            this.cbMaximumStayTimeInAreaView.Name = "cbMaximumStayTimeInAreaView";
            this.cbMaximumStayTimeInAreaView.Size = new System.Drawing.Size(127, 17);
            this.cbMaximumStayTimeInAreaView.TabIndex = 6;
            this.cbMaximumStayTimeInAreaView.Text = "Vises i områdevisning";
            this.cbMaximumStayTimeInAreaView.UseVisualStyleBackColor = true;
            // 
            // cbMaximumStayTimeExcededAlarm
            // 
            this.cbMaximumStayTimeExcededAlarm.AutoSize = true;
            this.cbMaximumStayTimeExcededAlarm.Location = new System.Drawing.Point(9, 50);
            this.cbMaximumStayTimeExcededAlarm.Name = "cbMaximumStayTimeExcededAlarm";
            this.cbMaximumStayTimeExcededAlarm.Size = new System.Drawing.Size(52, 17);
            this.cbMaximumStayTimeExcededAlarm.TabIndex = 1;
            this.cbMaximumStayTimeExcededAlarm.Text = "Alarm";
            this.cbMaximumStayTimeExcededAlarm.UseVisualStyleBackColor = true;
            // 
            // groupBox_StayTimeConfiguration
            // 
            this.groupBox_StayTimeConfiguration.Controls.Add(this.label7);
            this.groupBox_StayTimeConfiguration.Controls.Add(this.dtMaximumStayTime);
            this.groupBox_StayTimeConfiguration.Controls.Add(this.label6);
            this.groupBox_StayTimeConfiguration.Controls.Add(this.button_tidstabel);
            this.groupBox_StayTimeConfiguration.Controls.Add(this.label5);
            this.groupBox_StayTimeConfiguration.Controls.Add(this.cbTimeTable);
            this.groupBox_StayTimeConfiguration.Location = new System.Drawing.Point(7, 173);
            this.groupBox_StayTimeConfiguration.Name = "groupBox_StayTimeConfiguration";
            this.groupBox_StayTimeConfiguration.Size = new System.Drawing.Size(600, 114);
            this.groupBox_StayTimeConfiguration.TabIndex = 1;
            this.groupBox_StayTimeConfiguration.TabStop = false;
            this.groupBox_StayTimeConfiguration.Text = "Tidsindstillinger";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(428, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Anvendes en arbejdstidstabel så tæller maksimal opholdstid først fra udløb af arbejdstiden.";
            // 
            // dtMaximumStayTime
            // 
            this.dtMaximumStayTime.CustomFormat = "HH:mm";
            this.dtMaximumStayTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMaximumStayTime.Location = new System.Drawing.Point(250, 20);
            this.dtMaximumStayTime.Name = "dtMaximumStayTime";
            this.dtMaximumStayTime.ShowUpDown = true;
            this.dtMaximumStayTime.Size = new System.Drawing.Size(63, 20);
            this.dtMaximumStayTime.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Arbejdstidstabel:";
            // 
            // button_tidstabel
            // 
            this.button_tidstabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_tidstabel.Image = ((System.Drawing.Image)(resources.GetObject("button_tidstabel.Image")));
            this.button_tidstabel.Location = new System.Drawing.Point(306, 50);
            this.button_tidstabel.Name = "button_tidstabel";
            this.button_tidstabel.Size = new System.Drawing.Size(24, 24);
            this.button_tidstabel.TabIndex = 2;
            this.button_tidstabel.UseVisualStyleBackColor = true;
            this.button_tidstabel.Click += new System.EventHandler(this.button_tidstabel_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(238, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Maksimal opholdstid i området udenfor arbejdstid:";
            // 
            // cbTimeTable
            // 
            this.cbTimeTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeTable.FormattingEnabled = true;
            this.cbTimeTable.Location = new System.Drawing.Point(96, 51);
            this.cbTimeTable.Name = "cbTimeTable";
            this.cbTimeTable.Size = new System.Drawing.Size(209, 21);
            this.cbTimeTable.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.accessRestrictablePanel_AntiPassback);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.ObjectType = UniLockObjectType.OT_Tab_Area_AntiPassback;
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(797, 495);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Anti-passback";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // accessRestrictablePanel_AntiPassback
            // 
            this.accessRestrictablePanel_AntiPassback.AutoSize = true;
            this.accessRestrictablePanel_AntiPassback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_AntiPassback.ClientArea.AutoScroll = true;
            this.accessRestrictablePanel_AntiPassback.ClientArea.Controls.Add(this.groupBox_anti_passback);
            this.accessRestrictablePanel_AntiPassback.ClientArea.Controls.Add(this.groupBox_anti_passback_violation);
            this.accessRestrictablePanel_AntiPassback.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_AntiPassback.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.accessRestrictablePanel_AntiPassback.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.accessRestrictablePanel_AntiPassback.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel_AntiPassback.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_AntiPassback.ClientArea.TabIndex = 0;
            this.accessRestrictablePanel_AntiPassback.ClientAreaAutoScroll = true;
            this.accessRestrictablePanel_AntiPassback.ClientAreaAutoSize = false;
            this.accessRestrictablePanel_AntiPassback.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.accessRestrictablePanel_AntiPassback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_AntiPassback.LicenseMessage = null;
            this.accessRestrictablePanel_AntiPassback.Location = new System.Drawing.Point(3, 3);
            this.accessRestrictablePanel_AntiPassback.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel_AntiPassback.Name = "accessRestrictablePanel_AntiPassback";
            this.accessRestrictablePanel_AntiPassback.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_AntiPassback.TabIndex = 2;
            this.accessRestrictablePanel_AntiPassback.WindowManager = null;
            // 
            // groupBox_anti_passback
            // 
            this.groupBox_anti_passback.Controls.Add(this.lbl_AntiPassbackDescription);
            this.groupBox_anti_passback.Controls.Add(this.cbAntipassbackEnabled);
            this.groupBox_anti_passback.Location = new System.Drawing.Point(7, 4);
            this.groupBox_anti_passback.Name = "groupBox_anti_passback";
            this.groupBox_anti_passback.Size = new System.Drawing.Size(600, 131);
            this.groupBox_anti_passback.TabIndex = 0;
            this.groupBox_anti_passback.TabStop = false;
            this.groupBox_anti_passback.Text = "Anti-passback";
            // 
            // lbl_AntiPassbackDescription
            // 
            this.lbl_AntiPassbackDescription.Location = new System.Drawing.Point(6, 51);
            this.lbl_AntiPassbackDescription.Name = "lbl_AntiPassbackDescription";
            this.lbl_AntiPassbackDescription.Size = new System.Drawing.Size(584, 70);
            this.lbl_AntiPassbackDescription.TabIndex = 3;
            this.lbl_AntiPassbackDescription.Text = resources.GetString("lbl_AntiPassbackDescription.Text");
            // 
            // cbAntipassbackEnabled
            // 
            this.cbAntipassbackEnabled.AutoSize = true;
            this.cbAntipassbackEnabled.Location = new System.Drawing.Point(6, 25);
            this.cbAntipassbackEnabled.Name = "cbAntipassbackEnabled";
            this.cbAntipassbackEnabled.Size = new System.Drawing.Size(63, 17);
            this.cbAntipassbackEnabled.TabIndex = 2;
            this.cbAntipassbackEnabled.Text = "Anvend";
            this.cbAntipassbackEnabled.UseVisualStyleBackColor = true;
            this.cbAntipassbackEnabled.CheckedChanged += new System.EventHandler(this.cbAntipassbackEnabled_CheckedChanged);
            // 
            // groupBox_anti_passback_violation
            // 
            this.groupBox_anti_passback_violation.Controls.Add(this.cbAntipassbackAlarm);
            this.groupBox_anti_passback_violation.Controls.Add(this.cbAntipassbackInAreaView);
            this.groupBox_anti_passback_violation.Controls.Add(this.cbAntipassbackLogging);
            this.groupBox_anti_passback_violation.Location = new System.Drawing.Point(7, 141);
            this.groupBox_anti_passback_violation.Name = "groupBox_anti_passback_violation";
            this.groupBox_anti_passback_violation.Size = new System.Drawing.Size(600, 102);
            this.groupBox_anti_passback_violation.TabIndex = 1;
            this.groupBox_anti_passback_violation.TabStop = false;
            this.groupBox_anti_passback_violation.Text = "Overtrædelse af anti-passback";
            // 
            // cbAntipassbackAlarm
            // 
            this.cbAntipassbackAlarm.AutoSize = true;
            this.cbAntipassbackAlarm.Location = new System.Drawing.Point(19, 71);
            this.cbAntipassbackAlarm.Name = "cbAntipassbackAlarm";
            this.cbAntipassbackAlarm.Size = new System.Drawing.Size(52, 17);
            this.cbAntipassbackAlarm.TabIndex = 4;
            this.cbAntipassbackAlarm.Text = "Alarm";
            this.cbAntipassbackAlarm.UseVisualStyleBackColor = true;
            // 
            // cbAntipassbackInAreaView
            // 
            this.cbAntipassbackInAreaView.AutoSize = true;
            this.cbAntipassbackInAreaView.Location = new System.Drawing.Point(6, 25);
            this.cbAntipassbackInAreaView.Name = "cbAntipassbackInAreaView";
            this.cbAntipassbackInAreaView.Size = new System.Drawing.Size(127, 17);
            this.cbAntipassbackInAreaView.TabIndex = 5;
            this.cbAntipassbackInAreaView.Text = "Vises i områdevisning";
            this.cbAntipassbackInAreaView.UseVisualStyleBackColor = true;
            // 
            // cbAntipassbackLogging
            // 
            this.cbAntipassbackLogging.AutoSize = true;
            this.cbAntipassbackLogging.Location = new System.Drawing.Point(6, 48);
            this.cbAntipassbackLogging.Name = "cbAntipassbackLogging";
            this.cbAntipassbackLogging.Size = new System.Drawing.Size(61, 17);
            this.cbAntipassbackLogging.TabIndex = 6;
            this.cbAntipassbackLogging.Text = "Logges";
            this.cbAntipassbackLogging.UseVisualStyleBackColor = true;
            this.cbAntipassbackLogging.CheckedChanged += new System.EventHandler(this.cbAntipassbackLogging_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.accessRestrictablePanel_UsedBy);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.ObjectType = UniLockObjectType.OT_Tab_UsedBy;
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(797, 495);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Bruges af";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // accessRestrictablePanel_UsedBy
            // 
            this.accessRestrictablePanel_UsedBy.AutoSize = true;
            this.accessRestrictablePanel_UsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_UsedBy.ClientArea.AutoScroll = true;
            this.accessRestrictablePanel_UsedBy.ClientArea.Controls.Add(this.p_UsedBy);
            this.accessRestrictablePanel_UsedBy.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_UsedBy.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.accessRestrictablePanel_UsedBy.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.accessRestrictablePanel_UsedBy.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel_UsedBy.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_UsedBy.ClientArea.TabIndex = 0;
            this.accessRestrictablePanel_UsedBy.ClientAreaAutoScroll = true;
            this.accessRestrictablePanel_UsedBy.ClientAreaAutoSize = false;
            this.accessRestrictablePanel_UsedBy.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.accessRestrictablePanel_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_UsedBy.LicenseMessage = null;
            this.accessRestrictablePanel_UsedBy.Location = new System.Drawing.Point(3, 3);
            this.accessRestrictablePanel_UsedBy.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel_UsedBy.Name = "accessRestrictablePanel_UsedBy";
            this.accessRestrictablePanel_UsedBy.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_UsedBy.TabIndex = 0;
            this.accessRestrictablePanel_UsedBy.WindowManager = null;
            // 
            // p_UsedBy
            // 
            this.p_UsedBy.Controls.Add(this.sc_UsedBy);
            this.p_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_UsedBy.Location = new System.Drawing.Point(0, 0);
            this.p_UsedBy.Margin = new System.Windows.Forms.Padding(0);
            this.p_UsedBy.Name = "p_UsedBy";
            this.p_UsedBy.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.p_UsedBy.Size = new System.Drawing.Size(791, 489);
            this.p_UsedBy.TabIndex = 2;
            // 
            // sc_UsedBy
            // 
            this.sc_UsedBy.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.sc_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_UsedBy.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_UsedBy.Location = new System.Drawing.Point(0, 10);
            this.sc_UsedBy.Margin = new System.Windows.Forms.Padding(0);
            this.sc_UsedBy.Name = "sc_UsedBy";
            // 
            // sc_UsedBy.Panel1
            // 
            this.sc_UsedBy.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedBy.Panel1.Controls.Add(this.tlp_UsedBy);
            this.sc_UsedBy.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            // 
            // sc_UsedBy.Panel2
            // 
            this.sc_UsedBy.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedBy.Panel2MinSize = 0;
            this.sc_UsedBy.Size = new System.Drawing.Size(791, 479);
            this.sc_UsedBy.SplitterDistance = 500;
            this.sc_UsedBy.TabIndex = 1;
            this.sc_UsedBy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_UsedBy
            // 
            this.tlp_UsedBy.AutoSize = true;
            this.tlp_UsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_UsedBy.ColumnCount = 2;
            this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_UsedBy.Controls.Add(this.label_BrugesAf, 0, 0);
            this.tlp_UsedBy.Controls.Add(this.UsedByList, 0, 1);
            this.tlp_UsedBy.Controls.Add(this.button_BrugesAf, 1, 0);
            this.tlp_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_UsedBy.Location = new System.Drawing.Point(0, 0);
            this.tlp_UsedBy.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_UsedBy.Name = "tlp_UsedBy";
            this.tlp_UsedBy.RowCount = 2;
            this.tlp_UsedBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_UsedBy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_UsedBy.Size = new System.Drawing.Size(496, 479);
            this.tlp_UsedBy.TabIndex = 0;
            // 
            // label_BrugesAf
            // 
            this.label_BrugesAf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_BrugesAf.AutoSize = true;
            this.label_BrugesAf.Location = new System.Drawing.Point(0, 8);
            this.label_BrugesAf.Margin = new System.Windows.Forms.Padding(0);
            this.label_BrugesAf.Name = "label_BrugesAf";
            this.label_BrugesAf.Size = new System.Drawing.Size(117, 13);
            this.label_BrugesAf.TabIndex = 0;
            this.label_BrugesAf.Text = "Området bliver brugt af:";
            // 
            // UsedByList
            // 
            this.UsedByList.AllowCellNavigation = false;
            this.UsedByList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("UsedByList.AllowedDropTypes")));
            this.tlp_UsedBy.SetColumnSpan(this.UsedByList, 2);
            this.UsedByList.DataRowTemplate = this.dataRowTemplate1;
            this.UsedByList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsedByList.DragType = 0;
            this.UsedByList.FixedColumnSplitter.Visible = false;
            this.UsedByList.FixedHeaderRows.Add(this.groupByRow1);
            this.UsedByList.FixedHeaderRows.Add(this.columnManagerRow1);
            this.UsedByList.GridLineBackColor = System.Drawing.Color.Transparent;
            this.UsedByList.GridLineColor = System.Drawing.Color.Transparent;
            this.UsedByList.Location = new System.Drawing.Point(0, 30);
            this.UsedByList.Margin = new System.Windows.Forms.Padding(0);
            this.UsedByList.Name = "UsedByList";
            this.UsedByList.ReadOnly = true;
            this.UsedByList.RowSearchColumn = 0;
            this.UsedByList.RowSearchColumnName = "";
            this.UsedByList.RowSearchEnabled = RowSearchType.None;
            this.UsedByList.RowSelectorPane.AllowRowResize = false;
            this.UsedByList.RowSelectorPane.Visible = false;
            this.UsedByList.Size = new System.Drawing.Size(496, 449);
            this.UsedByList.TabIndex = 3;
            this.UsedByList.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.UsedByList.SelectedRowsChanged += new System.EventHandler(this.UsedByList_SelectedRowsChanged);
            // 
            // button_BrugesAf
            // 
            this.button_BrugesAf.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_BrugesAf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_BrugesAf.ImageIndex = 0;
            this.button_BrugesAf.Location = new System.Drawing.Point(469, 3);
            this.button_BrugesAf.Name = "button_BrugesAf";
            this.button_BrugesAf.Size = new System.Drawing.Size(24, 24);
            this.button_BrugesAf.TabIndex = 2;
            this.button_BrugesAf.UseVisualStyleBackColor = true;
            this.button_BrugesAf.Click += new System.EventHandler(this.button_BrugesAf_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.accessRestrictablePanel_Notes);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.ObjectType = UniLockObjectType.OT_Tab_Notes;
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(797, 495);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Notat";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // accessRestrictablePanel_Notes
            // 
            this.accessRestrictablePanel_Notes.AutoSize = true;
            this.accessRestrictablePanel_Notes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.accessRestrictablePanel_Notes.ClientArea.AutoScroll = true;
            this.accessRestrictablePanel_Notes.ClientArea.Controls.Add(this.textBox_Area_Note);
            this.accessRestrictablePanel_Notes.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_Notes.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.accessRestrictablePanel_Notes.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.accessRestrictablePanel_Notes.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel_Notes.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_Notes.ClientArea.TabIndex = 0;
            this.accessRestrictablePanel_Notes.ClientAreaAutoScroll = true;
            this.accessRestrictablePanel_Notes.ClientAreaAutoSize = false;
            this.accessRestrictablePanel_Notes.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.accessRestrictablePanel_Notes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessRestrictablePanel_Notes.LicenseMessage = null;
            this.accessRestrictablePanel_Notes.Location = new System.Drawing.Point(3, 3);
            this.accessRestrictablePanel_Notes.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel_Notes.Name = "accessRestrictablePanel_Notes";
            this.accessRestrictablePanel_Notes.Size = new System.Drawing.Size(791, 489);
            this.accessRestrictablePanel_Notes.TabIndex = 4;
            this.accessRestrictablePanel_Notes.WindowManager = null;
            // 
            // textBox_Area_Note
            // 
            this.textBox_Area_Note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Area_Note.Location = new System.Drawing.Point(0, 0);
            this.textBox_Area_Note.Multiline = true;
            this.textBox_Area_Note.Name = "textBox_Area_Note";
            this.textBox_Area_Note.Size = new System.Drawing.Size(791, 489);
            this.textBox_Area_Note.TabIndex = 3;
            // 
            // colObjectType
            // 
            this.colObjectType.SortDirection = Xceed.Grid.SortDirection.None;
            this.colObjectType.Title = "ObjectType";
            this.colObjectType.VisibleIndex = 17;
            this.colObjectType.Initialize("ObjectType");
            // 
            // colOID
            // 
            this.colOID.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOID.Title = "OID";
            this.colOID.VisibleIndex = 16;
            this.colOID.Initialize("OID");
            // 
            // colMaxNavnLength
            // 
            this.colMaxNavnLength.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMaxNavnLength.Title = "MaxNavnLength";
            this.colMaxNavnLength.VisibleIndex = 15;
            this.colMaxNavnLength.Initialize("MaxNavnLength");
            // 
            // colNavn
            // 
            this.colNavn.SortDirection = Xceed.Grid.SortDirection.None;
            this.colNavn.Title = "Navn";
            this.colNavn.VisibleIndex = 14;
            this.colNavn.Initialize("Navn");
            // 
            // colAendret
            // 
            this.colAendret.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAendret.Title = "Aendret";
            this.colAendret.VisibleIndex = 13;
            this.colAendret.Initialize("Aendret");
            // 
            // colOprettet
            // 
            this.colOprettet.SortDirection = Xceed.Grid.SortDirection.None;
            this.colOprettet.Title = "Oprettet";
            this.colOprettet.VisibleIndex = 12;
            this.colOprettet.Initialize("Oprettet");
            // 
            // colNote
            // 
            this.colNote.SortDirection = Xceed.Grid.SortDirection.None;
            this.colNote.Title = "Note";
            this.colNote.VisibleIndex = 11;
            this.colNote.Initialize("Note");
            // 
            // colAntipassbackAlarm
            // 
            this.colAntipassbackAlarm.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAntipassbackAlarm.Title = "AntipassbackAlarm";
            this.colAntipassbackAlarm.VisibleIndex = 10;
            this.colAntipassbackAlarm.Initialize("AntipassbackAlarm");
            // 
            // colAntipassbackInAreaView
            // 
            this.colAntipassbackInAreaView.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAntipassbackInAreaView.Title = "AntipassbackInAreaView";
            this.colAntipassbackInAreaView.VisibleIndex = 9;
            this.colAntipassbackInAreaView.Initialize("AntipassbackInAreaView");
            // 
            // colAntipassbackLogging
            // 
            this.colAntipassbackLogging.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAntipassbackLogging.Title = "AntipassbackLogging";
            this.colAntipassbackLogging.VisibleIndex = 8;
            this.colAntipassbackLogging.Initialize("AntipassbackLogging");
            // 
            // colAntipassbackEnabled
            // 
            this.colAntipassbackEnabled.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAntipassbackEnabled.Title = "AntipassbackEnabled";
            this.colAntipassbackEnabled.VisibleIndex = 7;
            this.colAntipassbackEnabled.Initialize("AntipassbackEnabled");
            // 
            // colMaximumStayTimeExcededAlarm
            // 
            this.colMaximumStayTimeExcededAlarm.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMaximumStayTimeExcededAlarm.Title = "MaximumStayTimeExcededAlarm";
            this.colMaximumStayTimeExcededAlarm.VisibleIndex = 6;
            this.colMaximumStayTimeExcededAlarm.Initialize("MaximumStayTimeExcededAlarm");
            // 
            // colMaximumStayTime
            // 
            this.colMaximumStayTime.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMaximumStayTime.Title = "MaximumStayTime";
            this.colMaximumStayTime.VisibleIndex = 5;
            this.colMaximumStayTime.Initialize("MaximumStayTime");
            // 
            // colMaximumStayTimeEnabled
            // 
            this.colMaximumStayTimeEnabled.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMaximumStayTimeEnabled.Title = "MaximumStayTimeEnabled";
            this.colMaximumStayTimeEnabled.VisibleIndex = 4;
            this.colMaximumStayTimeEnabled.Initialize("MaximumStayTimeEnabled");
            // 
            // column1
            // 
            this.column1.SortDirection = Xceed.Grid.SortDirection.None;
            this.column1.VisibleIndex = 0;
            this.column1.Initialize("column1", typeof(bool));
            // 
            // ClientArea
            // 
            this.ClientArea.AutoSize = true;
            this.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.ClientArea.Name = "ClientArea";
            this.ClientArea.Size = new System.Drawing.Size(791, 489);
            this.ClientArea.TabIndex = 0;
            // 
            // ObjectArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 602);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectArea";
            this.Text = "Områder";
            this.Shown += new System.EventHandler(this.ObjectAreaShown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tpObjectListAll.ResumeLayout(false);
            this.tpObjectTreeAll.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl_Base1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.accessRestrictablePanel_ControlPoints.ClientArea.ResumeLayout(false);
            this.accessRestrictablePanel_ControlPoints.ClientArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.accessRestrictablePanel_StayTime.ClientArea.ResumeLayout(false);
            this.groupBox_StayTime.ResumeLayout(false);
            this.groupBox_StayTime.PerformLayout();
            this.groupBox_StayTimeAlert.ResumeLayout(false);
            this.groupBox_StayTimeAlert.PerformLayout();
            this.groupBox_StayTimeConfiguration.ResumeLayout(false);
            this.groupBox_StayTimeConfiguration.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.accessRestrictablePanel_AntiPassback.ClientArea.ResumeLayout(false);
            this.groupBox_anti_passback.ResumeLayout(false);
            this.groupBox_anti_passback.PerformLayout();
            this.groupBox_anti_passback_violation.ResumeLayout(false);
            this.groupBox_anti_passback_violation.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.accessRestrictablePanel_UsedBy.ClientArea.ResumeLayout(false);
            this.p_UsedBy.ResumeLayout(false);
            this.sc_UsedBy.Panel1.ResumeLayout(false);
            this.sc_UsedBy.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).EndInit();
            this.sc_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.accessRestrictablePanel_Notes.ClientArea.ResumeLayout(false);
            this.accessRestrictablePanel_Notes.ClientArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage1;
        private Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage2;
        private Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage3;
        private Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage4;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.DataCell celldataRowTemplate1column3;
        private Xceed.Grid.DataCell celldataRowTemplate1column4;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column21;
        private Xceed.Grid.DataCell celldataRowTemplate1column31;
        private Xceed.Grid.DataCell celldataRowTemplate1column41;
        private Xceed.Grid.DataBoundColumn colObjectType;
        private Xceed.Grid.DataBoundColumn colOID;
        private Xceed.Grid.DataBoundColumn colMaxNavnLength;
        private Xceed.Grid.DataBoundColumn colNavn;
        private Xceed.Grid.DataBoundColumn colAendret;
        private Xceed.Grid.DataBoundColumn colOprettet;
        private Xceed.Grid.DataBoundColumn colNote;
        private Xceed.Grid.DataBoundColumn colAntipassbackAlarm;
        private Xceed.Grid.DataBoundColumn colAntipassbackInAreaView;
        private Xceed.Grid.DataBoundColumn colAntipassbackLogging;
        private Xceed.Grid.DataBoundColumn colAntipassbackEnabled;
        private Xceed.Grid.DataBoundColumn colMaximumStayTimeExcededAlarm;
        private Xceed.Grid.DataBoundColumn colMaximumStayTime;
        private Xceed.Grid.DataBoundColumn colMaximumStayTimeEnabled;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.Column column1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.UObjectSplitSelector m_ObjectSelector;
        private System.Windows.Forms.GroupBox groupBox_StayTime;
        protected System.Windows.Forms.GroupBox groupBox_StayTimeConfiguration;
        protected System.Windows.Forms.Label label6;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbTimeTable;
        protected System.Windows.Forms.Button button_tidstabel;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.TextBox textBox_Area_Note;
        private System.Windows.Forms.GroupBox groupBox_anti_passback_violation;
        private System.Windows.Forms.GroupBox groupBox_anti_passback;
        private System.Windows.Forms.DateTimePicker dtMaximumStayTime;
        private System.Windows.Forms.CheckBox cbMaximumStayTimeEnabled;
        private System.Windows.Forms.Label lbl_stayTime;
        private System.Windows.Forms.GroupBox groupBox_StayTimeAlert;
        private System.Windows.Forms.CheckBox cbMaximumStayTimeExcededAlarm;
        private System.Windows.Forms.Label lbl_AntiPassbackDescription;
        private System.Windows.Forms.CheckBox cbAntipassbackEnabled;
        private System.Windows.Forms.CheckBox cbAntipassbackAlarm;
        private System.Windows.Forms.CheckBox cbAntipassbackInAreaView;
        private System.Windows.Forms.CheckBox cbAntipassbackLogging;
        private Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage5;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel_UsedBy;
        private System.Windows.Forms.SplitContainer sc_UsedBy;
        private System.Windows.Forms.TableLayoutPanel tlp_UsedBy;
        protected System.Windows.Forms.Label label_BrugesAf;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid UsedByList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected System.Windows.Forms.Button button_BrugesAf;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbMaximumStayTimeInAreaView;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel_Notes;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel_AntiPassback;
        private System.Windows.Forms.Panel ClientArea;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel_StayTime;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessRestrictablePanel_ControlPoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel p_UsedBy;
    }
}
