namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    partial class SPSelectGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPSelectGroups));
            this.gbGroupsSelection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lGroupsSelectionDescription = new System.Windows.Forms.Label();
            this.osPersonGroups = new Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.UObjectSelector();
            this.tlpPersonsSelection = new System.Windows.Forms.TableLayoutPanel();
            this.rbAllPersons = new Syvoto.UniLock.Common.UnilockControls.UlRadioButton();
            this.rbSelectedPersons = new Syvoto.UniLock.Common.UnilockControls.UlRadioButton();
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gbAccessRightsSelection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cbAllGroupAccessRights = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.cbDirectAccessRights = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.lAccessRightsSelectionDescription = new System.Windows.Forms.Label();
            this.cbValidityPeriods = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.gbGroupsSelection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlpPersonsSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbAccessRightsSelection.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGroupsSelection
            // 
            this.gbGroupsSelection.AutoSize = true;
            this.gbGroupsSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbGroupsSelection.Controls.Add(this.tableLayoutPanel1);
            this.gbGroupsSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGroupsSelection.Location = new System.Drawing.Point(0, 0);
            this.gbGroupsSelection.Margin = new System.Windows.Forms.Padding(0);
            this.gbGroupsSelection.Name = "gbGroupsSelection";
            this.gbGroupsSelection.Padding = new System.Windows.Forms.Padding(8, 5, 8, 12);
            this.gbGroupsSelection.Size = new System.Drawing.Size(530, 317);
            this.gbGroupsSelection.TabIndex = 0;
            this.gbGroupsSelection.TabStop = false;
            this.gbGroupsSelection.Text = " Valg af grupper ";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lGroupsSelectionDescription, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.osPersonGroups, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlpPersonsSelection, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 18);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(514, 287);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lGroupsSelectionDescription
            // 
            this.lGroupsSelectionDescription.AutoSize = true;
            this.lGroupsSelectionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lGroupsSelectionDescription.Location = new System.Drawing.Point(0, 274);
            this.lGroupsSelectionDescription.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lGroupsSelectionDescription.MaximumSize = new System.Drawing.Size(514, 0);
            this.lGroupsSelectionDescription.Name = "lGroupsSelectionDescription";
            this.lGroupsSelectionDescription.Size = new System.Drawing.Size(514, 13);
            this.lGroupsSelectionDescription.TabIndex = 2;
            this.lGroupsSelectionDescription.Text = "Her kan vælges grupper\r\n";
            // 
            // osPersonGroups
            // 
            this.osPersonGroups.AutoSize = true;
            this.osPersonGroups.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.osPersonGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.osPersonGroups.Location = new System.Drawing.Point(0, 54);
            this.osPersonGroups.Margin = new System.Windows.Forms.Padding(0);
            this.osPersonGroups.Name = "osPersonGroups";
            this.osPersonGroups.Size = new System.Drawing.Size(514, 210);
            this.osPersonGroups.TabIndex = 1;
            // 
            // tlpPersonsSelection
            // 
            this.tlpPersonsSelection.AutoSize = true;
            this.tlpPersonsSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpPersonsSelection.ColumnCount = 1;
            this.tlpPersonsSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPersonsSelection.Controls.Add(this.rbAllPersons, 0, 0);
            this.tlpPersonsSelection.Controls.Add(this.rbSelectedPersons, 0, 1);
            this.tlpPersonsSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPersonsSelection.Location = new System.Drawing.Point(0, 0);
            this.tlpPersonsSelection.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPersonsSelection.Name = "tlpPersonsSelection";
            this.tlpPersonsSelection.RowCount = 2;
            this.tlpPersonsSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpPersonsSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpPersonsSelection.Size = new System.Drawing.Size(514, 54);
            this.tlpPersonsSelection.TabIndex = 0;
            // 
            // rbAllPersons
            // 
            this.rbAllPersons.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAllPersons.AutoSize = true;
            this.rbAllPersons.Location = new System.Drawing.Point(0, 5);
            this.rbAllPersons.Margin = new System.Windows.Forms.Padding(0);
            this.rbAllPersons.Name = "rbAllPersons";
            this.rbAllPersons.OverrideDisabledStyle = true;
            this.rbAllPersons.Size = new System.Drawing.Size(86, 17);
            this.rbAllPersons.TabIndex = 0;
            this.rbAllPersons.TabStop = true;
            this.rbAllPersons.Text = "Alle personer";
            this.rbAllPersons.UseVisualStyleBackColor = true;
            // 
            // rbSelectedPersons
            // 
            this.rbSelectedPersons.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbSelectedPersons.AutoSize = true;
            this.rbSelectedPersons.Location = new System.Drawing.Point(0, 32);
            this.rbSelectedPersons.Margin = new System.Windows.Forms.Padding(0);
            this.rbSelectedPersons.Name = "rbSelectedPersons";
            this.rbSelectedPersons.OverrideDisabledStyle = true;
            this.rbSelectedPersons.Size = new System.Drawing.Size(134, 17);
            this.rbSelectedPersons.TabIndex = 1;
            this.rbSelectedPersons.TabStop = true;
            this.rbSelectedPersons.Text = "Specificerede personer";
            this.rbSelectedPersons.UseVisualStyleBackColor = true;
            this.rbSelectedPersons.CheckedChanged += new System.EventHandler(this.UiOnRadionButtonCheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gbGroupsSelection, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.gbAccessRightsSelection, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(530, 511);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // gbAccessRightsSelection
            // 
            this.gbAccessRightsSelection.AutoSize = true;
            this.gbAccessRightsSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbAccessRightsSelection.Controls.Add(this.tableLayoutPanel3);
            this.gbAccessRightsSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAccessRightsSelection.Location = new System.Drawing.Point(0, 331);
            this.gbAccessRightsSelection.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.gbAccessRightsSelection.Name = "gbAccessRightsSelection";
            this.gbAccessRightsSelection.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.gbAccessRightsSelection.Size = new System.Drawing.Size(530, 180);
            this.gbAccessRightsSelection.TabIndex = 1;
            this.gbAccessRightsSelection.TabStop = false;
            this.gbAccessRightsSelection.Text = "Eksport af personers rettigheder ";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.cbAllGroupAccessRights, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cbDirectAccessRights, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lAccessRightsSelectionDescription, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbValidityPeriods, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(514, 143);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // cbAllGroupAccessRights
            // 
            this.cbAllGroupAccessRights.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAllGroupAccessRights.AutoSize = true;
            this.cbAllGroupAccessRights.Location = new System.Drawing.Point(0, 121);
            this.cbAllGroupAccessRights.Margin = new System.Windows.Forms.Padding(0);
            this.cbAllGroupAccessRights.Name = "cbAllGroupAccessRights";
            this.cbAllGroupAccessRights.OverrideDisabledStyle = true;
            this.cbAllGroupAccessRights.Size = new System.Drawing.Size(166, 17);
            this.cbAllGroupAccessRights.TabIndex = 3;
            this.cbAllGroupAccessRights.Text = "Alle personens valgte grupper";
            this.cbAllGroupAccessRights.UseVisualStyleBackColor = true;
            this.cbAllGroupAccessRights.CheckedChanged += new System.EventHandler(this.UiOnCheckBoxCheckedChanged);
            // 
            // cbDirectAccessRights
            // 
            this.cbDirectAccessRights.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDirectAccessRights.AutoSize = true;
            this.cbDirectAccessRights.Location = new System.Drawing.Point(0, 94);
            this.cbDirectAccessRights.Margin = new System.Windows.Forms.Padding(0);
            this.cbDirectAccessRights.Name = "cbDirectAccessRights";
            this.cbDirectAccessRights.OverrideDisabledStyle = true;
            this.cbDirectAccessRights.Size = new System.Drawing.Size(224, 17);
            this.cbDirectAccessRights.TabIndex = 2;
            this.cbDirectAccessRights.Text = "Personens valgte k-punkter og tidstabeller";
            this.cbDirectAccessRights.UseVisualStyleBackColor = true;
            this.cbDirectAccessRights.CheckedChanged += new System.EventHandler(this.UiOnCheckBoxCheckedChanged);
            // 
            // lAccessRightsSelectionDescription
            // 
            this.lAccessRightsSelectionDescription.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.lAccessRightsSelectionDescription, 2);
            this.lAccessRightsSelectionDescription.Location = new System.Drawing.Point(0, 0);
            this.lAccessRightsSelectionDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lAccessRightsSelectionDescription.Name = "lAccessRightsSelectionDescription";
            this.lAccessRightsSelectionDescription.Size = new System.Drawing.Size(494, 52);
            this.lAccessRightsSelectionDescription.TabIndex = 0;
            this.lAccessRightsSelectionDescription.Text = resources.GetString("lAccessRightsSelectionDescription.Text");
            // 
            // cbValidityPeriods
            // 
            this.cbValidityPeriods.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbValidityPeriods.AutoSize = true;
            this.cbValidityPeriods.Location = new System.Drawing.Point(0, 67);
            this.cbValidityPeriods.Margin = new System.Windows.Forms.Padding(0);
            this.cbValidityPeriods.Name = "cbValidityPeriods";
            this.cbValidityPeriods.OverrideDisabledStyle = true;
            this.cbValidityPeriods.Size = new System.Drawing.Size(167, 17);
            this.cbValidityPeriods.TabIndex = 1;
            this.cbValidityPeriods.Text = "Personens gyldighedsperioder";
            this.cbValidityPeriods.UseVisualStyleBackColor = true;
            this.cbValidityPeriods.CheckedChanged += new System.EventHandler(this.UiOnCheckBoxCheckedChanged);
            // 
            // SPSelectGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPSelectGroups";
            this.Size = new System.Drawing.Size(530, 511);
            this.gbGroupsSelection.ResumeLayout(false);
            this.gbGroupsSelection.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlpPersonsSelection.ResumeLayout(false);
            this.tlpPersonsSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbAccessRightsSelection.ResumeLayout(false);
            this.gbAccessRightsSelection.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbGroupsSelection;
        private System.Windows.Forms.Label lGroupsSelectionDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syvoto.UniLock.Common.UnilockControls.UlRadioButton rbSelectedPersons;
        private Syvoto.UniLock.Common.UnilockControls.UlRadioButton rbAllPersons;
        private Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.UObjectSelector osPersonGroups;
        private Xceed.Grid.DataRow dataRowTemplate5;
        private System.Windows.Forms.TableLayoutPanel tlpPersonsSelection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox gbAccessRightsSelection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Syvoto.UniLock.Common.UnilockControls.UlCheckBox cbAllGroupAccessRights;
        private Syvoto.UniLock.Common.UnilockControls.UlCheckBox cbDirectAccessRights;
        private System.Windows.Forms.Label lAccessRightsSelectionDescription;
        private Syvoto.UniLock.Common.UnilockControls.UlCheckBox cbValidityPeriods;
    }
}
