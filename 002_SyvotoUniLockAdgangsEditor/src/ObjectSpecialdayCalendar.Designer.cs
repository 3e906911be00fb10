namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectSpecialdayCalendar
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tab_Calendar = new System.Windows.Forms.TabControl();
            this.tpPeriods = new System.Windows.Forms.TabPage();
            this.dgvPeriods = new System.Windows.Forms.DataGridView();
            this.colBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colYearly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpPeriodTypes = new System.Windows.Forms.TabPage();
            this.dgvPeriodTypes = new System.Windows.Forms.DataGridView();
            this.colTypeKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpNote = new System.Windows.Forms.TabPage();
            this.textBox_Notat = new System.Windows.Forms.TextBox();
            this.tab_Calendar.SuspendLayout();
            this.tpPeriods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriods)).BeginInit();
            this.tpPeriodTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodTypes)).BeginInit();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_Calendar
            // 
            this.tab_Calendar.Controls.Add(this.tpPeriods);
            this.tab_Calendar.Controls.Add(this.tpPeriodTypes);
            this.tab_Calendar.Controls.Add(this.tpNote);
            this.tab_Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Calendar.Name = "tab_Calendar";
            this.tab_Calendar.SelectedIndex = 0;
            this.tab_Calendar.TabIndex = 0;
            // 
            // tpPeriods
            // 
            this.tpPeriods.Controls.Add(this.dgvPeriods);
            this.tpPeriods.Name = "tpPeriods";
            this.tpPeriods.Padding = new System.Windows.Forms.Padding(3);
            this.tpPeriods.Text = "Perioder";
            this.tpPeriods.UseVisualStyleBackColor = true;
            // 
            // dgvPeriods
            // 
            this.dgvPeriods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPeriods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colBegin, this.colEnd, this.colType, this.colYearly });
            this.dgvPeriods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPeriods.Name = "dgvPeriods";
            this.dgvPeriods.TabIndex = 1;
            this.dgvPeriods.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnControlChanged);
            this.dgvPeriods.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnGridCurrentCellDirtyStateChanged);
            this.dgvPeriods.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnPeriodsDataError);
            this.dgvPeriods.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.OnPeriodDefaultValues);
            this.dgvPeriods.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.OnControlChanged);
            // 
            // colBegin
            // 
            this.colBegin.HeaderText = "Fra dato";
            this.colBegin.Name = "colBegin";
            // 
            // colEnd
            // 
            this.colEnd.HeaderText = "Til dato";
            this.colEnd.Name = "colEnd";
            // 
            // colType
            // 
            this.colType.HeaderText = "Dagtype";
            this.colType.Name = "colType";
            // 
            // colYearly
            // 
            this.colYearly.HeaderText = "Hvert år";
            this.colYearly.Name = "colYearly";
            // 
            // tpPeriodTypes
            // 
            this.tpPeriodTypes.Controls.Add(this.dgvPeriodTypes);
            this.tpPeriodTypes.Name = "tpPeriodTypes";
            this.tpPeriodTypes.Padding = new System.Windows.Forms.Padding(3);
            this.tpPeriodTypes.Text = "Dagtyper";
            this.tpPeriodTypes.UseVisualStyleBackColor = true;
            // 
            // dgvPeriodTypes
            // 
            this.dgvPeriodTypes.AllowUserToAddRows = false;
            this.dgvPeriodTypes.AllowUserToDeleteRows = false;
            this.dgvPeriodTypes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPeriodTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colTypeKey, this.colTypeName });
            this.dgvPeriodTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPeriodTypes.Name = "dgvPeriodTypes";
            this.dgvPeriodTypes.RowHeadersVisible = false;
            this.dgvPeriodTypes.TabIndex = 2;
            this.dgvPeriodTypes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPeriodTypeNameChanged);
            // 
            // colTypeKey
            // 
            this.colTypeKey.HeaderText = "Dagtype";
            this.colTypeKey.Name = "colTypeKey";
            this.colTypeKey.ReadOnly = true;
            // 
            // colTypeName
            // 
            this.colTypeName.HeaderText = "Navn";
            this.colTypeName.MaxInputLength = 50;
            this.colTypeName.Name = "colTypeName";
            // 
            // tpNote
            // 
            this.tpNote.Controls.Add(this.textBox_Notat);
            this.tpNote.Name = "tpNote";
            this.tpNote.Padding = new System.Windows.Forms.Padding(3);
            this.tpNote.Text = "Notat";
            this.tpNote.UseVisualStyleBackColor = true;
            // 
            // textBox_Notat
            // 
            this.textBox_Notat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Notat.Multiline = true;
            this.textBox_Notat.Name = "textBox_Notat";
            this.textBox_Notat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Notat.TabIndex = 3;
            this.textBox_Notat.TextChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tab_Calendar);
            // 
            // ObjectSpecialdayCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Name = "ObjectSpecialdayCalendar";
            this.Text = "Specialdagskalendere";
            this.Shown += new System.EventHandler(this.ObjectSpecialdayCalendarShown);
            this.tab_Calendar.ResumeLayout(false);
            this.tpPeriods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriods)).EndInit();
            this.tpPeriodTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodTypes)).EndInit();
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab_Calendar;
        private System.Windows.Forms.TabPage tpPeriods;
        private System.Windows.Forms.DataGridView dgvPeriods;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBegin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnd;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colYearly;
        private System.Windows.Forms.TabPage tpPeriodTypes;
        private System.Windows.Forms.DataGridView dgvPeriodTypes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeName;
        private System.Windows.Forms.TabPage tpNote;
        private System.Windows.Forms.TextBox textBox_Notat;
    }
}
