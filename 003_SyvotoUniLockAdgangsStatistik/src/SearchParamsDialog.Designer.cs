namespace Syvoto.UniLock.AdgangsStatistik
{
    partial class SearchParamsDialog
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbUniquePerHour = new System.Windows.Forms.CheckBox();
            this.PersonKPunktCombo = new System.Windows.Forms.ComboBox();
            this.PersonRadioKPunkt = new System.Windows.Forms.RadioButton();
            this.PersonGroupCombo = new System.Windows.Forms.ComboBox();
            this.PersonSingleCombo = new System.Windows.Forms.ComboBox();
            this.PersonRadioGroup = new System.Windows.Forms.RadioButton();
            this.PersonRadioSingle = new System.Windows.Forms.RadioButton();
            this.PersonRadioAll = new System.Windows.Forms.RadioButton();
            this.WeekGroupbox = new System.Windows.Forms.GroupBox();
            this.WeekYearComboTo = new System.Windows.Forms.ComboBox();
            this.WeekYearComboFrom = new System.Windows.Forms.ComboBox();
            this.WeekComboTo = new System.Windows.Forms.ComboBox();
            this.WeekComboFrom = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.WeekRadio = new System.Windows.Forms.RadioButton();
            this.PeriodGroupbox = new System.Windows.Forms.GroupBox();
            this.PeriodDateTo = new System.Windows.Forms.DateTimePicker();
            this.PeriodDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.PeriodRadio = new System.Windows.Forms.RadioButton();
            this.MonthGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MonthYearComboTo = new System.Windows.Forms.ComboBox();
            this.MonthYearComboFrom = new System.Windows.Forms.ComboBox();
            this.MonthComboTo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MonthComboFrom = new System.Windows.Forms.ComboBox();
            this.MonthRadio = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.KPunktGroupCombo = new System.Windows.Forms.ComboBox();
            this.KPunktSingleCombo = new System.Windows.Forms.ComboBox();
            this.KPunktRadioGroup = new System.Windows.Forms.RadioButton();
            this.KPunktRadioSingle = new System.Windows.Forms.RadioButton();
            this.KPunktRadioAll = new System.Windows.Forms.RadioButton();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.WeekGroupbox.SuspendLayout();
            this.PeriodGroupbox.SuspendLayout();
            this.MonthGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbUniquePerHour);
            this.groupBox1.Controls.Add(this.PersonKPunktCombo);
            this.groupBox1.Controls.Add(this.PersonRadioKPunkt);
            this.groupBox1.Controls.Add(this.PersonGroupCombo);
            this.groupBox1.Controls.Add(this.PersonSingleCombo);
            this.groupBox1.Controls.Add(this.PersonRadioGroup);
            this.groupBox1.Controls.Add(this.PersonRadioSingle);
            this.groupBox1.Controls.Add(this.PersonRadioAll);
            this.groupBox1.Location = new System.Drawing.Point(12, 412);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 182);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Person kriterier";
            // 
            // cbUniquePerHour
            // 
            this.cbUniquePerHour.AutoSize = true;
            this.cbUniquePerHour.Location = new System.Drawing.Point(15, 147);
            this.cbUniquePerHour.Name = "cbUniquePerHour";
            this.cbUniquePerHour.Size = new System.Drawing.Size(221, 17);
            this.cbUniquePerHour.TabIndex = 15;
            this.cbUniquePerHour.Text = "Medtag kun hver person 1 gang per time.";
            this.cbUniquePerHour.UseVisualStyleBackColor = true;
            // 
            // PersonKPunktCombo
            // 
            this.PersonKPunktCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PersonKPunktCombo.FormattingEnabled = true;
            this.PersonKPunktCombo.Location = new System.Drawing.Point(195, 109);
            this.PersonKPunktCombo.MaxDropDownItems = 20;
            this.PersonKPunktCombo.Name = "PersonKPunktCombo";
            this.PersonKPunktCombo.Size = new System.Drawing.Size(218, 21);
            this.PersonKPunktCombo.TabIndex = 14;
            // 
            // PersonRadioKPunkt
            // 
            this.PersonRadioKPunkt.AutoSize = true;
            this.PersonRadioKPunkt.Location = new System.Drawing.Point(15, 110);
            this.PersonRadioKPunkt.Name = "PersonRadioKPunkt";
            this.PersonRadioKPunkt.Size = new System.Drawing.Size(173, 17);
            this.PersonRadioKPunkt.TabIndex = 13;
            this.PersonRadioKPunkt.TabStop = true;
            this.PersonRadioKPunkt.Text = "Personer med adgang i k-punkt";
            this.PersonRadioKPunkt.UseVisualStyleBackColor = true;
            this.PersonRadioKPunkt.CheckedChanged += new System.EventHandler(this.PersonRadioKPunkt_CheckedChanged);
            // 
            // PersonGroupCombo
            // 
            this.PersonGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PersonGroupCombo.FormattingEnabled = true;
            this.PersonGroupCombo.Location = new System.Drawing.Point(195, 82);
            this.PersonGroupCombo.MaxDropDownItems = 20;
            this.PersonGroupCombo.Name = "PersonGroupCombo";
            this.PersonGroupCombo.Size = new System.Drawing.Size(218, 21);
            this.PersonGroupCombo.TabIndex = 12;
            // 
            // PersonSingleCombo
            // 
            this.PersonSingleCombo.FormattingEnabled = true;
            this.PersonSingleCombo.Location = new System.Drawing.Point(195, 55);
            this.PersonSingleCombo.MaxDropDownItems = 20;
            this.PersonSingleCombo.Name = "PersonSingleCombo";
            this.PersonSingleCombo.Size = new System.Drawing.Size(218, 21);
            this.PersonSingleCombo.TabIndex = 11;
            // 
            // PersonRadioGroup
            // 
            this.PersonRadioGroup.AutoSize = true;
            this.PersonRadioGroup.Location = new System.Drawing.Point(15, 83);
            this.PersonRadioGroup.Name = "PersonRadioGroup";
            this.PersonRadioGroup.Size = new System.Drawing.Size(155, 17);
            this.PersonRadioGroup.TabIndex = 2;
            this.PersonRadioGroup.TabStop = true;
            this.PersonRadioGroup.Text = "Personer der tilhører gruppe";
            this.PersonRadioGroup.UseVisualStyleBackColor = true;
            this.PersonRadioGroup.CheckedChanged += new System.EventHandler(this.PersonRadioGroup_CheckedChanged);
            // 
            // PersonRadioSingle
            // 
            this.PersonRadioSingle.AutoSize = true;
            this.PersonRadioSingle.Location = new System.Drawing.Point(15, 56);
            this.PersonRadioSingle.Name = "PersonRadioSingle";
            this.PersonRadioSingle.Size = new System.Drawing.Size(58, 17);
            this.PersonRadioSingle.TabIndex = 1;
            this.PersonRadioSingle.TabStop = true;
            this.PersonRadioSingle.Text = "Person";
            this.PersonRadioSingle.UseVisualStyleBackColor = true;
            this.PersonRadioSingle.CheckedChanged += new System.EventHandler(this.PersonRadioSingle_CheckedChanged);
            // 
            // PersonRadioAll
            // 
            this.PersonRadioAll.AutoSize = true;
            this.PersonRadioAll.Location = new System.Drawing.Point(15, 29);
            this.PersonRadioAll.Name = "PersonRadioAll";
            this.PersonRadioAll.Size = new System.Drawing.Size(86, 17);
            this.PersonRadioAll.TabIndex = 0;
            this.PersonRadioAll.TabStop = true;
            this.PersonRadioAll.Text = "Alle personer";
            this.PersonRadioAll.UseVisualStyleBackColor = true;
            this.PersonRadioAll.CheckedChanged += new System.EventHandler(this.PersonRadioAll_CheckedChanged);
            // 
            // WeekGroupbox
            // 
            this.WeekGroupbox.Controls.Add(this.WeekYearComboTo);
            this.WeekGroupbox.Controls.Add(this.WeekYearComboFrom);
            this.WeekGroupbox.Controls.Add(this.WeekComboTo);
            this.WeekGroupbox.Controls.Add(this.WeekComboFrom);
            this.WeekGroupbox.Controls.Add(this.label8);
            this.WeekGroupbox.Controls.Add(this.label7);
            this.WeekGroupbox.Controls.Add(this.label6);
            this.WeekGroupbox.Controls.Add(this.label5);
            this.WeekGroupbox.Location = new System.Drawing.Point(12, 104);
            this.WeekGroupbox.Name = "WeekGroupbox";
            this.WeekGroupbox.Size = new System.Drawing.Size(287, 86);
            this.WeekGroupbox.TabIndex = 4;
            this.WeekGroupbox.TabStop = false;
            this.WeekGroupbox.Text = " ";
            // 
            // WeekYearComboTo
            // 
            this.WeekYearComboTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WeekYearComboTo.FormattingEnabled = true;
            this.WeekYearComboTo.Location = new System.Drawing.Point(182, 54);
            this.WeekYearComboTo.MaxDropDownItems = 20;
            this.WeekYearComboTo.Name = "WeekYearComboTo";
            this.WeekYearComboTo.Size = new System.Drawing.Size(56, 21);
            this.WeekYearComboTo.TabIndex = 10;
            // 
            // WeekYearComboFrom
            // 
            this.WeekYearComboFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WeekYearComboFrom.FormattingEnabled = true;
            this.WeekYearComboFrom.Location = new System.Drawing.Point(182, 27);
            this.WeekYearComboFrom.MaxDropDownItems = 20;
            this.WeekYearComboFrom.Name = "WeekYearComboFrom";
            this.WeekYearComboFrom.Size = new System.Drawing.Size(56, 21);
            this.WeekYearComboFrom.TabIndex = 9;
            // 
            // WeekComboTo
            // 
            this.WeekComboTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WeekComboTo.FormattingEnabled = true;
            this.WeekComboTo.Location = new System.Drawing.Point(75, 54);
            this.WeekComboTo.MaxDropDownItems = 20;
            this.WeekComboTo.Name = "WeekComboTo";
            this.WeekComboTo.Size = new System.Drawing.Size(56, 21);
            this.WeekComboTo.TabIndex = 8;
            // 
            // WeekComboFrom
            // 
            this.WeekComboFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WeekComboFrom.FormattingEnabled = true;
            this.WeekComboFrom.Location = new System.Drawing.Point(75, 27);
            this.WeekComboFrom.MaxDropDownItems = 20;
            this.WeekComboFrom.Name = "WeekComboFrom";
            this.WeekComboFrom.Size = new System.Drawing.Size(56, 21);
            this.WeekComboFrom.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(157, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "år:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Til uge:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(157, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "år:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Fra uge:";
            // 
            // WeekRadio
            // 
            this.WeekRadio.AutoSize = true;
            this.WeekRadio.Location = new System.Drawing.Point(27, 104);
            this.WeekRadio.Name = "WeekRadio";
            this.WeekRadio.Size = new System.Drawing.Size(45, 17);
            this.WeekRadio.TabIndex = 0;
            this.WeekRadio.TabStop = true;
            this.WeekRadio.Text = "Uge";
            this.WeekRadio.UseVisualStyleBackColor = true;
            this.WeekRadio.CheckedChanged += new System.EventHandler(this.WeekRadio_CheckedChanged);
            // 
            // PeriodGroupbox
            // 
            this.PeriodGroupbox.Controls.Add(this.PeriodDateTo);
            this.PeriodGroupbox.Controls.Add(this.PeriodDateFrom);
            this.PeriodGroupbox.Controls.Add(this.label10);
            this.PeriodGroupbox.Controls.Add(this.label9);
            this.PeriodGroupbox.Location = new System.Drawing.Point(12, 196);
            this.PeriodGroupbox.Name = "PeriodGroupbox";
            this.PeriodGroupbox.Size = new System.Drawing.Size(287, 86);
            this.PeriodGroupbox.TabIndex = 5;
            this.PeriodGroupbox.TabStop = false;
            this.PeriodGroupbox.Text = " ";
            // 
            // PeriodDateTo
            // 
            this.PeriodDateTo.Location = new System.Drawing.Point(75, 52);
            this.PeriodDateTo.Name = "PeriodDateTo";
            this.PeriodDateTo.ShowCheckBox = true;
            this.PeriodDateTo.Size = new System.Drawing.Size(108, 20);
            this.PeriodDateTo.TabIndex = 4;
            // 
            // PeriodDateFrom
            // 
            this.PeriodDateFrom.Location = new System.Drawing.Point(75, 26);
            this.PeriodDateFrom.Name = "PeriodDateFrom";
            this.PeriodDateFrom.ShowCheckBox = true;
            this.PeriodDateFrom.Size = new System.Drawing.Size(108, 20);
            this.PeriodDateFrom.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Til dato:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Fra dato:";
            // 
            // PeriodRadio
            // 
            this.PeriodRadio.AutoSize = true;
            this.PeriodRadio.Location = new System.Drawing.Point(27, 196);
            this.PeriodRadio.Name = "PeriodRadio";
            this.PeriodRadio.Size = new System.Drawing.Size(61, 17);
            this.PeriodRadio.TabIndex = 0;
            this.PeriodRadio.TabStop = true;
            this.PeriodRadio.Text = "Periode";
            this.PeriodRadio.UseVisualStyleBackColor = true;
            this.PeriodRadio.CheckedChanged += new System.EventHandler(this.PeriodRadio_CheckedChanged);
            // 
            // MonthGroupBox
            // 
            this.MonthGroupBox.Controls.Add(this.label1);
            this.MonthGroupBox.Controls.Add(this.MonthYearComboTo);
            this.MonthGroupBox.Controls.Add(this.MonthYearComboFrom);
            this.MonthGroupBox.Controls.Add(this.MonthComboTo);
            this.MonthGroupBox.Controls.Add(this.label4);
            this.MonthGroupBox.Controls.Add(this.label3);
            this.MonthGroupBox.Controls.Add(this.label2);
            this.MonthGroupBox.Controls.Add(this.MonthComboFrom);
            this.MonthGroupBox.Location = new System.Drawing.Point(12, 12);
            this.MonthGroupBox.Name = "MonthGroupBox";
            this.MonthGroupBox.Size = new System.Drawing.Size(287, 86);
            this.MonthGroupBox.TabIndex = 3;
            this.MonthGroupBox.TabStop = false;
            this.MonthGroupBox.Text = " ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Fra måned:";
            // 
            // MonthYearComboTo
            // 
            this.MonthYearComboTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthYearComboTo.FormattingEnabled = true;
            this.MonthYearComboTo.Location = new System.Drawing.Point(182, 54);
            this.MonthYearComboTo.MaxDropDownItems = 20;
            this.MonthYearComboTo.Name = "MonthYearComboTo";
            this.MonthYearComboTo.Size = new System.Drawing.Size(56, 21);
            this.MonthYearComboTo.TabIndex = 8;
            // 
            // MonthYearComboFrom
            // 
            this.MonthYearComboFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthYearComboFrom.FormattingEnabled = true;
            this.MonthYearComboFrom.Location = new System.Drawing.Point(182, 27);
            this.MonthYearComboFrom.MaxDropDownItems = 20;
            this.MonthYearComboFrom.Name = "MonthYearComboFrom";
            this.MonthYearComboFrom.Size = new System.Drawing.Size(56, 21);
            this.MonthYearComboFrom.TabIndex = 7;
            // 
            // MonthComboTo
            // 
            this.MonthComboTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthComboTo.FormattingEnabled = true;
            this.MonthComboTo.Location = new System.Drawing.Point(75, 54);
            this.MonthComboTo.MaxDropDownItems = 20;
            this.MonthComboTo.Name = "MonthComboTo";
            this.MonthComboTo.Size = new System.Drawing.Size(56, 21);
            this.MonthComboTo.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(157, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "år:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Til måned:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(157, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "år:";
            // 
            // MonthComboFrom
            // 
            this.MonthComboFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthComboFrom.FormattingEnabled = true;
            this.MonthComboFrom.Location = new System.Drawing.Point(75, 27);
            this.MonthComboFrom.MaxDropDownItems = 20;
            this.MonthComboFrom.Name = "MonthComboFrom";
            this.MonthComboFrom.Size = new System.Drawing.Size(56, 21);
            this.MonthComboFrom.TabIndex = 2;
            // 
            // MonthRadio
            // 
            this.MonthRadio.AutoSize = true;
            this.MonthRadio.Location = new System.Drawing.Point(27, 12);
            this.MonthRadio.Name = "MonthRadio";
            this.MonthRadio.Size = new System.Drawing.Size(58, 17);
            this.MonthRadio.TabIndex = 0;
            this.MonthRadio.TabStop = true;
            this.MonthRadio.Text = "Måned";
            this.MonthRadio.UseVisualStyleBackColor = true;
            this.MonthRadio.CheckedChanged += new System.EventHandler(this.MonthRadio_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.KPunktGroupCombo);
            this.groupBox2.Controls.Add(this.KPunktSingleCombo);
            this.groupBox2.Controls.Add(this.KPunktRadioGroup);
            this.groupBox2.Controls.Add(this.KPunktRadioSingle);
            this.groupBox2.Controls.Add(this.KPunktRadioAll);
            this.groupBox2.Location = new System.Drawing.Point(12, 288);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(435, 118);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "K-punkt kriterier";
            // 
            // KPunktGroupCombo
            // 
            this.KPunktGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KPunktGroupCombo.FormattingEnabled = true;
            this.KPunktGroupCombo.Location = new System.Drawing.Point(195, 82);
            this.KPunktGroupCombo.MaxDropDownItems = 20;
            this.KPunktGroupCombo.Name = "KPunktGroupCombo";
            this.KPunktGroupCombo.Size = new System.Drawing.Size(218, 21);
            this.KPunktGroupCombo.TabIndex = 12;
            // 
            // KPunktSingleCombo
            // 
            this.KPunktSingleCombo.FormattingEnabled = true;
            this.KPunktSingleCombo.Location = new System.Drawing.Point(195, 55);
            this.KPunktSingleCombo.MaxDropDownItems = 20;
            this.KPunktSingleCombo.Name = "KPunktSingleCombo";
            this.KPunktSingleCombo.Size = new System.Drawing.Size(218, 21);
            this.KPunktSingleCombo.TabIndex = 11;
            // 
            // KPunktRadioGroup
            // 
            this.KPunktRadioGroup.AutoSize = true;
            this.KPunktRadioGroup.Location = new System.Drawing.Point(15, 83);
            this.KPunktRadioGroup.Name = "KPunktRadioGroup";
            this.KPunktRadioGroup.Size = new System.Drawing.Size(112, 17);
            this.KPunktRadioGroup.TabIndex = 2;
            this.KPunktRadioGroup.TabStop = true;
            this.KPunktRadioGroup.Text = "K-punkter i gruppe";
            this.KPunktRadioGroup.UseVisualStyleBackColor = true;
            this.KPunktRadioGroup.CheckedChanged += new System.EventHandler(this.KPunktRadioGroup_CheckedChanged);
            // 
            // KPunktRadioSingle
            // 
            this.KPunktRadioSingle.AutoSize = true;
            this.KPunktRadioSingle.Location = new System.Drawing.Point(15, 56);
            this.KPunktRadioSingle.Name = "KPunktRadioSingle";
            this.KPunktRadioSingle.Size = new System.Drawing.Size(62, 17);
            this.KPunktRadioSingle.TabIndex = 1;
            this.KPunktRadioSingle.TabStop = true;
            this.KPunktRadioSingle.Text = "K-punkt";
            this.KPunktRadioSingle.UseVisualStyleBackColor = true;
            this.KPunktRadioSingle.CheckedChanged += new System.EventHandler(this.KPunktRadioSingle_CheckedChanged);
            // 
            // KPunktRadioAll
            // 
            this.KPunktRadioAll.AutoSize = true;
            this.KPunktRadioAll.Location = new System.Drawing.Point(15, 29);
            this.KPunktRadioAll.Name = "KPunktRadioAll";
            this.KPunktRadioAll.Size = new System.Drawing.Size(90, 17);
            this.KPunktRadioAll.TabIndex = 0;
            this.KPunktRadioAll.TabStop = true;
            this.KPunktRadioAll.Text = "Alle k-punkter";
            this.KPunktRadioAll.UseVisualStyleBackColor = true;
            this.KPunktRadioAll.CheckedChanged += new System.EventHandler(this.KPunktRadioAll_CheckedChanged);
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Location = new System.Drawing.Point(151, 614);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOK.TabIndex = 16;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(232, 614);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 17;
            this.m_buttonCancel.Text = "Annuller";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SearchParamsDialog
            // 
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(459, 649);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.MonthRadio);
            this.Controls.Add(this.WeekRadio);
            this.Controls.Add(this.PeriodRadio);
            this.Controls.Add(this.MonthGroupBox);
            this.Controls.Add(this.PeriodGroupbox);
            this.Controls.Add(this.WeekGroupbox);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchParamsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Søgekriterier for personfordeling";
            this.Load += new System.EventHandler(this.SearchParamsPersonDialog_Load);
            this.Shown += new System.EventHandler(this.SearchParamsDialog_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.WeekGroupbox.ResumeLayout(false);
            this.WeekGroupbox.PerformLayout();
            this.PeriodGroupbox.ResumeLayout(false);
            this.PeriodGroupbox.PerformLayout();
            this.MonthGroupBox.ResumeLayout(false);
            this.MonthGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox PersonGroupCombo;
        private System.Windows.Forms.ComboBox PersonSingleCombo;
        private System.Windows.Forms.RadioButton PersonRadioGroup;
        private System.Windows.Forms.RadioButton PersonRadioSingle;
        private System.Windows.Forms.RadioButton PersonRadioAll;
        private System.Windows.Forms.ComboBox PersonKPunktCombo;
        private System.Windows.Forms.RadioButton PersonRadioKPunkt;
        private System.Windows.Forms.GroupBox WeekGroupbox;
        private System.Windows.Forms.RadioButton WeekRadio;
        private System.Windows.Forms.ComboBox WeekYearComboTo;
        private System.Windows.Forms.ComboBox WeekYearComboFrom;
        private System.Windows.Forms.ComboBox WeekComboTo;
        private System.Windows.Forms.ComboBox WeekComboFrom;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox PeriodGroupbox;
        private System.Windows.Forms.RadioButton PeriodRadio;
        private System.Windows.Forms.DateTimePicker PeriodDateTo;
        private System.Windows.Forms.DateTimePicker PeriodDateFrom;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox MonthGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton MonthRadio;
        private System.Windows.Forms.ComboBox MonthYearComboTo;
        private System.Windows.Forms.ComboBox MonthYearComboFrom;
        private System.Windows.Forms.ComboBox MonthComboTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox MonthComboFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox KPunktGroupCombo;
        private System.Windows.Forms.ComboBox KPunktSingleCombo;
        private System.Windows.Forms.RadioButton KPunktRadioGroup;
        private System.Windows.Forms.RadioButton KPunktRadioSingle;
        private System.Windows.Forms.RadioButton KPunktRadioAll;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.CheckBox cbUniquePerHour;
    }
}
