namespace Syvoto.UniLock.AdgangsEditor
{
    using System;
    using System.Windows.Forms;

    using Syvoto.UniLock.Common.UnilockControls;
    using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

    partial class ObjectDAS : ObjectBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectDAS));
            this.tabControl_DAS1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new Common.UnilockControls.UniLockTabPage(this.components);
            this.ul_DasDisarming = new Common.UnilockControls.ULDasDisarming();
            this.groupBox_DAS_Alarm1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm11 = new System.Windows.Forms.Label();
            this.label_FrakobleArbejdstidStart = new System.Windows.Forms.Label();
            this.label_Koebetid = new System.Windows.Forms.Label();
            this.label_DAS_Alarm14 = new System.Windows.Forms.Label();
            this.label_KoebetidEnhed = new System.Windows.Forms.Label();
            this.comboBoxDASWorkingTime = new Common.UnilockControls.UniLockComboBox(this.components);
            this.comboBoxDASBagStopper = new Common.UnilockControls.UniLockComboBox(this.components);
            this.checkBox_FrakobleArbejdstid = new System.Windows.Forms.CheckBox();
            this.UpDown_Koebetid = new System.Windows.Forms.NumericUpDown();
            this.button_DAS_Alarm11 = new System.Windows.Forms.Button();
            this.button_DAS_Alarm12 = new System.Windows.Forms.Button();
            this.groupBox_DAS_Alarm2 = new System.Windows.Forms.GroupBox();
            this.label_DAS_Alarm21 = new System.Windows.Forms.Label();
            this.checkBox_DAS_Alarm21 = new System.Windows.Forms.CheckBox();
            this.groupBox_DAS_Alarm3 = new System.Windows.Forms.GroupBox();
            this.label_DAS_Alarm31 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm32 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm33 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm34 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm35 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm36 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm37 = new System.Windows.Forms.Label();
            this.checkBox_DAS_Alarm31 = new System.Windows.Forms.CheckBox();
            this.PrealarmOffTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrealarmOnTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrealarmTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox_DAS_Alarm4 = new System.Windows.Forms.GroupBox();
            this.label_DAS_Alarm44 = new System.Windows.Forms.Label();
            this.numericUpDown_DAS_Alarm42 = new System.Windows.Forms.NumericUpDown();
            this.label_DAS_Alarm43 = new System.Windows.Forms.Label();
            this.numericUpDown_DAS_Alarm41 = new System.Windows.Forms.NumericUpDown();
            this.label_DAS_Alarm42 = new System.Windows.Forms.Label();
            this.checkBox_DAS_Alarm41 = new System.Windows.Forms.CheckBox();
            this.label_DAS_Alarm41 = new System.Windows.Forms.Label();
            this.groupBox_DAS_Alarm5 = new System.Windows.Forms.GroupBox();
            this.btn_AutomaticCouplingArea = new System.Windows.Forms.Button();
            this.cbx_AutomaticCouplingArea = new Common.UnilockControls.UniLockComboBox(this.components);
            this.label_DAS_Alarm52 = new System.Windows.Forms.Label();
            this.label_DAS_Alarm51 = new System.Windows.Forms.Label();
            this.tabPage2 = new Common.UnilockControls.UniLockTabPage(this.components);
            this.arp_DasHierarchy = new AccessRestrictablePanel();
            this.tlp_DasHierarchy = new System.Windows.Forms.TableLayoutPanel();
            this.label_DAS_Hierarki01 = new System.Windows.Forms.Label();
            this.groupBox_DAS_Hierarki2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tvDASHierarchy = new System.Windows.Forms.TreeView();
            this.label_DAS_Hierarki21 = new System.Windows.Forms.Label();
            this.cbIncludeControlPointsInHierarchy = new System.Windows.Forms.CheckBox();
            this.groupBox_DAS_Hierarki1 = new System.Windows.Forms.GroupBox();
            this.button_DAS_Hierarki11 = new System.Windows.Forms.Button();
            this.comboBox_DAS_Hierarki11 = new Common.UnilockControls.UniLockComboBox(this.components);
            this.label_DAS_Hierarki11 = new System.Windows.Forms.Label();
            this.tabPage3 = new Common.UnilockControls.UniLockTabPage(this.components);
            this.arp_UsedBy = new AccessRestrictablePanel();
            this.p_UsedBy = new System.Windows.Forms.Panel();
            this.sc_UsedBy = new System.Windows.Forms.SplitContainer();
            this.tlp_UsedBy = new System.Windows.Forms.TableLayoutPanel();
            this.DASUsedByList = new Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.label_DAS_BrugesAf01 = new System.Windows.Forms.Label();
            this.button_DAS_BrugesAf01 = new System.Windows.Forms.Button();
            this.tabPage4 = new Common.UnilockControls.UniLockTabPage(this.components);
            this.textBox_DAS_Note1 = new System.Windows.Forms.TextBox();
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
            this.tabControl_DAS1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_DAS_Alarm1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDown_Koebetid)).BeginInit();
            this.groupBox_DAS_Alarm2.SuspendLayout();
            this.groupBox_DAS_Alarm3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmOffTimeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmOnTimeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmTimeUpDown)).BeginInit();
            this.groupBox_DAS_Alarm4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DAS_Alarm42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DAS_Alarm41)).BeginInit();
            this.groupBox_DAS_Alarm5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.arp_DasHierarchy.ClientArea.SuspendLayout();
            this.tlp_DasHierarchy.SuspendLayout();
            this.groupBox_DAS_Hierarki2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox_DAS_Hierarki1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.arp_UsedBy.ClientArea.SuspendLayout();
            this.p_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).BeginInit();
            this.sc_UsedBy.Panel1.SuspendLayout();
            this.sc_UsedBy.SuspendLayout();
            this.tlp_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DASUsedByList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Size = new System.Drawing.Size(984, 25);
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 540);
            this.toolStripPanel_Buttom.Size = new System.Drawing.Size(984, 22);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(984, 515);
            this.splitContainer1.SplitterDistance = 177;
            // 
            // tpObjectListAll
            // 
            this.tpObjectListAll.Size = new System.Drawing.Size(169, 489);
            // 
            // tpObjectTreeAll
            // 
            this.tpObjectTreeAll.Size = new System.Drawing.Size(169, 529);
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            this.ObjectTreeAll.Size = new System.Drawing.Size(163, 523);
            // 
            // tbObjectName
            // 
            this.tbObjectName.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl_DAS1);
            this.splitContainer2.Size = new System.Drawing.Size(802, 515);
            // 
            // tabControl_Base1
            // 
            this.tabControl_Base1.Size = new System.Drawing.Size(177, 515);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            this.ObjectListAll.Size = new System.Drawing.Size(163, 483);
            // 
            // tabControl_DAS1
            // 
            this.tabControl_DAS1.Controls.Add(this.tabPage1);
            this.tabControl_DAS1.Controls.Add(this.tabPage2);
            this.tabControl_DAS1.Controls.Add(this.tabPage3);
            this.tabControl_DAS1.Controls.Add(this.tabPage4);
            this.tabControl_DAS1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_DAS1.Location = new System.Drawing.Point(0, 0);
            this.tabControl_DAS1.Name = "tabControl_DAS1";
            this.tabControl_DAS1.SelectedIndex = 0;
            this.tabControl_DAS1.Size = new System.Drawing.Size(802, 481);
            this.tabControl_DAS1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.ul_DasDisarming);
            this.tabPage1.Controls.Add(this.groupBox_DAS_Alarm1);
            this.tabPage1.Controls.Add(this.groupBox_DAS_Alarm2);
            this.tabPage1.Controls.Add(this.groupBox_DAS_Alarm3);
            this.tabPage1.Controls.Add(this.groupBox_DAS_Alarm4);
            this.tabPage1.Controls.Add(this.groupBox_DAS_Alarm5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ObjectType = Common.Types.DataContracts.Enums.UniLockObjectType.DASAlarm;
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(794, 455);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Alarm";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ul_DasDisarming
            // 
            this.ul_DasDisarming.AnnotationIcon = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.info_16;
            this.ul_DasDisarming.AnnotationText = "";
            this.ul_DasDisarming.Location = new System.Drawing.Point(7, 322);
            this.ul_DasDisarming.Name = "ul_DasDisarming";
            this.ul_DasDisarming.Size = new System.Drawing.Size(410, 70);
            this.ul_DasDisarming.TabIndex = 5;
            // 
            // groupBox_DAS_Alarm1
            // 
            this.groupBox_DAS_Alarm1.Controls.Add(this.label1);
            this.groupBox_DAS_Alarm1.Controls.Add(this.label_DAS_Alarm11);
            this.groupBox_DAS_Alarm1.Controls.Add(this.label_FrakobleArbejdstidStart);
            this.groupBox_DAS_Alarm1.Controls.Add(this.label_Koebetid);
            this.groupBox_DAS_Alarm1.Controls.Add(this.label_DAS_Alarm14);
            this.groupBox_DAS_Alarm1.Controls.Add(this.label_KoebetidEnhed);
            this.groupBox_DAS_Alarm1.Controls.Add(this.comboBoxDASWorkingTime);
            this.groupBox_DAS_Alarm1.Controls.Add(this.comboBoxDASBagStopper);
            this.groupBox_DAS_Alarm1.Controls.Add(this.checkBox_FrakobleArbejdstid);
            this.groupBox_DAS_Alarm1.Controls.Add(this.UpDown_Koebetid);
            this.groupBox_DAS_Alarm1.Controls.Add(this.button_DAS_Alarm11);
            this.groupBox_DAS_Alarm1.Controls.Add(this.button_DAS_Alarm12);
            this.groupBox_DAS_Alarm1.Location = new System.Drawing.Point(7, 17);
            this.groupBox_DAS_Alarm1.Name = "groupBox_DAS_Alarm1";
            this.groupBox_DAS_Alarm1.Size = new System.Drawing.Size(410, 127);
            this.groupBox_DAS_Alarm1.TabIndex = 0;
            this.groupBox_DAS_Alarm1.TabStop = false;
            this.groupBox_DAS_Alarm1.Text = "Tidsindstillinger";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(283, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "0 = Uendelig";
            // 
            // label_DAS_Alarm11
            // 
            this.label_DAS_Alarm11.AutoSize = true;
            this.label_DAS_Alarm11.Location = new System.Drawing.Point(7, 23);
            this.label_DAS_Alarm11.Name = "label_DAS_Alarm11";
            this.label_DAS_Alarm11.Size = new System.Drawing.Size(98, 13);
            this.label_DAS_Alarm11.TabIndex = 0;
            this.label_DAS_Alarm11.Text = "Arbejdstid tidstabel:";
            // 
            // label_FrakobleArbejdstidStart
            // 
            this.label_FrakobleArbejdstidStart.AutoSize = true;
            this.label_FrakobleArbejdstidStart.Location = new System.Drawing.Point(7, 49);
            this.label_FrakobleArbejdstidStart.Name = "label_FrakobleArbejdstidStart";
            this.label_FrakobleArbejdstidStart.Size = new System.Drawing.Size(143, 13);
            this.label_FrakobleArbejdstidStart.TabIndex = 3;
            this.label_FrakobleArbejdstidStart.Text = "Frakoble ved arbejdstid start:";
            // 
            // label_Koebetid
            // 
            this.label_Koebetid.AutoSize = true;
            this.label_Koebetid.Location = new System.Drawing.Point(7, 75);
            this.label_Koebetid.Name = "label_Koebetid";
            this.label_Koebetid.Size = new System.Drawing.Size(46, 13);
            this.label_Koebetid.TabIndex = 5;
            this.label_Koebetid.Text = "Købetid:";
            // 
            // label_DAS_Alarm14
            // 
            this.label_DAS_Alarm14.AutoSize = true;
            this.label_DAS_Alarm14.Location = new System.Drawing.Point(7, 101);
            this.label_DAS_Alarm14.Name = "label_DAS_Alarm14";
            this.label_DAS_Alarm14.Size = new System.Drawing.Size(106, 13);
            this.label_DAS_Alarm14.TabIndex = 8;
            this.label_DAS_Alarm14.Text = "Bagstopper tidstabel:";
            // 
            // label_KoebetidEnhed
            // 
            this.label_KoebetidEnhed.AutoSize = true;
            this.label_KoebetidEnhed.Location = new System.Drawing.Point(208, 75);
            this.label_KoebetidEnhed.Name = "label_KoebetidEnhed";
            this.label_KoebetidEnhed.Size = new System.Drawing.Size(44, 13);
            this.label_KoebetidEnhed.TabIndex = 7;
            this.label_KoebetidEnhed.Text = "minutter";
            // 
            // comboBoxDASWorkingTime
            // 
            this.comboBoxDASWorkingTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDASWorkingTime.FormattingEnabled = true;
            this.comboBoxDASWorkingTime.Location = new System.Drawing.Point(163, 20);
            this.comboBoxDASWorkingTime.Name = "comboBoxDASWorkingTime";
            this.comboBoxDASWorkingTime.Size = new System.Drawing.Size(209, 21);
            this.comboBoxDASWorkingTime.TabIndex = 1;
            this.comboBoxDASWorkingTime.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDASWorkingTimeSelectedIndexChanged);
            // 
            // comboBoxDASBagStopper
            // 
            this.comboBoxDASBagStopper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDASBagStopper.FormattingEnabled = true;
            this.comboBoxDASBagStopper.Location = new System.Drawing.Point(163, 98);
            this.comboBoxDASBagStopper.Name = "comboBoxDASBagStopper";
            this.comboBoxDASBagStopper.Size = new System.Drawing.Size(209, 21);
            this.comboBoxDASBagStopper.TabIndex = 9;
            // 
            // checkBox_FrakobleArbejdstid
            // 
            this.checkBox_FrakobleArbejdstid.AutoSize = true;
            this.checkBox_FrakobleArbejdstid.Location = new System.Drawing.Point(163, 49);
            this.checkBox_FrakobleArbejdstid.Name = "checkBox_FrakobleArbejdstid";
            this.checkBox_FrakobleArbejdstid.Size = new System.Drawing.Size(15, 14);
            this.checkBox_FrakobleArbejdstid.TabIndex = 4;
            this.checkBox_FrakobleArbejdstid.UseVisualStyleBackColor = true;
            // 
            // UpDown_Koebetid
            // 
            this.UpDown_Koebetid.Location = new System.Drawing.Point(163, 72);
            this.UpDown_Koebetid.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.UpDown_Koebetid.Name = "UpDown_Koebetid";
            this.UpDown_Koebetid.Size = new System.Drawing.Size(39, 20);
            this.UpDown_Koebetid.TabIndex = 6;
            this.UpDown_Koebetid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button_DAS_Alarm11
            // 
            this.button_DAS_Alarm11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_DAS_Alarm11.Image = ((System.Drawing.Image)(resources.GetObject("button_DAS_Alarm11.Image")));
            this.button_DAS_Alarm11.Location = new System.Drawing.Point(373, 19);
            this.button_DAS_Alarm11.Name = "button_DAS_Alarm11";
            this.button_DAS_Alarm11.Size = new System.Drawing.Size(24, 24);
            this.button_DAS_Alarm11.TabIndex = 2;
            this.button_DAS_Alarm11.UseVisualStyleBackColor = true;
            this.button_DAS_Alarm11.Click += new System.EventHandler(this.ButtonDASAlarm11Click1);
            // 
            // button_DAS_Alarm12
            // 
            this.button_DAS_Alarm12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_DAS_Alarm12.Image = ((System.Drawing.Image)(resources.GetObject("button_DAS_Alarm12.Image")));
            this.button_DAS_Alarm12.Location = new System.Drawing.Point(373, 97);
            this.button_DAS_Alarm12.Name = "button_DAS_Alarm12";
            this.button_DAS_Alarm12.Size = new System.Drawing.Size(24, 24);
            this.button_DAS_Alarm12.TabIndex = 10;
            this.button_DAS_Alarm12.UseVisualStyleBackColor = true;
            this.button_DAS_Alarm12.Click += new System.EventHandler(this.ButtonDASAlarm12Click1);
            // 
            // groupBox_DAS_Alarm2
            // 
            this.groupBox_DAS_Alarm2.Controls.Add(this.label_DAS_Alarm21);
            this.groupBox_DAS_Alarm2.Controls.Add(this.checkBox_DAS_Alarm21);
            this.groupBox_DAS_Alarm2.Location = new System.Drawing.Point(7, 154);
            this.groupBox_DAS_Alarm2.Name = "groupBox_DAS_Alarm2";
            this.groupBox_DAS_Alarm2.Size = new System.Drawing.Size(411, 47);
            this.groupBox_DAS_Alarm2.TabIndex = 1;
            this.groupBox_DAS_Alarm2.TabStop = false;
            this.groupBox_DAS_Alarm2.Text = "Alarmstyring";
            // 
            // label_DAS_Alarm21
            // 
            this.label_DAS_Alarm21.AutoSize = true;
            this.label_DAS_Alarm21.Location = new System.Drawing.Point(6, 23);
            this.label_DAS_Alarm21.Name = "label_DAS_Alarm21";
            this.label_DAS_Alarm21.Size = new System.Drawing.Size(149, 13);
            this.label_DAS_Alarm21.TabIndex = 0;
            this.label_DAS_Alarm21.Text = "Tilbagemelding fra tyverialarm:";
            // 
            // checkBox_DAS_Alarm21
            // 
            this.checkBox_DAS_Alarm21.AutoSize = true;
            this.checkBox_DAS_Alarm21.Location = new System.Drawing.Point(164, 23);
            this.checkBox_DAS_Alarm21.Name = "checkBox_DAS_Alarm21";
            this.checkBox_DAS_Alarm21.Size = new System.Drawing.Size(15, 14);
            this.checkBox_DAS_Alarm21.TabIndex = 1;
            this.checkBox_DAS_Alarm21.UseVisualStyleBackColor = true;
            // 
            // groupBox_DAS_Alarm3
            // 
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm31);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm32);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm33);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm34);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm35);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm36);
            this.groupBox_DAS_Alarm3.Controls.Add(this.label_DAS_Alarm37);
            this.groupBox_DAS_Alarm3.Controls.Add(this.checkBox_DAS_Alarm31);
            this.groupBox_DAS_Alarm3.Controls.Add(this.PrealarmOffTimeUpDown);
            this.groupBox_DAS_Alarm3.Controls.Add(this.PrealarmOnTimeUpDown);
            this.groupBox_DAS_Alarm3.Controls.Add(this.PrealarmTimeUpDown);
            this.groupBox_DAS_Alarm3.Location = new System.Drawing.Point(427, 17);
            this.groupBox_DAS_Alarm3.Name = "groupBox_DAS_Alarm3";
            this.groupBox_DAS_Alarm3.Size = new System.Drawing.Size(365, 104);
            this.groupBox_DAS_Alarm3.TabIndex = 2;
            this.groupBox_DAS_Alarm3.TabStop = false;
            this.groupBox_DAS_Alarm3.Text = "Prealarm";
            // 
            // label_DAS_Alarm31
            // 
            this.label_DAS_Alarm31.AutoSize = true;
            this.label_DAS_Alarm31.Location = new System.Drawing.Point(8, 23);
            this.label_DAS_Alarm31.Name = "label_DAS_Alarm31";
            this.label_DAS_Alarm31.Size = new System.Drawing.Size(150, 13);
            this.label_DAS_Alarm31.TabIndex = 0;
            this.label_DAS_Alarm31.Text = "Prealarm ved manuel tilkobling";
            // 
            // label_DAS_Alarm32
            // 
            this.label_DAS_Alarm32.AutoSize = true;
            this.label_DAS_Alarm32.Location = new System.Drawing.Point(8, 48);
            this.label_DAS_Alarm32.Name = "label_DAS_Alarm32";
            this.label_DAS_Alarm32.Size = new System.Drawing.Size(62, 13);
            this.label_DAS_Alarm32.TabIndex = 2;
            this.label_DAS_Alarm32.Text = "Prealarmtid:";
            // 
            // label_DAS_Alarm33
            // 
            this.label_DAS_Alarm33.AutoSize = true;
            this.label_DAS_Alarm33.Location = new System.Drawing.Point(8, 74);
            this.label_DAS_Alarm33.Name = "label_DAS_Alarm33";
            this.label_DAS_Alarm33.Size = new System.Drawing.Size(78, 13);
            this.label_DAS_Alarm33.TabIndex = 5;
            this.label_DAS_Alarm33.Text = "Prealarmsignal:";
            // 
            // label_DAS_Alarm34
            // 
            this.label_DAS_Alarm34.AutoSize = true;
            this.label_DAS_Alarm34.Location = new System.Drawing.Point(209, 49);
            this.label_DAS_Alarm34.Name = "label_DAS_Alarm34";
            this.label_DAS_Alarm34.Size = new System.Drawing.Size(23, 13);
            this.label_DAS_Alarm34.TabIndex = 4;
            this.label_DAS_Alarm34.Text = "min";
            // 
            // label_DAS_Alarm35
            // 
            this.label_DAS_Alarm35.AutoSize = true;
            this.label_DAS_Alarm35.Location = new System.Drawing.Point(134, 75);
            this.label_DAS_Alarm35.Name = "label_DAS_Alarm35";
            this.label_DAS_Alarm35.Size = new System.Drawing.Size(24, 13);
            this.label_DAS_Alarm35.TabIndex = 6;
            this.label_DAS_Alarm35.Text = "On:";
            // 
            // label_DAS_Alarm36
            // 
            this.label_DAS_Alarm36.AutoSize = true;
            this.label_DAS_Alarm36.Location = new System.Drawing.Point(223, 75);
            this.label_DAS_Alarm36.Name = "label_DAS_Alarm36";
            this.label_DAS_Alarm36.Size = new System.Drawing.Size(24, 13);
            this.label_DAS_Alarm36.TabIndex = 8;
            this.label_DAS_Alarm36.Text = "Off:";
            // 
            // label_DAS_Alarm37
            // 
            this.label_DAS_Alarm37.AutoSize = true;
            this.label_DAS_Alarm37.Location = new System.Drawing.Point(305, 75);
            this.label_DAS_Alarm37.Name = "label_DAS_Alarm37";
            this.label_DAS_Alarm37.Size = new System.Drawing.Size(50, 13);
            this.label_DAS_Alarm37.TabIndex = 10;
            this.label_DAS_Alarm37.Text = "1/10 sek";
            // 
            // checkBox_DAS_Alarm31
            // 
            this.checkBox_DAS_Alarm31.AutoSize = true;
            this.checkBox_DAS_Alarm31.Location = new System.Drawing.Point(164, 23);
            this.checkBox_DAS_Alarm31.Name = "checkBox_DAS_Alarm31";
            this.checkBox_DAS_Alarm31.Size = new System.Drawing.Size(15, 14);
            this.checkBox_DAS_Alarm31.TabIndex = 1;
            this.checkBox_DAS_Alarm31.UseVisualStyleBackColor = true;
            // 
            // PrealarmOffTimeUpDown
            // 
            this.PrealarmOffTimeUpDown.Location = new System.Drawing.Point(250, 72);
            this.PrealarmOffTimeUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.PrealarmOffTimeUpDown.Name = "PrealarmOffTimeUpDown";
            this.PrealarmOffTimeUpDown.Size = new System.Drawing.Size(50, 20);
            this.PrealarmOffTimeUpDown.TabIndex = 9;
            this.PrealarmOffTimeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PrealarmOnTimeUpDown
            // 
            this.PrealarmOnTimeUpDown.Location = new System.Drawing.Point(164, 72);
            this.PrealarmOnTimeUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.PrealarmOnTimeUpDown.Name = "PrealarmOnTimeUpDown";
            this.PrealarmOnTimeUpDown.Size = new System.Drawing.Size(50, 20);
            this.PrealarmOnTimeUpDown.TabIndex = 7;
            this.PrealarmOnTimeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PrealarmTimeUpDown
            // 
            this.PrealarmTimeUpDown.Location = new System.Drawing.Point(164, 46);
            this.PrealarmTimeUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.PrealarmTimeUpDown.Name = "PrealarmTimeUpDown";
            this.PrealarmTimeUpDown.Size = new System.Drawing.Size(39, 20);
            this.PrealarmTimeUpDown.TabIndex = 3;
            this.PrealarmTimeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox_DAS_Alarm4
            // 
            this.groupBox_DAS_Alarm4.Controls.Add(this.label_DAS_Alarm44);
            this.groupBox_DAS_Alarm4.Controls.Add(this.numericUpDown_DAS_Alarm42);
            this.groupBox_DAS_Alarm4.Controls.Add(this.label_DAS_Alarm43);
            this.groupBox_DAS_Alarm4.Controls.Add(this.numericUpDown_DAS_Alarm41);
            this.groupBox_DAS_Alarm4.Controls.Add(this.label_DAS_Alarm42);
            this.groupBox_DAS_Alarm4.Controls.Add(this.checkBox_DAS_Alarm41);
            this.groupBox_DAS_Alarm4.Controls.Add(this.label_DAS_Alarm41);
            this.groupBox_DAS_Alarm4.Location = new System.Drawing.Point(7, 211);
            this.groupBox_DAS_Alarm4.Name = "groupBox_DAS_Alarm4";
            this.groupBox_DAS_Alarm4.Size = new System.Drawing.Size(410, 104);
            this.groupBox_DAS_Alarm4.TabIndex = 3;
            this.groupBox_DAS_Alarm4.TabStop = false;
            this.groupBox_DAS_Alarm4.Text = "Tilkobling";
            // 
            // label_DAS_Alarm44
            // 
            this.label_DAS_Alarm44.AutoSize = true;
            this.label_DAS_Alarm44.Location = new System.Drawing.Point(211, 75);
            this.label_DAS_Alarm44.Name = "label_DAS_Alarm44";
            this.label_DAS_Alarm44.Size = new System.Drawing.Size(51, 13);
            this.label_DAS_Alarm44.TabIndex = 6;
            this.label_DAS_Alarm44.Text = "sekunder";
            // 
            // numericUpDown_DAS_Alarm42
            // 
            this.numericUpDown_DAS_Alarm42.Location = new System.Drawing.Point(164, 72);
            this.numericUpDown_DAS_Alarm42.Name = "numericUpDown_DAS_Alarm42";
            this.numericUpDown_DAS_Alarm42.Size = new System.Drawing.Size(39, 20);
            this.numericUpDown_DAS_Alarm42.TabIndex = 5;
            this.numericUpDown_DAS_Alarm42.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_DAS_Alarm43
            // 
            this.label_DAS_Alarm43.AutoSize = true;
            this.label_DAS_Alarm43.Location = new System.Drawing.Point(8, 75);
            this.label_DAS_Alarm43.Name = "label_DAS_Alarm43";
            this.label_DAS_Alarm43.Size = new System.Drawing.Size(97, 13);
            this.label_DAS_Alarm43.TabIndex = 4;
            this.label_DAS_Alarm43.Text = "Forsinket tilkobling:";
            // 
            // numericUpDown_DAS_Alarm41
            // 
            this.numericUpDown_DAS_Alarm41.Location = new System.Drawing.Point(164, 46);
            this.numericUpDown_DAS_Alarm41.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDown_DAS_Alarm41.Name = "numericUpDown_DAS_Alarm41";
            this.numericUpDown_DAS_Alarm41.Size = new System.Drawing.Size(39, 20);
            this.numericUpDown_DAS_Alarm41.TabIndex = 3;
            this.numericUpDown_DAS_Alarm41.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_DAS_Alarm42
            // 
            this.label_DAS_Alarm42.AutoSize = true;
            this.label_DAS_Alarm42.Location = new System.Drawing.Point(8, 49);
            this.label_DAS_Alarm42.Name = "label_DAS_Alarm42";
            this.label_DAS_Alarm42.Size = new System.Drawing.Size(124, 13);
            this.label_DAS_Alarm42.TabIndex = 2;
            this.label_DAS_Alarm42.Text = "*-tal for manuel tilkobling:";
            // 
            // checkBox_DAS_Alarm41
            // 
            this.checkBox_DAS_Alarm41.AutoSize = true;
            this.checkBox_DAS_Alarm41.Location = new System.Drawing.Point(164, 23);
            this.checkBox_DAS_Alarm41.Name = "checkBox_DAS_Alarm41";
            this.checkBox_DAS_Alarm41.Size = new System.Drawing.Size(15, 14);
            this.checkBox_DAS_Alarm41.TabIndex = 1;
            this.checkBox_DAS_Alarm41.UseVisualStyleBackColor = true;
            // 
            // label_DAS_Alarm41
            // 
            this.label_DAS_Alarm41.AutoSize = true;
            this.label_DAS_Alarm41.Location = new System.Drawing.Point(8, 23);
            this.label_DAS_Alarm41.Name = "label_DAS_Alarm41";
            this.label_DAS_Alarm41.Size = new System.Drawing.Size(139, 13);
            this.label_DAS_Alarm41.TabIndex = 0;
            this.label_DAS_Alarm41.Text = "Tidsforskudt tilkobling tilladt:";
            // 
            // groupBox_DAS_Alarm5
            // 
            this.groupBox_DAS_Alarm5.Controls.Add(this.btn_AutomaticCouplingArea);
            this.groupBox_DAS_Alarm5.Controls.Add(this.cbx_AutomaticCouplingArea);
            this.groupBox_DAS_Alarm5.Controls.Add(this.label_DAS_Alarm52);
            this.groupBox_DAS_Alarm5.Controls.Add(this.label_DAS_Alarm51);
            this.groupBox_DAS_Alarm5.Location = new System.Drawing.Point(427, 131);
            this.groupBox_DAS_Alarm5.Name = "groupBox_DAS_Alarm5";
            this.groupBox_DAS_Alarm5.Size = new System.Drawing.Size(365, 94);
            this.groupBox_DAS_Alarm5.TabIndex = 4;
            this.groupBox_DAS_Alarm5.TabStop = false;
            this.groupBox_DAS_Alarm5.Text = "Tomt område tilkobler";
            // 
            // btn_AutomaticCouplingArea
            // 
            this.btn_AutomaticCouplingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_AutomaticCouplingArea.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Area_Icon_02_16x16;
            this.btn_AutomaticCouplingArea.Location = new System.Drawing.Point(332, 59);
            this.btn_AutomaticCouplingArea.Name = "btn_AutomaticCouplingArea";
            this.btn_AutomaticCouplingArea.Size = new System.Drawing.Size(24, 24);
            this.btn_AutomaticCouplingArea.TabIndex = 14;
            this.btn_AutomaticCouplingArea.UseVisualStyleBackColor = true;
            this.btn_AutomaticCouplingArea.Click += new System.EventHandler(this.btn_AutomaticCouplingArea_Click);
            // 
            // cbx_AutomaticCouplingArea
            // 
            this.cbx_AutomaticCouplingArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_AutomaticCouplingArea.FormattingEnabled = true;
            this.cbx_AutomaticCouplingArea.Location = new System.Drawing.Point(65, 60);
            this.cbx_AutomaticCouplingArea.Name = "cbx_AutomaticCouplingArea";
            this.cbx_AutomaticCouplingArea.Size = new System.Drawing.Size(266, 21);
            this.cbx_AutomaticCouplingArea.TabIndex = 2;
            // 
            // label_DAS_Alarm52
            // 
            this.label_DAS_Alarm52.AutoSize = true;
            this.label_DAS_Alarm52.Location = new System.Drawing.Point(8, 66);
            this.label_DAS_Alarm52.Name = "label_DAS_Alarm52";
            this.label_DAS_Alarm52.Size = new System.Drawing.Size(47, 13);
            this.label_DAS_Alarm52.TabIndex = 1;
            this.label_DAS_Alarm52.Text = "Område:";
            // 
            // label_DAS_Alarm51
            // 
            this.label_DAS_Alarm51.AutoSize = true;
            this.label_DAS_Alarm51.Location = new System.Drawing.Point(8, 23);
            this.label_DAS_Alarm51.Name = "label_DAS_Alarm51";
            this.label_DAS_Alarm51.Size = new System.Drawing.Size(247, 26);
            this.label_DAS_Alarm51.TabIndex = 0;
            this.label_DAS_Alarm51.Text = "DAS\'en kan automatisk tilkoble, når det tilknyttede \r\nområde bliver tomt.";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.arp_DasHierarchy);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ObjectType = Common.Types.DataContracts.Enums.UniLockObjectType.DASHierarchy;
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(794, 455);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "DAS hierarki";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Click += new System.EventHandler(this.OnHierarchyTabSelected);
            // 
            // arp_DasHierarchy
            // 
            this.arp_DasHierarchy.AutoSize = true;
            this.arp_DasHierarchy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.arp_DasHierarchy.ClientArea.AutoSize = true;
            this.arp_DasHierarchy.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.arp_DasHierarchy.ClientArea.Controls.Add(this.tlp_DasHierarchy);
            this.arp_DasHierarchy.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arp_DasHierarchy.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.arp_DasHierarchy.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.arp_DasHierarchy.ClientArea.Name = "ClientArea";
            this.arp_DasHierarchy.ClientArea.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.arp_DasHierarchy.ClientArea.Size = new System.Drawing.Size(788, 449);
            this.arp_DasHierarchy.ClientArea.TabIndex = 0;
            this.arp_DasHierarchy.ClientAreaAutoScroll = false;
            this.arp_DasHierarchy.ClientAreaAutoSize = true;
            this.arp_DasHierarchy.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.arp_DasHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arp_DasHierarchy.LicenseMessage = null;
            this.arp_DasHierarchy.Location = new System.Drawing.Point(3, 3);
            this.arp_DasHierarchy.Margin = new System.Windows.Forms.Padding(0);
            this.arp_DasHierarchy.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.arp_DasHierarchy.Name = "arp_DasHierarchy";
            this.arp_DasHierarchy.Size = new System.Drawing.Size(788, 449);
            this.arp_DasHierarchy.TabIndex = 3;
            this.arp_DasHierarchy.WindowManager = null;
            // 
            // tlp_DasHierarchy
            // 
            this.tlp_DasHierarchy.AutoSize = true;
            this.tlp_DasHierarchy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DasHierarchy.ColumnCount = 2;
            this.tlp_DasHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DasHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DasHierarchy.Controls.Add(this.label_DAS_Hierarki01, 0, 0);
            this.tlp_DasHierarchy.Controls.Add(this.groupBox_DAS_Hierarki2, 0, 2);
            this.tlp_DasHierarchy.Controls.Add(this.groupBox_DAS_Hierarki1, 0, 1);
            this.tlp_DasHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DasHierarchy.Location = new System.Drawing.Point(0, 10);
            this.tlp_DasHierarchy.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_DasHierarchy.Name = "tlp_DasHierarchy";
            this.tlp_DasHierarchy.RowCount = 3;
            this.tlp_DasHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DasHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DasHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_DasHierarchy.Size = new System.Drawing.Size(788, 439);
            this.tlp_DasHierarchy.TabIndex = 0;
            // 
            // label_DAS_Hierarki01
            // 
            this.label_DAS_Hierarki01.AutoSize = true;
            this.tlp_DasHierarchy.SetColumnSpan(this.label_DAS_Hierarki01, 2);
            this.label_DAS_Hierarki01.Location = new System.Drawing.Point(0, 0);
            this.label_DAS_Hierarki01.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.label_DAS_Hierarki01.Name = "label_DAS_Hierarki01";
            this.label_DAS_Hierarki01.Size = new System.Drawing.Size(695, 26);
            this.label_DAS_Hierarki01.TabIndex = 0;
            this.label_DAS_Hierarki01.Text = resources.GetString("label_DAS_Hierarki01.Text");
            // 
            // groupBox_DAS_Hierarki2
            // 
            this.groupBox_DAS_Hierarki2.AutoSize = true;
            this.groupBox_DAS_Hierarki2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox_DAS_Hierarki2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox_DAS_Hierarki2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_DAS_Hierarki2.Location = new System.Drawing.Point(0, 114);
            this.groupBox_DAS_Hierarki2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_DAS_Hierarki2.Name = "groupBox_DAS_Hierarki2";
            this.groupBox_DAS_Hierarki2.Padding = new System.Windows.Forms.Padding(9);
            this.groupBox_DAS_Hierarki2.Size = new System.Drawing.Size(366, 325);
            this.groupBox_DAS_Hierarki2.TabIndex = 2;
            this.groupBox_DAS_Hierarki2.TabStop = false;
            this.groupBox_DAS_Hierarki2.Text = "Placering i DAS hierarki";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tvDASHierarchy, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_DAS_Hierarki21, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbIncludeControlPointsInHierarchy, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(348, 294);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tvDASHierarchy
            // 
            this.tvDASHierarchy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.SetColumnSpan(this.tvDASHierarchy, 2);
            this.tvDASHierarchy.HideSelection = false;
            this.tvDASHierarchy.Location = new System.Drawing.Point(0, 24);
            this.tvDASHierarchy.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tvDASHierarchy.Name = "tvDASHierarchy";
            this.tvDASHierarchy.Size = new System.Drawing.Size(348, 270);
            this.tvDASHierarchy.TabIndex = 2;
            this.tvDASHierarchy.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnDASHierarchyNodeSelected);
            // 
            // label_DAS_Hierarki21
            // 
            this.label_DAS_Hierarki21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DAS_Hierarki21.AutoSize = true;
            this.label_DAS_Hierarki21.Location = new System.Drawing.Point(0, 0);
            this.label_DAS_Hierarki21.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.label_DAS_Hierarki21.Name = "label_DAS_Hierarki21";
            this.label_DAS_Hierarki21.Size = new System.Drawing.Size(72, 13);
            this.label_DAS_Hierarki21.TabIndex = 0;
            this.label_DAS_Hierarki21.Text = "Vis k-punkter:";
            // 
            // cbIncludeControlPointsInHierarchy
            // 
            this.cbIncludeControlPointsInHierarchy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbIncludeControlPointsInHierarchy.AutoSize = true;
            this.cbIncludeControlPointsInHierarchy.Location = new System.Drawing.Point(82, 0);
            this.cbIncludeControlPointsInHierarchy.Margin = new System.Windows.Forms.Padding(0);
            this.cbIncludeControlPointsInHierarchy.Name = "cbIncludeControlPointsInHierarchy";
            this.cbIncludeControlPointsInHierarchy.Size = new System.Drawing.Size(15, 14);
            this.cbIncludeControlPointsInHierarchy.TabIndex = 1;
            this.cbIncludeControlPointsInHierarchy.UseVisualStyleBackColor = true;
            this.cbIncludeControlPointsInHierarchy.CheckedChanged += new System.EventHandler(this.OnShowControlPointsInHierarchy);
            // 
            // groupBox_DAS_Hierarki1
            // 
            this.groupBox_DAS_Hierarki1.Controls.Add(this.button_DAS_Hierarki11);
            this.groupBox_DAS_Hierarki1.Controls.Add(this.comboBox_DAS_Hierarki11);
            this.groupBox_DAS_Hierarki1.Controls.Add(this.label_DAS_Hierarki11);
            this.groupBox_DAS_Hierarki1.Location = new System.Drawing.Point(0, 44);
            this.groupBox_DAS_Hierarki1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.groupBox_DAS_Hierarki1.Name = "groupBox_DAS_Hierarki1";
            this.groupBox_DAS_Hierarki1.Size = new System.Drawing.Size(366, 52);
            this.groupBox_DAS_Hierarki1.TabIndex = 1;
            this.groupBox_DAS_Hierarki1.TabStop = false;
            this.groupBox_DAS_Hierarki1.Text = "Placering i DAS hierarki";
            // 
            // button_DAS_Hierarki11
            // 
            this.button_DAS_Hierarki11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_DAS_Hierarki11.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Bell_16_n_p_16x16;
            this.button_DAS_Hierarki11.Location = new System.Drawing.Point(331, 18);
            this.button_DAS_Hierarki11.Name = "button_DAS_Hierarki11";
            this.button_DAS_Hierarki11.Size = new System.Drawing.Size(24, 24);
            this.button_DAS_Hierarki11.TabIndex = 2;
            this.button_DAS_Hierarki11.UseVisualStyleBackColor = true;
            this.button_DAS_Hierarki11.Click += new System.EventHandler(this.OnSelectDASFromHierarchy);
            // 
            // comboBox_DAS_Hierarki11
            // 
            this.comboBox_DAS_Hierarki11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DAS_Hierarki11.FormattingEnabled = true;
            this.comboBox_DAS_Hierarki11.Location = new System.Drawing.Point(121, 19);
            this.comboBox_DAS_Hierarki11.MaxDropDownItems = 100;
            this.comboBox_DAS_Hierarki11.Name = "comboBox_DAS_Hierarki11";
            this.comboBox_DAS_Hierarki11.Size = new System.Drawing.Size(209, 21);
            this.comboBox_DAS_Hierarki11.TabIndex = 1;
            // 
            // label_DAS_Hierarki11
            // 
            this.label_DAS_Hierarki11.AutoSize = true;
            this.label_DAS_Hierarki11.Location = new System.Drawing.Point(7, 23);
            this.label_DAS_Hierarki11.Name = "label_DAS_Hierarki11";
            this.label_DAS_Hierarki11.Size = new System.Drawing.Size(108, 13);
            this.label_DAS_Hierarki11.TabIndex = 0;
            this.label_DAS_Hierarki11.Text = "Nærmeste over-DAS:";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Transparent;
            this.tabPage3.Controls.Add(this.arp_UsedBy);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.ObjectType = Common.Types.DataContracts.Enums.UniLockObjectType.UsedBy;
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(760, 495);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Bruges af";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // arp_UsedBy
            // 
            this.arp_UsedBy.AutoSize = true;
            this.arp_UsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.arp_UsedBy.ClientArea.AutoScroll = true;
            this.arp_UsedBy.ClientArea.Controls.Add(this.p_UsedBy);
            this.arp_UsedBy.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arp_UsedBy.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.arp_UsedBy.ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.arp_UsedBy.ClientArea.Name = "ClientArea";
            this.arp_UsedBy.ClientArea.Size = new System.Drawing.Size(754, 489);
            this.arp_UsedBy.ClientArea.TabIndex = 0;
            this.arp_UsedBy.ClientAreaAutoScroll = true;
            this.arp_UsedBy.ClientAreaAutoSize = false;
            this.arp_UsedBy.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.arp_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arp_UsedBy.LicenseMessage = null;
            this.arp_UsedBy.Location = new System.Drawing.Point(3, 3);
            this.arp_UsedBy.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.arp_UsedBy.Name = "arp_UsedBy";
            this.arp_UsedBy.Size = new System.Drawing.Size(754, 489);
            this.arp_UsedBy.TabIndex = 4;
            this.arp_UsedBy.WindowManager = null;
            // 
            // p_UsedBy
            // 
            this.p_UsedBy.Controls.Add(this.sc_UsedBy);
            this.p_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_UsedBy.Location = new System.Drawing.Point(0, 0);
            this.p_UsedBy.Margin = new System.Windows.Forms.Padding(0);
            this.p_UsedBy.Name = "p_UsedBy";
            this.p_UsedBy.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.p_UsedBy.Size = new System.Drawing.Size(754, 489);
            this.p_UsedBy.TabIndex = 0;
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
            this.sc_UsedBy.Size = new System.Drawing.Size(754, 479);
            this.sc_UsedBy.SplitterDistance = 500;
            this.sc_UsedBy.TabIndex = 0;
            this.sc_UsedBy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_UsedBy
            // 
            this.tlp_UsedBy.AutoSize = true;
            this.tlp_UsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_UsedBy.ColumnCount = 2;
            this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_UsedBy.Controls.Add(this.DASUsedByList, 0, 1);
            this.tlp_UsedBy.Controls.Add(this.label_DAS_BrugesAf01, 0, 0);
            this.tlp_UsedBy.Controls.Add(this.button_DAS_BrugesAf01, 1, 0);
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
            // DASUsedByList
            // 
            this.DASUsedByList.AllowCellNavigation = false;
            this.DASUsedByList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("DASUsedByList.AllowedDropTypes")));
            this.tlp_UsedBy.SetColumnSpan(this.DASUsedByList, 2);
            this.DASUsedByList.DataRowTemplate = this.dataRowTemplate1;
            this.DASUsedByList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DASUsedByList.DragType = 0;
            this.DASUsedByList.FixedColumnSplitter.Visible = false;
            this.DASUsedByList.FixedHeaderRows.Add(this.groupByRow1);
            this.DASUsedByList.FixedHeaderRows.Add(this.columnManagerRow1);
            this.DASUsedByList.GridLineBackColor = System.Drawing.Color.Transparent;
            this.DASUsedByList.GridLineColor = System.Drawing.Color.Transparent;
            this.DASUsedByList.Location = new System.Drawing.Point(0, 30);
            this.DASUsedByList.Margin = new System.Windows.Forms.Padding(0);
            this.DASUsedByList.Name = "DASUsedByList";
            this.DASUsedByList.ReadOnly = true;
            this.DASUsedByList.RowSearchColumn = 0;
            this.DASUsedByList.RowSearchColumnName = "";
            this.DASUsedByList.RowSearchEnabled = Common.UnilockControls.XceedGrid.RowSearchType.Disabled;
            this.DASUsedByList.RowSelectorPane.AllowRowResize = false;
            this.DASUsedByList.RowSelectorPane.Visible = false;
            this.DASUsedByList.Size = new System.Drawing.Size(496, 449);
            this.DASUsedByList.TabIndex = 3;
            this.DASUsedByList.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.DASUsedByList.SelectedRowsChanged += new System.EventHandler(this.DASUsedByList_SelectedRowsChanged);
            // 
            // label_DAS_BrugesAf01
            // 
            this.label_DAS_BrugesAf01.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DAS_BrugesAf01.AutoSize = true;
            this.label_DAS_BrugesAf01.Location = new System.Drawing.Point(0, 8);
            this.label_DAS_BrugesAf01.Margin = new System.Windows.Forms.Padding(0);
            this.label_DAS_BrugesAf01.Name = "label_DAS_BrugesAf01";
            this.label_DAS_BrugesAf01.Size = new System.Drawing.Size(141, 13);
            this.label_DAS_BrugesAf01.TabIndex = 0;
            this.label_DAS_BrugesAf01.Text = "DAS-gruppen bliver brugt af:";
            // 
            // button_DAS_BrugesAf01
            // 
            this.button_DAS_BrugesAf01.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_DAS_BrugesAf01.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_DAS_BrugesAf01.ImageList = ImageListBase;
            this.button_DAS_BrugesAf01.Location = new System.Drawing.Point(469, 3);
            this.button_DAS_BrugesAf01.Name = "button_DAS_BrugesAf01";
            this.button_DAS_BrugesAf01.Size = new System.Drawing.Size(24, 24);
            this.button_DAS_BrugesAf01.TabIndex = 2;
            this.button_DAS_BrugesAf01.UseVisualStyleBackColor = true;
            this.button_DAS_BrugesAf01.Click += new System.EventHandler(this.ButtonDASBrugesAf01Click1);
            // 
            // tabPage4
            // 
            this.tabPage4.AutoScroll = true;
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Controls.Add(this.textBox_DAS_Note1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.ObjectType = Common.Types.DataContracts.Enums.UniLockObjectType.Note;
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(760, 495);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Notat";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // textBox_DAS_Note1
            // 
            this.textBox_DAS_Note1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_DAS_Note1.Location = new System.Drawing.Point(3, 3);
            this.textBox_DAS_Note1.Multiline = true;
            this.textBox_DAS_Note1.Name = "textBox_DAS_Note1";
            this.textBox_DAS_Note1.Size = new System.Drawing.Size(754, 489);
            this.textBox_DAS_Note1.TabIndex = 2;
            // 
            // ObjectDAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectDAS";
            this.SplitPosition = 177;
            this.Text = "DAS grupper";
            this.Shown += new System.EventHandler(this.ObjectDASShown);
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
            this.tabControl_DAS1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_DAS_Alarm1.ResumeLayout(false);
            this.groupBox_DAS_Alarm1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDown_Koebetid)).EndInit();
            this.groupBox_DAS_Alarm2.ResumeLayout(false);
            this.groupBox_DAS_Alarm2.PerformLayout();
            this.groupBox_DAS_Alarm3.ResumeLayout(false);
            this.groupBox_DAS_Alarm3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmOffTimeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmOnTimeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrealarmTimeUpDown)).EndInit();
            this.groupBox_DAS_Alarm4.ResumeLayout(false);
            this.groupBox_DAS_Alarm4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DAS_Alarm42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DAS_Alarm41)).EndInit();
            this.groupBox_DAS_Alarm5.ResumeLayout(false);
            this.groupBox_DAS_Alarm5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.arp_DasHierarchy.ClientArea.ResumeLayout(false);
            this.arp_DasHierarchy.ClientArea.PerformLayout();
            this.tlp_DasHierarchy.ResumeLayout(false);
            this.tlp_DasHierarchy.PerformLayout();
            this.groupBox_DAS_Hierarki2.ResumeLayout(false);
            this.groupBox_DAS_Hierarki2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox_DAS_Hierarki1.ResumeLayout(false);
            this.groupBox_DAS_Hierarki1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.arp_UsedBy.ClientArea.ResumeLayout(false);
            this.p_UsedBy.ResumeLayout(false);
            this.sc_UsedBy.Panel1.ResumeLayout(false);
            this.sc_UsedBy.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).EndInit();
            this.sc_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DASUsedByList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected TabControl tabControl_DAS1;
        protected UniLockTabPage tabPage1;
        protected GroupBox groupBox_DAS_Alarm1;
        protected Label label_DAS_Alarm11;
        protected Label label_FrakobleArbejdstidStart;
        protected Label label_Koebetid;
        protected Label label_DAS_Alarm14;
        protected Label label_KoebetidEnhed;
        protected Button button_DAS_Alarm11;
        protected Button button_DAS_Alarm12;
        protected CheckBox checkBox_FrakobleArbejdstid;
        protected NumericUpDown UpDown_Koebetid;
        protected UniLockComboBox comboBoxDASWorkingTime;
        protected UniLockComboBox comboBoxDASBagStopper;
        protected GroupBox groupBox_DAS_Alarm2;
        protected Label label_DAS_Alarm21;
        protected CheckBox checkBox_DAS_Alarm21;
        protected GroupBox groupBox_DAS_Alarm3;
        protected Label label_DAS_Alarm31;
        protected Label label_DAS_Alarm32;
        protected Label label_DAS_Alarm33;
        protected Label label_DAS_Alarm34;
        protected Label label_DAS_Alarm35;
        protected Label label_DAS_Alarm36;
        protected Label label_DAS_Alarm37;
        protected CheckBox checkBox_DAS_Alarm31;
        protected NumericUpDown PrealarmOffTimeUpDown;
        protected NumericUpDown PrealarmOnTimeUpDown;
        protected NumericUpDown PrealarmTimeUpDown;
        protected GroupBox groupBox_DAS_Alarm4;
        protected Label label_DAS_Alarm41;
        protected Label label_DAS_Alarm42;
        protected Label label_DAS_Alarm43;
        protected Label label_DAS_Alarm44;
        protected CheckBox checkBox_DAS_Alarm41;
        protected NumericUpDown numericUpDown_DAS_Alarm41;
        protected NumericUpDown numericUpDown_DAS_Alarm42;
        protected GroupBox groupBox_DAS_Alarm5;
        protected Label label_DAS_Alarm51;
        protected Label label_DAS_Alarm52;
        protected Button btn_AutomaticCouplingArea;
        protected UniLockComboBox cbx_AutomaticCouplingArea;
        protected UniLockTabPage tabPage2;
        protected Label label_DAS_Hierarki01;
        protected GroupBox groupBox_DAS_Hierarki1;
        protected Label label_DAS_Hierarki11;
        protected Button button_DAS_Hierarki11;
        protected UniLockComboBox comboBox_DAS_Hierarki11;
        protected GroupBox groupBox_DAS_Hierarki2;
        protected Label label_DAS_Hierarki21;
        protected CheckBox cbIncludeControlPointsInHierarchy;
        protected TreeView tvDASHierarchy;
        protected UniLockTabPage tabPage3;
        protected Label label_DAS_BrugesAf01;
        protected Button button_DAS_BrugesAf01;
        protected UniLockTabPage tabPage4;
        protected TextBox textBox_DAS_Note1;
        private ULXceedGrid DASUsedByList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private ULDasDisarming ul_DasDisarming;
        private AccessRestrictablePanel arp_UsedBy;
        private System.Windows.Forms.Panel p_UsedBy;
        private System.Windows.Forms.SplitContainer sc_UsedBy;
        private System.Windows.Forms.TableLayoutPanel tlp_UsedBy;
        private AccessRestrictablePanel arp_DasHierarchy;
        private System.Windows.Forms.TableLayoutPanel tlp_DasHierarchy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
    }
}
