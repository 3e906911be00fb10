namespace Syvoto.UniLock.AdgangsEditor.Search {
    partial class ObjectSearchPersons {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSearchPersons));
            this.gbSearchForm = new System.Windows.Forms.GroupBox();
            this.rbAdvancedSearch = new System.Windows.Forms.RadioButton();
            this.rbNormalSearch = new System.Windows.Forms.RadioButton();
            this.gbNormalSearch = new System.Windows.Forms.GroupBox();
            this.btNormalSearch = new System.Windows.Forms.Button();
            this.tbSearchFor = new System.Windows.Forms.TextBox();
            this.lbSearch2 = new System.Windows.Forms.Label();
            this.lbSearch1 = new System.Windows.Forms.Label();
            this.gbAdvancedSearch = new System.Windows.Forms.GroupBox();
            this.cbControlpoints = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbPersonGroups = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.chkControlpoints = new System.Windows.Forms.CheckBox();
            this.chkPersonGroups = new System.Windows.Forms.CheckBox();
            this.lbControlpoints = new System.Windows.Forms.Label();
            this.lbPersonGroups = new System.Windows.Forms.Label();
            this.btAdvancedSearch = new System.Windows.Forms.Button();
            this.tbSD14 = new System.Windows.Forms.TextBox();
            this.tbSD13 = new System.Windows.Forms.TextBox();
            this.tbSD12 = new System.Windows.Forms.TextBox();
            this.tbSD11 = new System.Windows.Forms.TextBox();
            this.tbSD10 = new System.Windows.Forms.TextBox();
            this.tbSD9 = new System.Windows.Forms.TextBox();
            this.tbSD8 = new System.Windows.Forms.TextBox();
            this.tbSD7 = new System.Windows.Forms.TextBox();
            this.tbSD6 = new System.Windows.Forms.TextBox();
            this.tbSD5 = new System.Windows.Forms.TextBox();
            this.tbSD4 = new System.Windows.Forms.TextBox();
            this.tbSD3 = new System.Windows.Forms.TextBox();
            this.tbSD2 = new System.Windows.Forms.TextBox();
            this.tbSD1 = new System.Windows.Forms.TextBox();
            this.cbSD14 = new System.Windows.Forms.CheckBox();
            this.cbSD13 = new System.Windows.Forms.CheckBox();
            this.cbSD12 = new System.Windows.Forms.CheckBox();
            this.cbSD11 = new System.Windows.Forms.CheckBox();
            this.cbSD10 = new System.Windows.Forms.CheckBox();
            this.cbSD9 = new System.Windows.Forms.CheckBox();
            this.cbSD8 = new System.Windows.Forms.CheckBox();
            this.cbSD7 = new System.Windows.Forms.CheckBox();
            this.cbSD6 = new System.Windows.Forms.CheckBox();
            this.cbSD5 = new System.Windows.Forms.CheckBox();
            this.cbSD4 = new System.Windows.Forms.CheckBox();
            this.cbSD3 = new System.Windows.Forms.CheckBox();
            this.cbSD2 = new System.Windows.Forms.CheckBox();
            this.cbSD1 = new System.Windows.Forms.CheckBox();
            this.lbSD1 = new System.Windows.Forms.Label();
            this.lbSD14 = new System.Windows.Forms.Label();
            this.lbSD13 = new System.Windows.Forms.Label();
            this.lbSD12 = new System.Windows.Forms.Label();
            this.lbSD11 = new System.Windows.Forms.Label();
            this.lbSD10 = new System.Windows.Forms.Label();
            this.lbSD9 = new System.Windows.Forms.Label();
            this.lbSD8 = new System.Windows.Forms.Label();
            this.lbSD7 = new System.Windows.Forms.Label();
            this.lbSD6 = new System.Windows.Forms.Label();
            this.lbSD5 = new System.Windows.Forms.Label();
            this.lbSD4 = new System.Windows.Forms.Label();
            this.lbSD3 = new System.Windows.Forms.Label();
            this.lbSD2 = new System.Windows.Forms.Label();
            this.gbSearchResults.SuspendLayout();
            this.gbSearchForm.SuspendLayout();
            this.gbNormalSearch.SuspendLayout();
            this.gbAdvancedSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSearchResults
            // 
            resources.ApplyResources(this.gbSearchResults, "gbSearchResults");
            // 
            // gbSearchForm
            // 
            this.gbSearchForm.Controls.Add(this.rbAdvancedSearch);
            this.gbSearchForm.Controls.Add(this.rbNormalSearch);
            resources.ApplyResources(this.gbSearchForm, "gbSearchForm");
            this.gbSearchForm.Name = "gbSearchForm";
            this.gbSearchForm.TabStop = false;
            // 
            // rbAdvancedSearch
            // 
            resources.ApplyResources(this.rbAdvancedSearch, "rbAdvancedSearch");
            this.rbAdvancedSearch.Name = "rbAdvancedSearch";
            this.rbAdvancedSearch.UseVisualStyleBackColor = true;
            this.rbAdvancedSearch.Click += new System.EventHandler(this.UiOnSearchMethodChanged);
            // 
            // rbNormalSearch
            // 
            resources.ApplyResources(this.rbNormalSearch, "rbNormalSearch");
            this.rbNormalSearch.Checked = true;
            this.rbNormalSearch.Name = "rbNormalSearch";
            this.rbNormalSearch.TabStop = true;
            this.rbNormalSearch.UseVisualStyleBackColor = true;
            this.rbNormalSearch.Click += new System.EventHandler(this.UiOnSearchMethodChanged);
            // 
            // gbNormalSearch
            // 
            this.gbNormalSearch.Controls.Add(this.btNormalSearch);
            this.gbNormalSearch.Controls.Add(this.tbSearchFor);
            this.gbNormalSearch.Controls.Add(this.lbSearch2);
            this.gbNormalSearch.Controls.Add(this.lbSearch1);
            resources.ApplyResources(this.gbNormalSearch, "gbNormalSearch");
            this.gbNormalSearch.Name = "gbNormalSearch";
            this.gbNormalSearch.TabStop = false;
            // 
            // btNormalSearch
            // 
            resources.ApplyResources(this.btNormalSearch, "btNormalSearch");
            this.btNormalSearch.Name = "btNormalSearch";
            this.btNormalSearch.UseVisualStyleBackColor = true;
            this.btNormalSearch.Click += new System.EventHandler(this.UiOnNormalSearchClick);
            // 
            // tbSearchFor
            // 
            resources.ApplyResources(this.tbSearchFor, "tbSearchFor");
            this.tbSearchFor.Name = "tbSearchFor";
            this.tbSearchFor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UiOnSearchForKeyUp);
            // 
            // lbSearch2
            // 
            resources.ApplyResources(this.lbSearch2, "lbSearch2");
            this.lbSearch2.Name = "lbSearch2";
            // 
            // lbSearch1
            // 
            resources.ApplyResources(this.lbSearch1, "lbSearch1");
            this.lbSearch1.Name = "lbSearch1";
            // 
            // gbAdvancedSearch
            // 
            this.gbAdvancedSearch.Controls.Add(this.cbControlpoints);
            this.gbAdvancedSearch.Controls.Add(this.cbPersonGroups);
            this.gbAdvancedSearch.Controls.Add(this.chkControlpoints);
            this.gbAdvancedSearch.Controls.Add(this.chkPersonGroups);
            this.gbAdvancedSearch.Controls.Add(this.lbControlpoints);
            this.gbAdvancedSearch.Controls.Add(this.lbPersonGroups);
            this.gbAdvancedSearch.Controls.Add(this.btAdvancedSearch);
            this.gbAdvancedSearch.Controls.Add(this.tbSD14);
            this.gbAdvancedSearch.Controls.Add(this.tbSD13);
            this.gbAdvancedSearch.Controls.Add(this.tbSD12);
            this.gbAdvancedSearch.Controls.Add(this.tbSD11);
            this.gbAdvancedSearch.Controls.Add(this.tbSD10);
            this.gbAdvancedSearch.Controls.Add(this.tbSD9);
            this.gbAdvancedSearch.Controls.Add(this.tbSD8);
            this.gbAdvancedSearch.Controls.Add(this.tbSD7);
            this.gbAdvancedSearch.Controls.Add(this.tbSD6);
            this.gbAdvancedSearch.Controls.Add(this.tbSD5);
            this.gbAdvancedSearch.Controls.Add(this.tbSD4);
            this.gbAdvancedSearch.Controls.Add(this.tbSD3);
            this.gbAdvancedSearch.Controls.Add(this.tbSD2);
            this.gbAdvancedSearch.Controls.Add(this.tbSD1);
            this.gbAdvancedSearch.Controls.Add(this.cbSD14);
            this.gbAdvancedSearch.Controls.Add(this.cbSD13);
            this.gbAdvancedSearch.Controls.Add(this.cbSD12);
            this.gbAdvancedSearch.Controls.Add(this.cbSD11);
            this.gbAdvancedSearch.Controls.Add(this.cbSD10);
            this.gbAdvancedSearch.Controls.Add(this.cbSD9);
            this.gbAdvancedSearch.Controls.Add(this.cbSD8);
            this.gbAdvancedSearch.Controls.Add(this.cbSD7);
            this.gbAdvancedSearch.Controls.Add(this.cbSD6);
            this.gbAdvancedSearch.Controls.Add(this.cbSD5);
            this.gbAdvancedSearch.Controls.Add(this.cbSD4);
            this.gbAdvancedSearch.Controls.Add(this.cbSD3);
            this.gbAdvancedSearch.Controls.Add(this.cbSD2);
            this.gbAdvancedSearch.Controls.Add(this.cbSD1);
            this.gbAdvancedSearch.Controls.Add(this.lbSD1);
            this.gbAdvancedSearch.Controls.Add(this.lbSD14);
            this.gbAdvancedSearch.Controls.Add(this.lbSD13);
            this.gbAdvancedSearch.Controls.Add(this.lbSD12);
            this.gbAdvancedSearch.Controls.Add(this.lbSD11);
            this.gbAdvancedSearch.Controls.Add(this.lbSD10);
            this.gbAdvancedSearch.Controls.Add(this.lbSD9);
            this.gbAdvancedSearch.Controls.Add(this.lbSD8);
            this.gbAdvancedSearch.Controls.Add(this.lbSD7);
            this.gbAdvancedSearch.Controls.Add(this.lbSD6);
            this.gbAdvancedSearch.Controls.Add(this.lbSD5);
            this.gbAdvancedSearch.Controls.Add(this.lbSD4);
            this.gbAdvancedSearch.Controls.Add(this.lbSD3);
            this.gbAdvancedSearch.Controls.Add(this.lbSD2);
            resources.ApplyResources(this.gbAdvancedSearch, "gbAdvancedSearch");
            this.gbAdvancedSearch.Name = "gbAdvancedSearch";
            this.gbAdvancedSearch.TabStop = false;
            // 
            // cbControlpoints
            // 
            this.cbControlpoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbControlpoints, "cbControlpoints");
            this.cbControlpoints.FormattingEnabled = true;
            this.cbControlpoints.Name = "cbControlpoints";
            // 
            // cbPersonGroups
            // 
            this.cbPersonGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPersonGroups, "cbPersonGroups");
            this.cbPersonGroups.FormattingEnabled = true;
            this.cbPersonGroups.Name = "cbPersonGroups";
            // 
            // chkControlpoints
            // 
            resources.ApplyResources(this.chkControlpoints, "chkControlpoints");
            this.chkControlpoints.Name = "chkControlpoints";
            this.chkControlpoints.Tag = "15";
            this.chkControlpoints.UseVisualStyleBackColor = true;
            this.chkControlpoints.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // chkPersonGroups
            // 
            resources.ApplyResources(this.chkPersonGroups, "chkPersonGroups");
            this.chkPersonGroups.Name = "chkPersonGroups";
            this.chkPersonGroups.Tag = "14";
            this.chkPersonGroups.UseVisualStyleBackColor = true;
            this.chkPersonGroups.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // lbControlpoints
            // 
            resources.ApplyResources(this.lbControlpoints, "lbControlpoints");
            this.lbControlpoints.Name = "lbControlpoints";
            // 
            // lbPersonGroups
            // 
            resources.ApplyResources(this.lbPersonGroups, "lbPersonGroups");
            this.lbPersonGroups.Name = "lbPersonGroups";
            // 
            // btAdvancedSearch
            // 
            resources.ApplyResources(this.btAdvancedSearch, "btAdvancedSearch");
            this.btAdvancedSearch.Name = "btAdvancedSearch";
            this.btAdvancedSearch.UseVisualStyleBackColor = true;
            this.btAdvancedSearch.Click += new System.EventHandler(this.UiOnAdvancedSearchClick);
            // 
            // tbSD14
            // 
            resources.ApplyResources(this.tbSD14, "tbSD14");
            this.tbSD14.Name = "tbSD14";
            this.tbSD14.Tag = "13";
            // 
            // tbSD13
            // 
            resources.ApplyResources(this.tbSD13, "tbSD13");
            this.tbSD13.Name = "tbSD13";
            this.tbSD13.Tag = "12";
            // 
            // tbSD12
            // 
            resources.ApplyResources(this.tbSD12, "tbSD12");
            this.tbSD12.Name = "tbSD12";
            this.tbSD12.Tag = "11";
            // 
            // tbSD11
            // 
            resources.ApplyResources(this.tbSD11, "tbSD11");
            this.tbSD11.Name = "tbSD11";
            this.tbSD11.Tag = "10";
            // 
            // tbSD10
            // 
            resources.ApplyResources(this.tbSD10, "tbSD10");
            this.tbSD10.Name = "tbSD10";
            this.tbSD10.Tag = "9";
            // 
            // tbSD9
            // 
            resources.ApplyResources(this.tbSD9, "tbSD9");
            this.tbSD9.Name = "tbSD9";
            this.tbSD9.Tag = "8";
            // 
            // tbSD8
            // 
            resources.ApplyResources(this.tbSD8, "tbSD8");
            this.tbSD8.Name = "tbSD8";
            this.tbSD8.Tag = "7";
            // 
            // tbSD7
            // 
            resources.ApplyResources(this.tbSD7, "tbSD7");
            this.tbSD7.Name = "tbSD7";
            this.tbSD7.Tag = "6";
            // 
            // tbSD6
            // 
            resources.ApplyResources(this.tbSD6, "tbSD6");
            this.tbSD6.Name = "tbSD6";
            this.tbSD6.Tag = "5";
            // 
            // tbSD5
            // 
            resources.ApplyResources(this.tbSD5, "tbSD5");
            this.tbSD5.Name = "tbSD5";
            this.tbSD5.Tag = "4";
            // 
            // tbSD4
            // 
            resources.ApplyResources(this.tbSD4, "tbSD4");
            this.tbSD4.Name = "tbSD4";
            this.tbSD4.Tag = "3";
            // 
            // tbSD3
            // 
            resources.ApplyResources(this.tbSD3, "tbSD3");
            this.tbSD3.Name = "tbSD3";
            this.tbSD3.Tag = "2";
            // 
            // tbSD2
            // 
            resources.ApplyResources(this.tbSD2, "tbSD2");
            this.tbSD2.Name = "tbSD2";
            this.tbSD2.Tag = "1";
            // 
            // tbSD1
            // 
            resources.ApplyResources(this.tbSD1, "tbSD1");
            this.tbSD1.Name = "tbSD1";
            this.tbSD1.Tag = "0";
            // 
            // cbSD14
            // 
            resources.ApplyResources(this.cbSD14, "cbSD14");
            this.cbSD14.Name = "cbSD14";
            this.cbSD14.Tag = "13";
            this.cbSD14.UseVisualStyleBackColor = true;
            this.cbSD14.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD13
            // 
            resources.ApplyResources(this.cbSD13, "cbSD13");
            this.cbSD13.Name = "cbSD13";
            this.cbSD13.Tag = "12";
            this.cbSD13.UseVisualStyleBackColor = true;
            this.cbSD13.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD12
            // 
            resources.ApplyResources(this.cbSD12, "cbSD12");
            this.cbSD12.Name = "cbSD12";
            this.cbSD12.Tag = "11";
            this.cbSD12.UseVisualStyleBackColor = true;
            this.cbSD12.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD11
            // 
            resources.ApplyResources(this.cbSD11, "cbSD11");
            this.cbSD11.Name = "cbSD11";
            this.cbSD11.Tag = "10";
            this.cbSD11.UseVisualStyleBackColor = true;
            this.cbSD11.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD10
            // 
            resources.ApplyResources(this.cbSD10, "cbSD10");
            this.cbSD10.Name = "cbSD10";
            this.cbSD10.Tag = "9";
            this.cbSD10.UseVisualStyleBackColor = true;
            this.cbSD10.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD9
            // 
            resources.ApplyResources(this.cbSD9, "cbSD9");
            this.cbSD9.Name = "cbSD9";
            this.cbSD9.Tag = "8";
            this.cbSD9.UseVisualStyleBackColor = true;
            this.cbSD9.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD8
            // 
            resources.ApplyResources(this.cbSD8, "cbSD8");
            this.cbSD8.Name = "cbSD8";
            this.cbSD8.Tag = "7";
            this.cbSD8.UseVisualStyleBackColor = true;
            this.cbSD8.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD7
            // 
            resources.ApplyResources(this.cbSD7, "cbSD7");
            this.cbSD7.Name = "cbSD7";
            this.cbSD7.Tag = "6";
            this.cbSD7.UseVisualStyleBackColor = true;
            this.cbSD7.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD6
            // 
            resources.ApplyResources(this.cbSD6, "cbSD6");
            this.cbSD6.Name = "cbSD6";
            this.cbSD6.Tag = "5";
            this.cbSD6.UseVisualStyleBackColor = true;
            this.cbSD6.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD5
            // 
            resources.ApplyResources(this.cbSD5, "cbSD5");
            this.cbSD5.Name = "cbSD5";
            this.cbSD5.Tag = "4";
            this.cbSD5.UseVisualStyleBackColor = true;
            this.cbSD5.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD4
            // 
            resources.ApplyResources(this.cbSD4, "cbSD4");
            this.cbSD4.Name = "cbSD4";
            this.cbSD4.Tag = "3";
            this.cbSD4.UseVisualStyleBackColor = true;
            this.cbSD4.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD3
            // 
            resources.ApplyResources(this.cbSD3, "cbSD3");
            this.cbSD3.Name = "cbSD3";
            this.cbSD3.Tag = "2";
            this.cbSD3.UseVisualStyleBackColor = true;
            this.cbSD3.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD2
            // 
            resources.ApplyResources(this.cbSD2, "cbSD2");
            this.cbSD2.Name = "cbSD2";
            this.cbSD2.Tag = "1";
            this.cbSD2.UseVisualStyleBackColor = true;
            this.cbSD2.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cbSD1
            // 
            resources.ApplyResources(this.cbSD1, "cbSD1");
            this.cbSD1.Name = "cbSD1";
            this.cbSD1.Tag = "0";
            this.cbSD1.UseVisualStyleBackColor = true;
            this.cbSD1.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // lbSD1
            // 
            resources.ApplyResources(this.lbSD1, "lbSD1");
            this.lbSD1.Name = "lbSD1";
            // 
            // lbSD14
            // 
            resources.ApplyResources(this.lbSD14, "lbSD14");
            this.lbSD14.Name = "lbSD14";
            // 
            // lbSD13
            // 
            resources.ApplyResources(this.lbSD13, "lbSD13");
            this.lbSD13.Name = "lbSD13";
            // 
            // lbSD12
            // 
            resources.ApplyResources(this.lbSD12, "lbSD12");
            this.lbSD12.Name = "lbSD12";
            // 
            // lbSD11
            // 
            resources.ApplyResources(this.lbSD11, "lbSD11");
            this.lbSD11.Name = "lbSD11";
            // 
            // lbSD10
            // 
            resources.ApplyResources(this.lbSD10, "lbSD10");
            this.lbSD10.Name = "lbSD10";
            // 
            // lbSD9
            // 
            resources.ApplyResources(this.lbSD9, "lbSD9");
            this.lbSD9.Name = "lbSD9";
            // 
            // lbSD8
            // 
            resources.ApplyResources(this.lbSD8, "lbSD8");
            this.lbSD8.Name = "lbSD8";
            // 
            // lbSD7
            // 
            resources.ApplyResources(this.lbSD7, "lbSD7");
            this.lbSD7.Name = "lbSD7";
            // 
            // lbSD6
            // 
            resources.ApplyResources(this.lbSD6, "lbSD6");
            this.lbSD6.Name = "lbSD6";
            // 
            // lbSD5
            // 
            resources.ApplyResources(this.lbSD5, "lbSD5");
            this.lbSD5.Name = "lbSD5";
            // 
            // lbSD4
            // 
            resources.ApplyResources(this.lbSD4, "lbSD4");
            this.lbSD4.Name = "lbSD4";
            // 
            // lbSD3
            // 
            resources.ApplyResources(this.lbSD3, "lbSD3");
            this.lbSD3.Name = "lbSD3";
            // 
            // lbSD2
            // 
            resources.ApplyResources(this.lbSD2, "lbSD2");
            this.lbSD2.Name = "lbSD2";
            // 
            // ObjectSearchPersons
            // 
            this.AcceptButton = this.btNormalSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.Controls.Add(this.gbSearchForm);
            this.Controls.Add(this.gbNormalSearch);
            this.Controls.Add(this.gbAdvancedSearch);
            this.Name = "ObjectSearchPersons";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.UiOnFormLoad);
            this.Controls.SetChildIndex(this.btClose, 0);
            this.Controls.SetChildIndex(this.gbAdvancedSearch, 0);
            this.Controls.SetChildIndex(this.gbSearchResults, 0);
            this.Controls.SetChildIndex(this.gbNormalSearch, 0);
            this.Controls.SetChildIndex(this.gbSearchForm, 0);
            this.gbSearchResults.ResumeLayout(false);
            this.gbSearchResults.PerformLayout();
            this.gbSearchForm.ResumeLayout(false);
            this.gbSearchForm.PerformLayout();
            this.gbNormalSearch.ResumeLayout(false);
            this.gbNormalSearch.PerformLayout();
            this.gbAdvancedSearch.ResumeLayout(false);
            this.gbAdvancedSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSearchForm;
        private System.Windows.Forms.GroupBox gbNormalSearch;
        private System.Windows.Forms.RadioButton rbAdvancedSearch;
        private System.Windows.Forms.RadioButton rbNormalSearch;
        private System.Windows.Forms.Button btNormalSearch;
        private System.Windows.Forms.TextBox tbSearchFor;
        private System.Windows.Forms.Label lbSearch2;
        private System.Windows.Forms.Label lbSearch1;
        private System.Windows.Forms.GroupBox gbAdvancedSearch;
        private System.Windows.Forms.TextBox tbSD13;
        private System.Windows.Forms.TextBox tbSD12;
        private System.Windows.Forms.TextBox tbSD11;
        private System.Windows.Forms.TextBox tbSD10;
        private System.Windows.Forms.TextBox tbSD9;
        private System.Windows.Forms.TextBox tbSD8;
        private System.Windows.Forms.TextBox tbSD7;
        private System.Windows.Forms.TextBox tbSD6;
        private System.Windows.Forms.TextBox tbSD5;
        private System.Windows.Forms.TextBox tbSD4;
        private System.Windows.Forms.TextBox tbSD3;
        private System.Windows.Forms.TextBox tbSD2;
        private System.Windows.Forms.TextBox tbSD1;
        private System.Windows.Forms.CheckBox cbSD13;
        private System.Windows.Forms.CheckBox cbSD12;
        private System.Windows.Forms.CheckBox cbSD11;
        private System.Windows.Forms.CheckBox cbSD10;
        private System.Windows.Forms.CheckBox cbSD9;
        private System.Windows.Forms.CheckBox cbSD8;
        private System.Windows.Forms.CheckBox cbSD7;
        private System.Windows.Forms.CheckBox cbSD6;
        private System.Windows.Forms.CheckBox cbSD5;
        private System.Windows.Forms.CheckBox cbSD4;
        private System.Windows.Forms.CheckBox cbSD3;
        private System.Windows.Forms.CheckBox cbSD2;
        private System.Windows.Forms.CheckBox cbSD1;
        private System.Windows.Forms.Label lbSD1;
        private System.Windows.Forms.Label lbSD13;
        private System.Windows.Forms.Label lbSD12;
        private System.Windows.Forms.Label lbSD11;
        private System.Windows.Forms.Label lbSD10;
        private System.Windows.Forms.Label lbSD9;
        private System.Windows.Forms.Label lbSD8;
        private System.Windows.Forms.Label lbSD7;
        private System.Windows.Forms.Label lbSD6;
        private System.Windows.Forms.Label lbSD5;
        private System.Windows.Forms.Label lbSD4;
        private System.Windows.Forms.Label lbSD3;
        private System.Windows.Forms.Label lbSD2;
        private System.Windows.Forms.Button btAdvancedSearch;
        private System.Windows.Forms.TextBox tbSD14;
        private System.Windows.Forms.CheckBox cbSD14;
        private System.Windows.Forms.Label lbSD14;
        private System.Windows.Forms.CheckBox chkControlpoints;
        private System.Windows.Forms.CheckBox chkPersonGroups;
        private System.Windows.Forms.Label lbControlpoints;
        private System.Windows.Forms.Label lbPersonGroups;
        protected Common.UnilockControls.UniLockComboBox cbControlpoints;
        protected Common.UnilockControls.UniLockComboBox cbPersonGroups;
    }
}
