namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    partial class ObjectPrintControlPoints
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPrintControlPoints));
            this.b_PrintPreview = new System.Windows.Forms.Button();
            this.b_Print = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.gb_PrintControlpoint = new System.Windows.Forms.GroupBox();
            this.cbOnePerPage = new System.Windows.Forms.CheckBox();
            this.cb_SelectItem = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.rb_AllItems = new System.Windows.Forms.RadioButton();
            this.rb_SelectItem = new System.Windows.Forms.RadioButton();
            this.gb_PrintField = new System.Windows.Forms.GroupBox();
            this.clb_Paragraphs = new System.Windows.Forms.CheckedListBox();
            this.b_DeselectAll = new System.Windows.Forms.Button();
            this.b_SelectAll = new System.Windows.Forms.Button();
            this.gb_PersonWithAccess = new System.Windows.Forms.GroupBox();
            this.cb_PersonWithAccess = new System.Windows.Forms.CheckBox();
            this.tb_Column1 = new System.Windows.Forms.TextBox();
            this.cb_Column6 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column5 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column4 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column3 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cb_Column2 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.l_PersonWithAccessText2 = new System.Windows.Forms.Label();
            this.l_Column6 = new System.Windows.Forms.Label();
            this.l_Column5 = new System.Windows.Forms.Label();
            this.l_Column4 = new System.Windows.Forms.Label();
            this.l_Column3 = new System.Windows.Forms.Label();
            this.l_Column2 = new System.Windows.Forms.Label();
            this.l_Column1 = new System.Windows.Forms.Label();
            this.l_PersonWithAccessText1 = new System.Windows.Forms.Label();
            this.b_CsvFile = new System.Windows.Forms.Button();
            this.gb_PrintControlpoint.SuspendLayout();
            this.gb_PrintField.SuspendLayout();
            this.gb_PersonWithAccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_PrintPreview
            // 
            this.b_PrintPreview.Location = new System.Drawing.Point(12, 519);
            this.b_PrintPreview.Name = "b_PrintPreview";
            this.b_PrintPreview.Size = new System.Drawing.Size(75, 23);
            this.b_PrintPreview.TabIndex = 0;
            this.b_PrintPreview.Text = "Vis udskrift";
            this.b_PrintPreview.UseVisualStyleBackColor = true;
            this.b_PrintPreview.Click += new System.EventHandler(this.UiOnPrintPreview);
            // 
            // b_Print
            // 
            this.b_Print.Location = new System.Drawing.Point(93, 519);
            this.b_Print.Name = "b_Print";
            this.b_Print.Size = new System.Drawing.Size(75, 23);
            this.b_Print.TabIndex = 1;
            this.b_Print.Text = "Udskriv";
            this.b_Print.UseVisualStyleBackColor = true;
            this.b_Print.Click += new System.EventHandler(this.UiOnPrint);
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Location = new System.Drawing.Point(395, 519);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new System.Drawing.Size(75, 23);
            this.b_Cancel.TabIndex = 2;
            this.b_Cancel.Text = "Annuller";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // gb_PrintControlpoint
            // 
            this.gb_PrintControlpoint.Controls.Add(this.cbOnePerPage);
            this.gb_PrintControlpoint.Controls.Add(this.cb_SelectItem);
            this.gb_PrintControlpoint.Controls.Add(this.rb_AllItems);
            this.gb_PrintControlpoint.Controls.Add(this.rb_SelectItem);
            this.gb_PrintControlpoint.Location = new System.Drawing.Point(12, 12);
            this.gb_PrintControlpoint.Name = "gb_PrintControlpoint";
            this.gb_PrintControlpoint.Size = new System.Drawing.Size(458, 90);
            this.gb_PrintControlpoint.TabIndex = 3;
            this.gb_PrintControlpoint.TabStop = false;
            this.gb_PrintControlpoint.Text = "Udskriv k-punkt";
            // 
            // cbOnePerPage
            // 
            this.cbOnePerPage.AutoSize = true;
            this.cbOnePerPage.Location = new System.Drawing.Point(193, 57);
            this.cbOnePerPage.Name = "cbOnePerPage";
            this.cbOnePerPage.Size = new System.Drawing.Size(133, 17);
            this.cbOnePerPage.TabIndex = 3;
            this.cbOnePerPage.Text = "Kun et k-punkt pr. side";
            this.cbOnePerPage.UseVisualStyleBackColor = true;
            // 
            // cb_SelectItem
            // 
            this.cb_SelectItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SelectItem.FormattingEnabled = true;
            this.cb_SelectItem.Location = new System.Drawing.Point(193, 30);
            this.cb_SelectItem.Name = "cb_SelectItem";
            this.cb_SelectItem.Size = new System.Drawing.Size(259, 21);
            this.cb_SelectItem.TabIndex = 2;
            // 
            // rb_AllItems
            // 
            this.rb_AllItems.AutoSize = true;
            this.rb_AllItems.Location = new System.Drawing.Point(17, 53);
            this.rb_AllItems.Name = "rb_AllItems";
            this.rb_AllItems.Size = new System.Drawing.Size(93, 17);
            this.rb_AllItems.TabIndex = 1;
            this.rb_AllItems.Text = "Alle k-punkter:";
            this.rb_AllItems.UseVisualStyleBackColor = true;
            this.rb_AllItems.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // rb_SelectItem
            // 
            this.rb_SelectItem.AutoSize = true;
            this.rb_SelectItem.Checked = true;
            this.rb_SelectItem.Location = new System.Drawing.Point(17, 30);
            this.rb_SelectItem.Name = "rb_SelectItem";
            this.rb_SelectItem.Size = new System.Drawing.Size(91, 17);
            this.rb_SelectItem.TabIndex = 0;
            this.rb_SelectItem.TabStop = true;
            this.rb_SelectItem.Text = "Valgt k-punkt:";
            this.rb_SelectItem.UseVisualStyleBackColor = true;
            this.rb_SelectItem.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // gb_PrintField
            // 
            this.gb_PrintField.Controls.Add(this.clb_Paragraphs);
            this.gb_PrintField.Controls.Add(this.b_DeselectAll);
            this.gb_PrintField.Controls.Add(this.b_SelectAll);
            this.gb_PrintField.Location = new System.Drawing.Point(12, 108);
            this.gb_PrintField.Name = "gb_PrintField";
            this.gb_PrintField.Size = new System.Drawing.Size(458, 173);
            this.gb_PrintField.TabIndex = 4;
            this.gb_PrintField.TabStop = false;
            this.gb_PrintField.Text = "Udskriv felter";
            // 
            // clb_Paragraphs
            // 
            this.clb_Paragraphs.CheckOnClick = true;
            this.clb_Paragraphs.FormattingEnabled = true;
            this.clb_Paragraphs.Location = new System.Drawing.Point(7, 50);
            this.clb_Paragraphs.Name = "clb_Paragraphs";
            this.clb_Paragraphs.Size = new System.Drawing.Size(445, 109);
            this.clb_Paragraphs.TabIndex = 2;
            // 
            // b_DeselectAll
            // 
            this.b_DeselectAll.Location = new System.Drawing.Point(232, 20);
            this.b_DeselectAll.Name = "b_DeselectAll";
            this.b_DeselectAll.Size = new System.Drawing.Size(75, 23);
            this.b_DeselectAll.TabIndex = 1;
            this.b_DeselectAll.Text = "Fravælg alle";
            this.b_DeselectAll.UseVisualStyleBackColor = true;
            this.b_DeselectAll.Click += new System.EventHandler(this.UiOnDeselectAll);
            // 
            // b_SelectAll
            // 
            this.b_SelectAll.Location = new System.Drawing.Point(151, 20);
            this.b_SelectAll.Name = "b_SelectAll";
            this.b_SelectAll.Size = new System.Drawing.Size(75, 23);
            this.b_SelectAll.TabIndex = 0;
            this.b_SelectAll.Text = "Vælg alle";
            this.b_SelectAll.UseVisualStyleBackColor = true;
            this.b_SelectAll.Click += new System.EventHandler(this.UiOnSelectAll);
            // 
            // gb_PersonWithAccess
            // 
            this.gb_PersonWithAccess.Controls.Add(this.cb_PersonWithAccess);
            this.gb_PersonWithAccess.Controls.Add(this.tb_Column1);
            this.gb_PersonWithAccess.Controls.Add(this.cb_Column6);
            this.gb_PersonWithAccess.Controls.Add(this.cb_Column5);
            this.gb_PersonWithAccess.Controls.Add(this.cb_Column4);
            this.gb_PersonWithAccess.Controls.Add(this.cb_Column3);
            this.gb_PersonWithAccess.Controls.Add(this.cb_Column2);
            this.gb_PersonWithAccess.Controls.Add(this.l_PersonWithAccessText2);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column6);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column5);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column4);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column3);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column2);
            this.gb_PersonWithAccess.Controls.Add(this.l_Column1);
            this.gb_PersonWithAccess.Controls.Add(this.l_PersonWithAccessText1);
            this.gb_PersonWithAccess.Location = new System.Drawing.Point(12, 287);
            this.gb_PersonWithAccess.Name = "gb_PersonWithAccess";
            this.gb_PersonWithAccess.Size = new System.Drawing.Size(458, 226);
            this.gb_PersonWithAccess.TabIndex = 4;
            this.gb_PersonWithAccess.TabStop = false;
            this.gb_PersonWithAccess.Text = "Personer med adgang";
            // 
            // cb_PersonWithAccess
            // 
            this.cb_PersonWithAccess.AutoSize = true;
            this.cb_PersonWithAccess.Location = new System.Drawing.Point(17, 29);
            this.cb_PersonWithAccess.Name = "cb_PersonWithAccess";
            this.cb_PersonWithAccess.Size = new System.Drawing.Size(50, 17);
            this.cb_PersonWithAccess.TabIndex = 18;
            this.cb_PersonWithAccess.Text = "Valgt";
            this.cb_PersonWithAccess.UseVisualStyleBackColor = true;
            this.cb_PersonWithAccess.CheckedChanged += new System.EventHandler(this.UiOnPersonWithAccessChanged);
            // 
            // tb_Column1
            // 
            this.tb_Column1.Enabled = false;
            this.tb_Column1.Location = new System.Drawing.Point(82, 96);
            this.tb_Column1.Name = "tb_Column1";
            this.tb_Column1.Size = new System.Drawing.Size(120, 20);
            this.tb_Column1.TabIndex = 17;
            this.tb_Column1.Text = "Søgenavn";
            // 
            // cb_Column6
            // 
            this.cb_Column6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column6.FormattingEnabled = true;
            this.cb_Column6.Location = new System.Drawing.Point(306, 161);
            this.cb_Column6.Name = "cb_Column6";
            this.cb_Column6.Size = new System.Drawing.Size(121, 21);
            this.cb_Column6.TabIndex = 16;
            this.cb_Column6.SelectedIndexChanged += new System.EventHandler(this.UiOnColumnsSelectedChanged);
            // 
            // cb_Column5
            // 
            this.cb_Column5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column5.FormattingEnabled = true;
            this.cb_Column5.Location = new System.Drawing.Point(81, 161);
            this.cb_Column5.Name = "cb_Column5";
            this.cb_Column5.Size = new System.Drawing.Size(121, 21);
            this.cb_Column5.TabIndex = 15;
            this.cb_Column5.SelectedIndexChanged += new System.EventHandler(this.UiOnColumnsSelectedChanged);
            // 
            // cb_Column4
            // 
            this.cb_Column4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column4.FormattingEnabled = true;
            this.cb_Column4.Location = new System.Drawing.Point(306, 128);
            this.cb_Column4.Name = "cb_Column4";
            this.cb_Column4.Size = new System.Drawing.Size(121, 21);
            this.cb_Column4.TabIndex = 14;
            this.cb_Column4.SelectedIndexChanged += new System.EventHandler(this.UiOnColumnsSelectedChanged);
            // 
            // cb_Column3
            // 
            this.cb_Column3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column3.FormattingEnabled = true;
            this.cb_Column3.Location = new System.Drawing.Point(81, 128);
            this.cb_Column3.Name = "cb_Column3";
            this.cb_Column3.Size = new System.Drawing.Size(121, 21);
            this.cb_Column3.TabIndex = 13;
            this.cb_Column3.SelectedIndexChanged += new System.EventHandler(this.UiOnColumnsSelectedChanged);
            // 
            // cb_Column2
            // 
            this.cb_Column2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Column2.FormattingEnabled = true;
            this.cb_Column2.Location = new System.Drawing.Point(306, 96);
            this.cb_Column2.Name = "cb_Column2";
            this.cb_Column2.Size = new System.Drawing.Size(121, 21);
            this.cb_Column2.TabIndex = 12;
            this.cb_Column2.SelectedIndexChanged += new System.EventHandler(this.UiOnColumnsSelectedChanged);
            // 
            // l_PersonWithAccessText2
            // 
            this.l_PersonWithAccessText2.AutoSize = true;
            this.l_PersonWithAccessText2.Location = new System.Drawing.Point(14, 199);
            this.l_PersonWithAccessText2.Name = "l_PersonWithAccessText2";
            this.l_PersonWithAccessText2.Size = new System.Drawing.Size(364, 13);
            this.l_PersonWithAccessText2.TabIndex = 10;
            this.l_PersonWithAccessText2.Text = "Vælges der udskrivning i mere end 4 kolonner, udskrives på langs af papiret";
            // 
            // l_Column6
            // 
            this.l_Column6.AutoSize = true;
            this.l_Column6.Location = new System.Drawing.Point(242, 164);
            this.l_Column6.Name = "l_Column6";
            this.l_Column6.Size = new System.Drawing.Size(58, 13);
            this.l_Column6.TabIndex = 9;
            this.l_Column6.Text = "Kolonne 6:";
            // 
            // l_Column5
            // 
            this.l_Column5.AutoSize = true;
            this.l_Column5.Location = new System.Drawing.Point(17, 164);
            this.l_Column5.Name = "l_Column5";
            this.l_Column5.Size = new System.Drawing.Size(58, 13);
            this.l_Column5.TabIndex = 8;
            this.l_Column5.Text = "Kolonne 5:";
            // 
            // l_Column4
            // 
            this.l_Column4.AutoSize = true;
            this.l_Column4.Location = new System.Drawing.Point(242, 133);
            this.l_Column4.Name = "l_Column4";
            this.l_Column4.Size = new System.Drawing.Size(58, 13);
            this.l_Column4.TabIndex = 7;
            this.l_Column4.Text = "Kolonne 4:";
            // 
            // l_Column3
            // 
            this.l_Column3.AutoSize = true;
            this.l_Column3.Location = new System.Drawing.Point(17, 133);
            this.l_Column3.Name = "l_Column3";
            this.l_Column3.Size = new System.Drawing.Size(58, 13);
            this.l_Column3.TabIndex = 6;
            this.l_Column3.Text = "Kolonne 3:";
            // 
            // l_Column2
            // 
            this.l_Column2.AutoSize = true;
            this.l_Column2.Location = new System.Drawing.Point(242, 99);
            this.l_Column2.Name = "l_Column2";
            this.l_Column2.Size = new System.Drawing.Size(58, 13);
            this.l_Column2.TabIndex = 5;
            this.l_Column2.Text = "Kolonne 2:";
            // 
            // l_Column1
            // 
            this.l_Column1.AutoSize = true;
            this.l_Column1.Location = new System.Drawing.Point(17, 99);
            this.l_Column1.Name = "l_Column1";
            this.l_Column1.Size = new System.Drawing.Size(58, 13);
            this.l_Column1.TabIndex = 4;
            this.l_Column1.Text = "Kolonne 1:";
            // 
            // l_PersonWithAccessText1
            // 
            this.l_PersonWithAccessText1.AutoSize = true;
            this.l_PersonWithAccessText1.Location = new System.Drawing.Point(14, 58);
            this.l_PersonWithAccessText1.Name = "l_PersonWithAccessText1";
            this.l_PersonWithAccessText1.Size = new System.Drawing.Size(431, 26);
            this.l_PersonWithAccessText1.TabIndex = 3;
            this.l_PersonWithAccessText1.Text = "Ud over personers søgenavn, kan der vælges op til 5 brugerdefinerede stamdatafelter, der\r\nudskrives i hver sin kolonne.";
            // 
            // b_CsvFile
            // 
            this.b_CsvFile.Location = new System.Drawing.Point(174, 519);
            this.b_CsvFile.Name = "b_CsvFile";
            this.b_CsvFile.Size = new System.Drawing.Size(75, 23);
            this.b_CsvFile.TabIndex = 7;
            this.b_CsvFile.Text = "CSV-fil";
            this.b_CsvFile.UseVisualStyleBackColor = true;
            this.b_CsvFile.Click += new System.EventHandler(this.UiOnCreateCsv);
            // 
            // ObjectPrintControlPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.ClientSize = new System.Drawing.Size(482, 554);
            this.Controls.Add(this.b_CsvFile);
            this.Controls.Add(this.gb_PrintField);
            this.Controls.Add(this.gb_PersonWithAccess);
            this.Controls.Add(this.gb_PrintControlpoint);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.b_Print);
            this.Controls.Add(this.b_PrintPreview);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectPrintControlPoints";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Udskrivning";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiOnFormClosing);
            this.Load += new System.EventHandler(this.UiOnFormLoad);
            this.gb_PrintControlpoint.ResumeLayout(false);
            this.gb_PrintControlpoint.PerformLayout();
            this.gb_PrintField.ResumeLayout(false);
            this.gb_PersonWithAccess.ResumeLayout(false);
            this.gb_PersonWithAccess.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button b_PrintPreview;
        private System.Windows.Forms.Button b_Print;
        private System.Windows.Forms.Button b_Cancel;
        private System.Windows.Forms.GroupBox gb_PrintControlpoint;
        private System.Windows.Forms.GroupBox gb_PrintField;
        private System.Windows.Forms.GroupBox gb_PersonWithAccess;
        private System.Windows.Forms.RadioButton rb_AllItems;
        private System.Windows.Forms.RadioButton rb_SelectItem;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_SelectItem;
        private System.Windows.Forms.Button b_DeselectAll;
        private System.Windows.Forms.Button b_SelectAll;
        private System.Windows.Forms.CheckedListBox clb_Paragraphs;
        private System.Windows.Forms.Label l_Column1;
        private System.Windows.Forms.Label l_PersonWithAccessText1;
        private System.Windows.Forms.TextBox tb_Column1;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column6;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column5;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column4;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column3;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cb_Column2;
        private System.Windows.Forms.Label l_PersonWithAccessText2;
        private System.Windows.Forms.Label l_Column6;
        private System.Windows.Forms.Label l_Column5;
        private System.Windows.Forms.Label l_Column4;
        private System.Windows.Forms.Label l_Column3;
        private System.Windows.Forms.Label l_Column2;
        private System.Windows.Forms.CheckBox cb_PersonWithAccess;
        private System.Windows.Forms.CheckBox cbOnePerPage;
        private System.Windows.Forms.Button b_CsvFile;
    }
}
