namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    partial class FrmObjectPrintPersons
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmObjectPrintPersons));
            this.gb_PrintPerson = new System.Windows.Forms.GroupBox();
            this.cb_PersonsWithDoor = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_PersonsWithGroup = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_SelectItem = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.rb_PersonsWithDoor = new System.Windows.Forms.RadioButton();
            this.rb_PersonsWithGroup = new System.Windows.Forms.RadioButton();
            this.rb_AllItems = new System.Windows.Forms.RadioButton();
            this.rb_SelectItem = new System.Windows.Forms.RadioButton();
            this.gb_LongForm = new System.Windows.Forms.GroupBox();
            this.cb_OnePersonPrPageLongForm = new System.Windows.Forms.CheckBox();
            this.rb_EnableLongForm = new System.Windows.Forms.RadioButton();
            this.clb_ItemsToPrint = new System.Windows.Forms.CheckedListBox();
            this.b_DeselectAll = new System.Windows.Forms.Button();
            this.b_SelectAll = new System.Windows.Forms.Button();
            this.gb_ShortForm = new System.Windows.Forms.GroupBox();
            this.rb_EnableShortForm = new System.Windows.Forms.RadioButton();
            this.l_ShortFormFotter = new System.Windows.Forms.Label();
            this.tb_Column1 = new System.Windows.Forms.TextBox();
            this.cb_Column6 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column4 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column2 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column5 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column3 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.l_ShortFromColumn6 = new System.Windows.Forms.Label();
            this.l_ShortFromColumn4 = new System.Windows.Forms.Label();
            this.l_ShortFromColumn2 = new System.Windows.Forms.Label();
            this.l_ShortFromColumn5 = new System.Windows.Forms.Label();
            this.l_ShortFromColumn3 = new System.Windows.Forms.Label();
            this.l_ShortFromColumn1 = new System.Windows.Forms.Label();
            this.l_ShortFormHeader = new System.Windows.Forms.Label();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gb_PrintPerson.SuspendLayout();
            this.gb_LongForm.SuspendLayout();
            this.gb_ShortForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_PrintPerson
            // 
            this.gb_PrintPerson.Controls.Add(this.cb_PersonsWithDoor);
            this.gb_PrintPerson.Controls.Add(this.cb_PersonsWithGroup);
            this.gb_PrintPerson.Controls.Add(this.cb_SelectItem);
            this.gb_PrintPerson.Controls.Add(this.rb_PersonsWithDoor);
            this.gb_PrintPerson.Controls.Add(this.rb_PersonsWithGroup);
            this.gb_PrintPerson.Controls.Add(this.rb_AllItems);
            this.gb_PrintPerson.Controls.Add(this.rb_SelectItem);
            this.gb_PrintPerson.Location = new System.Drawing.Point(12, 12);
            this.gb_PrintPerson.Name = "gb_PrintPerson";
            this.gb_PrintPerson.Size = new System.Drawing.Size(464, 168);
            this.gb_PrintPerson.TabIndex = 0;
            this.gb_PrintPerson.TabStop = false;
            this.gb_PrintPerson.Text = "Udskriv person";
            // 
            // cb_PersonsWithDoor
            // 
            this.cb_PersonsWithDoor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_PersonsWithDoor.Enabled = false;
            this.cb_PersonsWithDoor.FormattingEnabled = true;
            this.cb_PersonsWithDoor.Location = new System.Drawing.Point(195, 134);
            this.cb_PersonsWithDoor.Name = "cb_PersonsWithDoor";
            this.cb_PersonsWithDoor.Size = new System.Drawing.Size(258, 21);
            this.cb_PersonsWithDoor.TabIndex = 6;
            // 
            // cb_PersonsWithGroup
            // 
            this.cb_PersonsWithGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_PersonsWithGroup.Enabled = false;
            this.cb_PersonsWithGroup.FormattingEnabled = true;
            this.cb_PersonsWithGroup.Location = new System.Drawing.Point(195, 98);
            this.cb_PersonsWithGroup.Name = "cb_PersonsWithGroup";
            this.cb_PersonsWithGroup.Size = new System.Drawing.Size(258, 21);
            this.cb_PersonsWithGroup.TabIndex = 5;
            // 
            // cb_SelectItem
            // 
            this.cb_SelectItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SelectItem.FormattingEnabled = true;
            this.cb_SelectItem.Location = new System.Drawing.Point(195, 33);
            this.cb_SelectItem.Name = "cb_SelectItem";
            this.cb_SelectItem.Size = new System.Drawing.Size(258, 21);
            this.cb_SelectItem.TabIndex = 4;
            // 
            // rb_PersonsWithDoor
            // 
            this.rb_PersonsWithDoor.AutoSize = true;
            this.rb_PersonsWithDoor.Location = new System.Drawing.Point(6, 138);
            this.rb_PersonsWithDoor.Name = "rb_PersonsWithDoor";
            this.rb_PersonsWithDoor.Size = new System.Drawing.Size(176, 17);
            this.rb_PersonsWithDoor.TabIndex = 3;
            this.rb_PersonsWithDoor.Text = "Personer med adgang i k-punkt:";
            this.rb_PersonsWithDoor.UseVisualStyleBackColor = true;
            this.rb_PersonsWithDoor.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // rb_PersonsWithGroup
            // 
            this.rb_PersonsWithGroup.AutoSize = true;
            this.rb_PersonsWithGroup.Location = new System.Drawing.Point(6, 102);
            this.rb_PersonsWithGroup.Name = "rb_PersonsWithGroup";
            this.rb_PersonsWithGroup.Size = new System.Drawing.Size(158, 17);
            this.rb_PersonsWithGroup.TabIndex = 2;
            this.rb_PersonsWithGroup.Text = "Personer der tilhører gruppe:";
            this.rb_PersonsWithGroup.UseVisualStyleBackColor = true;
            this.rb_PersonsWithGroup.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // rb_AllItems
            // 
            this.rb_AllItems.AutoSize = true;
            this.rb_AllItems.Location = new System.Drawing.Point(6, 69);
            this.rb_AllItems.Name = "rb_AllItems";
            this.rb_AllItems.Size = new System.Drawing.Size(86, 17);
            this.rb_AllItems.TabIndex = 1;
            this.rb_AllItems.Text = "Alle personer";
            this.rb_AllItems.UseVisualStyleBackColor = true;
            // 
            // rb_SelectItem
            // 
            this.rb_SelectItem.AutoSize = true;
            this.rb_SelectItem.Checked = true;
            this.rb_SelectItem.Location = new System.Drawing.Point(6, 33);
            this.rb_SelectItem.Name = "rb_SelectItem";
            this.rb_SelectItem.Size = new System.Drawing.Size(84, 17);
            this.rb_SelectItem.TabIndex = 0;
            this.rb_SelectItem.TabStop = true;
            this.rb_SelectItem.Text = "Valgt person";
            this.rb_SelectItem.UseVisualStyleBackColor = true;
            this.rb_SelectItem.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // gb_LongForm
            // 
            this.gb_LongForm.Controls.Add(this.cb_OnePersonPrPageLongForm);
            this.gb_LongForm.Controls.Add(this.rb_EnableLongForm);
            this.gb_LongForm.Controls.Add(this.clb_ItemsToPrint);
            this.gb_LongForm.Controls.Add(this.b_DeselectAll);
            this.gb_LongForm.Controls.Add(this.b_SelectAll);
            this.gb_LongForm.Location = new System.Drawing.Point(12, 186);
            this.gb_LongForm.Name = "gb_LongForm";
            this.gb_LongForm.Size = new System.Drawing.Size(464, 252);
            this.gb_LongForm.TabIndex = 1;
            this.gb_LongForm.TabStop = false;
            this.gb_LongForm.Text = "Lang form";
            // 
            // cb_OnePersonPrPageLongForm
            // 
            this.cb_OnePersonPrPageLongForm.AutoSize = true;
            this.cb_OnePersonPrPageLongForm.Enabled = false;
            this.cb_OnePersonPrPageLongForm.Location = new System.Drawing.Point(12, 229);
            this.cb_OnePersonPrPageLongForm.Name = "cb_OnePersonPrPageLongForm";
            this.cb_OnePersonPrPageLongForm.Size = new System.Drawing.Size(132, 17);
            this.cb_OnePersonPrPageLongForm.TabIndex = 5;
            this.cb_OnePersonPrPageLongForm.Text = "Kun en person pr. side";
            this.cb_OnePersonPrPageLongForm.UseVisualStyleBackColor = true;
            // 
            // rb_EnableLongForm
            // 
            this.rb_EnableLongForm.AutoSize = true;
            this.rb_EnableLongForm.Location = new System.Drawing.Point(9, 19);
            this.rb_EnableLongForm.Name = "rb_EnableLongForm";
            this.rb_EnableLongForm.Size = new System.Drawing.Size(49, 17);
            this.rb_EnableLongForm.TabIndex = 4;
            this.rb_EnableLongForm.TabStop = true;
            this.rb_EnableLongForm.Text = "Aktiv";
            this.rb_EnableLongForm.UseVisualStyleBackColor = true;
            this.rb_EnableLongForm.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // clb_ItemsToPrint
            // 
            this.clb_ItemsToPrint.CheckOnClick = true;
            this.clb_ItemsToPrint.Enabled = false;
            this.clb_ItemsToPrint.FormattingEnabled = true;
            this.clb_ItemsToPrint.HorizontalScrollbar = true;
            this.clb_ItemsToPrint.Location = new System.Drawing.Point(9, 63);
            this.clb_ItemsToPrint.Name = "clb_ItemsToPrint";
            this.clb_ItemsToPrint.Size = new System.Drawing.Size(447, 154);
            this.clb_ItemsToPrint.TabIndex = 2;
            // 
            // b_DeselectAll
            // 
            this.b_DeselectAll.Enabled = false;
            this.b_DeselectAll.Location = new System.Drawing.Point(243, 34);
            this.b_DeselectAll.Name = "b_DeselectAll";
            this.b_DeselectAll.Size = new System.Drawing.Size(75, 23);
            this.b_DeselectAll.TabIndex = 1;
            this.b_DeselectAll.Text = "Fravælg alle";
            this.b_DeselectAll.UseVisualStyleBackColor = true;
            this.b_DeselectAll.Click += new System.EventHandler(this.UiOnDeselectAll);
            // 
            // b_SelectAll
            // 
            this.b_SelectAll.Enabled = false;
            this.b_SelectAll.Location = new System.Drawing.Point(146, 34);
            this.b_SelectAll.Name = "b_SelectAll";
            this.b_SelectAll.Size = new System.Drawing.Size(75, 23);
            this.b_SelectAll.TabIndex = 0;
            this.b_SelectAll.Text = "Vælg alle";
            this.b_SelectAll.UseVisualStyleBackColor = true;
            this.b_SelectAll.Click += new System.EventHandler(this.UiOnSelectAll);
            // 
            // gb_ShortForm
            // 
            this.gb_ShortForm.Controls.Add(this.rb_EnableShortForm);
            this.gb_ShortForm.Controls.Add(this.l_ShortFormFotter);
            this.gb_ShortForm.Controls.Add(this.tb_Column1);
            this.gb_ShortForm.Controls.Add(this.cb_Column6);
            this.gb_ShortForm.Controls.Add(this.cb_Column4);
            this.gb_ShortForm.Controls.Add(this.cb_Column2);
            this.gb_ShortForm.Controls.Add(this.cb_Column5);
            this.gb_ShortForm.Controls.Add(this.cb_Column3);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn6);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn4);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn2);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn5);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn3);
            this.gb_ShortForm.Controls.Add(this.l_ShortFromColumn1);
            this.gb_ShortForm.Controls.Add(this.l_ShortFormHeader);
            this.gb_ShortForm.Location = new System.Drawing.Point(12, 444);
            this.gb_ShortForm.Name = "gb_ShortForm";
            this.gb_ShortForm.Size = new System.Drawing.Size(464, 217);
            this.gb_ShortForm.TabIndex = 2;
            this.gb_ShortForm.TabStop = false;
            this.gb_ShortForm.Text = "Kort form";
            // 
            // rb_EnableShortForm
            // 
            this.rb_EnableShortForm.AutoSize = true;
            this.rb_EnableShortForm.Checked = true;
            this.rb_EnableShortForm.Location = new System.Drawing.Point(9, 21);
            this.rb_EnableShortForm.Name = "rb_EnableShortForm";
            this.rb_EnableShortForm.Size = new System.Drawing.Size(49, 17);
            this.rb_EnableShortForm.TabIndex = 5;
            this.rb_EnableShortForm.TabStop = true;
            this.rb_EnableShortForm.Text = "Aktiv";
            this.rb_EnableShortForm.UseVisualStyleBackColor = true;
            this.rb_EnableShortForm.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // l_ShortFormFotter
            // 
            this.l_ShortFormFotter.AutoSize = true;
            this.l_ShortFormFotter.Location = new System.Drawing.Point(6, 187);
            this.l_ShortFormFotter.Name = "l_ShortFormFotter";
            this.l_ShortFormFotter.Size = new System.Drawing.Size(367, 13);
            this.l_ShortFormFotter.TabIndex = 14;
            this.l_ShortFormFotter.Text = "Vælges der udskrivning i mere end 4 kolonner, udskrives på langs af papiret.";
            // 
            // tb_Column1
            // 
            this.tb_Column1.Location = new System.Drawing.Point(61, 90);
            this.tb_Column1.Name = "tb_Column1";
            this.tb_Column1.ReadOnly = true;
            this.tb_Column1.Size = new System.Drawing.Size(157, 20);
            this.tb_Column1.TabIndex = 13;
            this.tb_Column1.Text = "Søgenavn";
            // 
            // cb_Column6
            // 
            this.cb_Column6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column6.FormattingEnabled = true;
            this.cb_Column6.Location = new System.Drawing.Point(280, 147);
            this.cb_Column6.Name = "cb_Column6";
            this.cb_Column6.Size = new System.Drawing.Size(157, 21);
            this.cb_Column6.TabIndex = 12;
            this.cb_Column6.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumnSelectedIndexChanged);
            // 
            // cb_Column4
            // 
            this.cb_Column4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column4.FormattingEnabled = true;
            this.cb_Column4.Location = new System.Drawing.Point(280, 118);
            this.cb_Column4.Name = "cb_Column4";
            this.cb_Column4.Size = new System.Drawing.Size(157, 21);
            this.cb_Column4.TabIndex = 11;
            this.cb_Column4.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumnSelectedIndexChanged);
            // 
            // cb_Column2
            // 
            this.cb_Column2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column2.FormattingEnabled = true;
            this.cb_Column2.Location = new System.Drawing.Point(280, 89);
            this.cb_Column2.Name = "cb_Column2";
            this.cb_Column2.Size = new System.Drawing.Size(157, 21);
            this.cb_Column2.TabIndex = 10;
            this.cb_Column2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumnSelectedIndexChanged);
            // 
            // cb_Column5
            // 
            this.cb_Column5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column5.FormattingEnabled = true;
            this.cb_Column5.Location = new System.Drawing.Point(61, 147);
            this.cb_Column5.Name = "cb_Column5";
            this.cb_Column5.Size = new System.Drawing.Size(157, 21);
            this.cb_Column5.TabIndex = 9;
            this.cb_Column5.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumnSelectedIndexChanged);
            // 
            // cb_Column3
            // 
            this.cb_Column3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column3.FormattingEnabled = true;
            this.cb_Column3.Location = new System.Drawing.Point(61, 118);
            this.cb_Column3.Name = "cb_Column3";
            this.cb_Column3.Size = new System.Drawing.Size(157, 21);
            this.cb_Column3.TabIndex = 8;
            this.cb_Column3.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumnSelectedIndexChanged);
            // 
            // l_ShortFromColumn6
            // 
            this.l_ShortFromColumn6.AutoSize = true;
            this.l_ShortFromColumn6.Location = new System.Drawing.Point(222, 150);
            this.l_ShortFromColumn6.Name = "l_ShortFromColumn6";
            this.l_ShortFromColumn6.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn6.TabIndex = 6;
            this.l_ShortFromColumn6.Text = "Kolonne 6:";
            // 
            // l_ShortFromColumn4
            // 
            this.l_ShortFromColumn4.AutoSize = true;
            this.l_ShortFromColumn4.Location = new System.Drawing.Point(222, 123);
            this.l_ShortFromColumn4.Name = "l_ShortFromColumn4";
            this.l_ShortFromColumn4.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn4.TabIndex = 5;
            this.l_ShortFromColumn4.Text = "Kolonne 4:";
            // 
            // l_ShortFromColumn2
            // 
            this.l_ShortFromColumn2.AutoSize = true;
            this.l_ShortFromColumn2.Location = new System.Drawing.Point(222, 93);
            this.l_ShortFromColumn2.Name = "l_ShortFromColumn2";
            this.l_ShortFromColumn2.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn2.TabIndex = 4;
            this.l_ShortFromColumn2.Text = "Kolonne 2:";
            // 
            // l_ShortFromColumn5
            // 
            this.l_ShortFromColumn5.AutoSize = true;
            this.l_ShortFromColumn5.Location = new System.Drawing.Point(3, 150);
            this.l_ShortFromColumn5.Name = "l_ShortFromColumn5";
            this.l_ShortFromColumn5.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn5.TabIndex = 3;
            this.l_ShortFromColumn5.Text = "Kolonne 5:";
            // 
            // l_ShortFromColumn3
            // 
            this.l_ShortFromColumn3.AutoSize = true;
            this.l_ShortFromColumn3.Location = new System.Drawing.Point(3, 123);
            this.l_ShortFromColumn3.Name = "l_ShortFromColumn3";
            this.l_ShortFromColumn3.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn3.TabIndex = 2;
            this.l_ShortFromColumn3.Text = "Kolonne 3:";
            // 
            // l_ShortFromColumn1
            // 
            this.l_ShortFromColumn1.AutoSize = true;
            this.l_ShortFromColumn1.Location = new System.Drawing.Point(3, 93);
            this.l_ShortFromColumn1.Name = "l_ShortFromColumn1";
            this.l_ShortFromColumn1.Size = new System.Drawing.Size(58, 13);
            this.l_ShortFromColumn1.TabIndex = 1;
            this.l_ShortFromColumn1.Text = "Kolonne 1:";
            // 
            // l_ShortFormHeader
            // 
            this.l_ShortFormHeader.AutoSize = true;
            this.l_ShortFormHeader.Location = new System.Drawing.Point(3, 49);
            this.l_ShortFormHeader.Name = "l_ShortFormHeader";
            this.l_ShortFormHeader.Size = new System.Drawing.Size(431, 26);
            this.l_ShortFormHeader.TabIndex = 0;
            this.l_ShortFormHeader.Text = "Ud over personers søgenavn, kan der vælges op til 5 brugerdefinerede stamdatafelter, der\r\nudskrives i hver sin kolonne.";
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Location = new System.Drawing.Point(10, 678);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPrintPreview.TabIndex = 3;
            this.btnPrintPreview.Text = "Vis udskrift";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.UiOnPrintPreview);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(91, 678);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Udskriv";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.UiOnPrint);
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Location = new System.Drawing.Point(401, 678);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new System.Drawing.Size(75, 23);
            this.b_Cancel.TabIndex = 5;
            this.b_Cancel.Text = "Luk";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(172, 678);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "CSV-fil";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmObjectPrintPersons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 720);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.gb_ShortForm);
            this.Controls.Add(this.gb_LongForm);
            this.Controls.Add(this.gb_PrintPerson);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmObjectPrintPersons";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Udskrivning";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiOnFormClosing);
            this.Load += new System.EventHandler(this.UiOnFormLoad);
            this.gb_PrintPerson.ResumeLayout(false);
            this.gb_PrintPerson.PerformLayout();
            this.gb_LongForm.ResumeLayout(false);
            this.gb_LongForm.PerformLayout();
            this.gb_ShortForm.ResumeLayout(false);
            this.gb_ShortForm.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_PrintPerson;
        private System.Windows.Forms.GroupBox gb_LongForm;
        private System.Windows.Forms.GroupBox gb_ShortForm;
        private System.Windows.Forms.Button btnPrintPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button b_Cancel;
        private System.Windows.Forms.RadioButton rb_PersonsWithDoor;
        private System.Windows.Forms.RadioButton rb_PersonsWithGroup;
        private System.Windows.Forms.RadioButton rb_AllItems;
        private System.Windows.Forms.RadioButton rb_SelectItem;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_PersonsWithDoor;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_SelectItem;
        private System.Windows.Forms.CheckedListBox clb_ItemsToPrint;
        private System.Windows.Forms.Button b_DeselectAll;
        private System.Windows.Forms.Button b_SelectAll;
        private System.Windows.Forms.Label l_ShortFormHeader;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column6;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column4;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column2;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column5;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column3;
        private System.Windows.Forms.Label l_ShortFromColumn6;
        private System.Windows.Forms.Label l_ShortFromColumn4;
        private System.Windows.Forms.Label l_ShortFromColumn2;
        private System.Windows.Forms.Label l_ShortFromColumn5;
        private System.Windows.Forms.Label l_ShortFromColumn3;
        private System.Windows.Forms.Label l_ShortFromColumn1;
        private System.Windows.Forms.TextBox tb_Column1;
        private System.Windows.Forms.Label l_ShortFormFotter;
        private System.Windows.Forms.RadioButton rb_EnableLongForm;
        private System.Windows.Forms.RadioButton rb_EnableShortForm;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_PersonsWithGroup;
        private System.Windows.Forms.CheckBox cb_OnePersonPrPageLongForm;
        private System.Windows.Forms.Button btnSave;
    }
}
