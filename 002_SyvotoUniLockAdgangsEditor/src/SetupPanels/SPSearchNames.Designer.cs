namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    partial class SPSearchNames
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
            this.components = new System.ComponentModel.Container();
            this.groupBox_Setup_Searchname1 = new System.Windows.Forms.GroupBox();
            this.radioButton_Setup_Searchname1 = new System.Windows.Forms.RadioButton();
            this.label33 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Setup_Searchname5 = new System.Windows.Forms.TextBox();
            this.MultiLineLabel_Setup_Searchname1 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.radioButton_Setup_Searchname2 = new System.Windows.Forms.RadioButton();
            this.radioButton_Setup_Searchname3 = new System.Windows.Forms.RadioButton();
            this.radioButton_Setup_Searchname4 = new System.Windows.Forms.RadioButton();
            this.label_Setup_Searchname1 = new System.Windows.Forms.Label();
            this.comboBox_Setup_Searchname1 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label_Setup_Searchname2 = new System.Windows.Forms.Label();
            this.comboBox_Setup_Searchname2 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label_Setup_Searchname3 = new System.Windows.Forms.Label();
            this.comboBox_Setup_Searchname3 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label_Setup_Searchname4 = new System.Windows.Forms.Label();
            this.comboBox_Setup_Searchname4 = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label_Setup_Searchname5 = new System.Windows.Forms.Label();
            this.textBox_Setup_Searchname1 = new System.Windows.Forms.TextBox();
            this.textBox_Setup_Searchname2 = new System.Windows.Forms.TextBox();
            this.textBox_Setup_Searchname3 = new System.Windows.Forms.TextBox();
            this.groupBox_Setup_Searchname3 = new System.Windows.Forms.GroupBox();
            this.lbRenameResult = new System.Windows.Forms.Label();
            this.pbRenamePersons = new System.Windows.Forms.ProgressBar();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.MultiLineLabel_Setup_Searchname2 = new System.Windows.Forms.Label();
            this.groupBox_Setup_Searchname1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox_Setup_Searchname3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Setup_Searchname1
            // 
            this.groupBox_Setup_Searchname1.Controls.Add(this.radioButton_Setup_Searchname1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label33);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.textBox_Setup_Searchname5);
            this.groupBox_Setup_Searchname1.Controls.Add(this.MultiLineLabel_Setup_Searchname1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.pictureBox5);
            this.groupBox_Setup_Searchname1.Controls.Add(this.radioButton_Setup_Searchname2);
            this.groupBox_Setup_Searchname1.Controls.Add(this.radioButton_Setup_Searchname3);
            this.groupBox_Setup_Searchname1.Controls.Add(this.radioButton_Setup_Searchname4);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label_Setup_Searchname1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.comboBox_Setup_Searchname1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label_Setup_Searchname2);
            this.groupBox_Setup_Searchname1.Controls.Add(this.comboBox_Setup_Searchname2);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label_Setup_Searchname3);
            this.groupBox_Setup_Searchname1.Controls.Add(this.comboBox_Setup_Searchname3);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label_Setup_Searchname4);
            this.groupBox_Setup_Searchname1.Controls.Add(this.comboBox_Setup_Searchname4);
            this.groupBox_Setup_Searchname1.Controls.Add(this.label_Setup_Searchname5);
            this.groupBox_Setup_Searchname1.Controls.Add(this.textBox_Setup_Searchname1);
            this.groupBox_Setup_Searchname1.Controls.Add(this.textBox_Setup_Searchname2);
            this.groupBox_Setup_Searchname1.Controls.Add(this.textBox_Setup_Searchname3);
            this.groupBox_Setup_Searchname1.Location = new System.Drawing.Point(17, 35);
            this.groupBox_Setup_Searchname1.Name = "groupBox_Setup_Searchname1";
            this.groupBox_Setup_Searchname1.Size = new System.Drawing.Size(600, 344);
            this.groupBox_Setup_Searchname1.TabIndex = 0;
            this.groupBox_Setup_Searchname1.TabStop = false;
            this.groupBox_Setup_Searchname1.Text = "Udfyldning af søgenavn";
            // 
            // radioButton_Setup_Searchname1
            // 
            this.radioButton_Setup_Searchname1.AutoSize = true;
            this.radioButton_Setup_Searchname1.Location = new System.Drawing.Point(10, 69);
            this.radioButton_Setup_Searchname1.Name = "radioButton_Setup_Searchname1";
            this.radioButton_Setup_Searchname1.Size = new System.Drawing.Size(157, 17);
            this.radioButton_Setup_Searchname1.TabIndex = 1;
            this.radioButton_Setup_Searchname1.TabStop = true;
            this.radioButton_Setup_Searchname1.Text = "Ingen automatisk udfyldning";
            this.radioButton_Setup_Searchname1.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Searchname1.CheckedChanged += new System.EventHandler(this.UiOnChangeSearchNameSetup);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(10, 315);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(485, 13);
            this.label33.TabIndex = 19;
            this.label33.Text = "Længden af [Søgenavn] kan ikke være mere end 50 tegn. Tegn ud over de første 50 m" +
    "edtages ikke.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 265);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Eksempel på [Søgenavn] ved valgt indstilling";
            // 
            // textBox_Setup_Searchname5
            // 
            this.textBox_Setup_Searchname5.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_Setup_Searchname5.ForeColor = System.Drawing.Color.Blue;
            this.textBox_Setup_Searchname5.Location = new System.Drawing.Point(10, 285);
            this.textBox_Setup_Searchname5.Name = "textBox_Setup_Searchname5";
            this.textBox_Setup_Searchname5.ReadOnly = true;
            this.textBox_Setup_Searchname5.Size = new System.Drawing.Size(557, 20);
            this.textBox_Setup_Searchname5.TabIndex = 18;
            // 
            // MultiLineLabel_Setup_Searchname1
            // 
            this.MultiLineLabel_Setup_Searchname1.Location = new System.Drawing.Point(60, 27);
            this.MultiLineLabel_Setup_Searchname1.Name = "MultiLineLabel_Setup_Searchname1";
            this.MultiLineLabel_Setup_Searchname1.Size = new System.Drawing.Size(534, 35);
            this.MultiLineLabel_Setup_Searchname1.TabIndex = 0;
            this.MultiLineLabel_Setup_Searchname1.Text = "Denne funktion giver mulighed for automatisk udfyldning af personers [Søgenavn] u" +
    "d fra indholdet i et eller flere stamdatafelter.\r\n";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Search_2_32_n_p_32x32;
            this.pictureBox5.Location = new System.Drawing.Point(10, 25);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 17;
            this.pictureBox5.TabStop = false;
            // 
            // radioButton_Setup_Searchname2
            // 
            this.radioButton_Setup_Searchname2.AutoSize = true;
            this.radioButton_Setup_Searchname2.Location = new System.Drawing.Point(10, 94);
            this.radioButton_Setup_Searchname2.Name = "radioButton_Setup_Searchname2";
            this.radioButton_Setup_Searchname2.Size = new System.Drawing.Size(275, 17);
            this.radioButton_Setup_Searchname2.TabIndex = 2;
            this.radioButton_Setup_Searchname2.TabStop = true;
            this.radioButton_Setup_Searchname2.Text = "Udfyldning af [Søgenavn] med \'[Fornavn] [Efternavn]\'";
            this.radioButton_Setup_Searchname2.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Searchname2.CheckedChanged += new System.EventHandler(this.UiOnChangeSearchNameSetup);
            // 
            // radioButton_Setup_Searchname3
            // 
            this.radioButton_Setup_Searchname3.AutoSize = true;
            this.radioButton_Setup_Searchname3.Location = new System.Drawing.Point(10, 119);
            this.radioButton_Setup_Searchname3.Name = "radioButton_Setup_Searchname3";
            this.radioButton_Setup_Searchname3.Size = new System.Drawing.Size(278, 17);
            this.radioButton_Setup_Searchname3.TabIndex = 3;
            this.radioButton_Setup_Searchname3.TabStop = true;
            this.radioButton_Setup_Searchname3.Text = "Udfyldning af [Søgenavn] med \'[Efternavn], [Fornavn]\'";
            this.radioButton_Setup_Searchname3.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Searchname3.CheckedChanged += new System.EventHandler(this.UiOnChangeSearchNameSetup);
            // 
            // radioButton_Setup_Searchname4
            // 
            this.radioButton_Setup_Searchname4.AutoSize = true;
            this.radioButton_Setup_Searchname4.Location = new System.Drawing.Point(10, 144);
            this.radioButton_Setup_Searchname4.Name = "radioButton_Setup_Searchname4";
            this.radioButton_Setup_Searchname4.Size = new System.Drawing.Size(148, 17);
            this.radioButton_Setup_Searchname4.TabIndex = 4;
            this.radioButton_Setup_Searchname4.TabStop = true;
            this.radioButton_Setup_Searchname4.Text = "Brugerdefineret udfyldning";
            this.radioButton_Setup_Searchname4.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Searchname4.CheckedChanged += new System.EventHandler(this.UiOnChangeSearchNameSetup);
            // 
            // label_Setup_Searchname1
            // 
            this.label_Setup_Searchname1.AutoSize = true;
            this.label_Setup_Searchname1.Location = new System.Drawing.Point(26, 176);
            this.label_Setup_Searchname1.Name = "label_Setup_Searchname1";
            this.label_Setup_Searchname1.Size = new System.Drawing.Size(59, 13);
            this.label_Setup_Searchname1.TabIndex = 5;
            this.label_Setup_Searchname1.Text = "Delnavn 1:";
            // 
            // comboBox_Setup_Searchname1
            // 
            this.comboBox_Setup_Searchname1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Setup_Searchname1.FormattingEnabled = true;
            this.comboBox_Setup_Searchname1.Location = new System.Drawing.Point(29, 193);
            this.comboBox_Setup_Searchname1.MaxDropDownItems = 20;
            this.comboBox_Setup_Searchname1.Name = "comboBox_Setup_Searchname1";
            this.comboBox_Setup_Searchname1.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Setup_Searchname1.TabIndex = 6;
            this.comboBox_Setup_Searchname1.SelectionChangeCommitted += new System.EventHandler(this.UiOnChangeSearchNamePart);
            // 
            // label_Setup_Searchname2
            // 
            this.label_Setup_Searchname2.AutoSize = true;
            this.label_Setup_Searchname2.Location = new System.Drawing.Point(162, 176);
            this.label_Setup_Searchname2.Name = "label_Setup_Searchname2";
            this.label_Setup_Searchname2.Size = new System.Drawing.Size(59, 13);
            this.label_Setup_Searchname2.TabIndex = 7;
            this.label_Setup_Searchname2.Text = "Delnavn 2:";
            // 
            // comboBox_Setup_Searchname2
            // 
            this.comboBox_Setup_Searchname2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Setup_Searchname2.FormattingEnabled = true;
            this.comboBox_Setup_Searchname2.Location = new System.Drawing.Point(165, 193);
            this.comboBox_Setup_Searchname2.MaxDropDownItems = 20;
            this.comboBox_Setup_Searchname2.Name = "comboBox_Setup_Searchname2";
            this.comboBox_Setup_Searchname2.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Setup_Searchname2.TabIndex = 8;
            this.comboBox_Setup_Searchname2.SelectionChangeCommitted += new System.EventHandler(this.UiOnChangeSearchNamePart);
            // 
            // label_Setup_Searchname3
            // 
            this.label_Setup_Searchname3.AutoSize = true;
            this.label_Setup_Searchname3.Location = new System.Drawing.Point(298, 176);
            this.label_Setup_Searchname3.Name = "label_Setup_Searchname3";
            this.label_Setup_Searchname3.Size = new System.Drawing.Size(59, 13);
            this.label_Setup_Searchname3.TabIndex = 9;
            this.label_Setup_Searchname3.Text = "Delnavn 3:";
            // 
            // comboBox_Setup_Searchname3
            // 
            this.comboBox_Setup_Searchname3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Setup_Searchname3.FormattingEnabled = true;
            this.comboBox_Setup_Searchname3.Location = new System.Drawing.Point(301, 193);
            this.comboBox_Setup_Searchname3.MaxDropDownItems = 20;
            this.comboBox_Setup_Searchname3.Name = "comboBox_Setup_Searchname3";
            this.comboBox_Setup_Searchname3.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Setup_Searchname3.TabIndex = 10;
            this.comboBox_Setup_Searchname3.SelectionChangeCommitted += new System.EventHandler(this.UiOnChangeSearchNamePart);
            // 
            // label_Setup_Searchname4
            // 
            this.label_Setup_Searchname4.AutoSize = true;
            this.label_Setup_Searchname4.Location = new System.Drawing.Point(434, 176);
            this.label_Setup_Searchname4.Name = "label_Setup_Searchname4";
            this.label_Setup_Searchname4.Size = new System.Drawing.Size(59, 13);
            this.label_Setup_Searchname4.TabIndex = 11;
            this.label_Setup_Searchname4.Text = "Delnavn 4:";
            // 
            // comboBox_Setup_Searchname4
            // 
            this.comboBox_Setup_Searchname4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Setup_Searchname4.FormattingEnabled = true;
            this.comboBox_Setup_Searchname4.Location = new System.Drawing.Point(437, 193);
            this.comboBox_Setup_Searchname4.MaxDropDownItems = 20;
            this.comboBox_Setup_Searchname4.Name = "comboBox_Setup_Searchname4";
            this.comboBox_Setup_Searchname4.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Setup_Searchname4.TabIndex = 12;
            this.comboBox_Setup_Searchname4.SelectionChangeCommitted += new System.EventHandler(this.UiOnChangeSearchNamePart);
            // 
            // label_Setup_Searchname5
            // 
            this.label_Setup_Searchname5.AutoSize = true;
            this.label_Setup_Searchname5.Location = new System.Drawing.Point(29, 231);
            this.label_Setup_Searchname5.Name = "label_Setup_Searchname5";
            this.label_Setup_Searchname5.Size = new System.Drawing.Size(56, 13);
            this.label_Setup_Searchname5.TabIndex = 13;
            this.label_Setup_Searchname5.Text = "Separator:";
            // 
            // textBox_Setup_Searchname1
            // 
            this.textBox_Setup_Searchname1.Location = new System.Drawing.Point(142, 228);
            this.textBox_Setup_Searchname1.MaxLength = 5;
            this.textBox_Setup_Searchname1.Name = "textBox_Setup_Searchname1";
            this.textBox_Setup_Searchname1.Size = new System.Drawing.Size(33, 20);
            this.textBox_Setup_Searchname1.TabIndex = 14;
            this.textBox_Setup_Searchname1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Setup_Searchname1.TextChanged += new System.EventHandler(this.UiOnChangeSearchNameSeparator);
            // 
            // textBox_Setup_Searchname2
            // 
            this.textBox_Setup_Searchname2.Location = new System.Drawing.Point(279, 228);
            this.textBox_Setup_Searchname2.MaxLength = 5;
            this.textBox_Setup_Searchname2.Name = "textBox_Setup_Searchname2";
            this.textBox_Setup_Searchname2.Size = new System.Drawing.Size(33, 20);
            this.textBox_Setup_Searchname2.TabIndex = 15;
            this.textBox_Setup_Searchname2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Setup_Searchname2.TextChanged += new System.EventHandler(this.UiOnChangeSearchNameSeparator);
            // 
            // textBox_Setup_Searchname3
            // 
            this.textBox_Setup_Searchname3.Location = new System.Drawing.Point(415, 228);
            this.textBox_Setup_Searchname3.MaxLength = 5;
            this.textBox_Setup_Searchname3.Name = "textBox_Setup_Searchname3";
            this.textBox_Setup_Searchname3.Size = new System.Drawing.Size(33, 20);
            this.textBox_Setup_Searchname3.TabIndex = 16;
            this.textBox_Setup_Searchname3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Setup_Searchname3.TextChanged += new System.EventHandler(this.UiOnChangeSearchNameSeparator);
            // 
            // groupBox_Setup_Searchname3
            // 
            this.groupBox_Setup_Searchname3.Controls.Add(this.lbRenameResult);
            this.groupBox_Setup_Searchname3.Controls.Add(this.pbRenamePersons);
            this.groupBox_Setup_Searchname3.Controls.Add(this.pictureBox21);
            this.groupBox_Setup_Searchname3.Controls.Add(this.btnRename);
            this.groupBox_Setup_Searchname3.Controls.Add(this.MultiLineLabel_Setup_Searchname2);
            this.groupBox_Setup_Searchname3.Location = new System.Drawing.Point(17, 385);
            this.groupBox_Setup_Searchname3.Name = "groupBox_Setup_Searchname3";
            this.groupBox_Setup_Searchname3.Size = new System.Drawing.Size(600, 149);
            this.groupBox_Setup_Searchname3.TabIndex = 1;
            this.groupBox_Setup_Searchname3.TabStop = false;
            this.groupBox_Setup_Searchname3.Text = "Omdøb oprettede personer";
            // 
            // lbRenameResult
            // 
            this.lbRenameResult.Location = new System.Drawing.Point(191, 104);
            this.lbRenameResult.Name = "lbRenameResult";
            this.lbRenameResult.Size = new System.Drawing.Size(219, 15);
            this.lbRenameResult.TabIndex = 2;
            this.lbRenameResult.Text = "label2";
            this.lbRenameResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbRenamePersons
            // 
            this.pbRenamePersons.Location = new System.Drawing.Point(8, 130);
            this.pbRenamePersons.Name = "pbRenamePersons";
            this.pbRenamePersons.Size = new System.Drawing.Size(584, 7);
            this.pbRenamePersons.TabIndex = 3;
            // 
            // pictureBox21
            // 
            this.pictureBox21.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Search_Previous_2_32_n_p;
            this.pictureBox21.Location = new System.Drawing.Point(10, 25);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new System.Drawing.Size(32, 32);
            this.pictureBox21.TabIndex = 20;
            this.pictureBox21.TabStop = false;
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(263, 72);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 1;
            this.btnRename.Text = "&Omdøb";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.UiOnExecuteSearchNameUpdate);
            // 
            // MultiLineLabel_Setup_Searchname2
            // 
            this.MultiLineLabel_Setup_Searchname2.Location = new System.Drawing.Point(60, 33);
            this.MultiLineLabel_Setup_Searchname2.Name = "MultiLineLabel_Setup_Searchname2";
            this.MultiLineLabel_Setup_Searchname2.Size = new System.Drawing.Size(534, 17);
            this.MultiLineLabel_Setup_Searchname2.TabIndex = 0;
            this.MultiLineLabel_Setup_Searchname2.Text = "Denne funktion omdøber [Søgenavn] for allerede oprettede personer i henhold til de" +
    "n nuværende indstilling.";
            // 
            // SPSearchNames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Setup_Searchname1);
            this.Controls.Add(this.groupBox_Setup_Searchname3);
            this.Name = "SPSearchNames";
            this.Size = new System.Drawing.Size(636, 548);
            this.groupBox_Setup_Searchname1.ResumeLayout(false);
            this.groupBox_Setup_Searchname1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox_Setup_Searchname3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.GroupBox groupBox_Setup_Searchname1;
        private System.Windows.Forms.Label MultiLineLabel_Setup_Searchname1;
        private System.Windows.Forms.PictureBox pictureBox5;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Searchname2;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Searchname3;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Searchname4;
        protected System.Windows.Forms.Label label_Setup_Searchname1;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_Setup_Searchname1;
        protected System.Windows.Forms.Label label_Setup_Searchname2;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_Setup_Searchname2;
        protected System.Windows.Forms.Label label_Setup_Searchname3;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_Setup_Searchname3;
        protected System.Windows.Forms.Label label_Setup_Searchname4;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_Setup_Searchname4;
        protected System.Windows.Forms.Label label_Setup_Searchname5;
        protected System.Windows.Forms.TextBox textBox_Setup_Searchname1;
        protected System.Windows.Forms.TextBox textBox_Setup_Searchname2;
        protected System.Windows.Forms.TextBox textBox_Setup_Searchname3;
        private System.Windows.Forms.Label label33;
        protected System.Windows.Forms.TextBox textBox_Setup_Searchname5;
        protected System.Windows.Forms.GroupBox groupBox_Setup_Searchname3;
        private System.Windows.Forms.PictureBox pictureBox21;
        protected System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Label MultiLineLabel_Setup_Searchname2;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Searchname1;
        private System.Windows.Forms.ProgressBar pbRenamePersons;
        private System.Windows.Forms.Label lbRenameResult;

    }
}
