namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    partial class SearchRareKeys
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
            this.gbPeriod = new System.Windows.Forms.GroupBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblKeyCount = new System.Windows.Forms.Label();
            this.nudKeyCount = new System.Windows.Forms.NumericUpDown();
            this.lblKeyCountUnit = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyCount)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPeriod
            // 
            this.gbPeriod.Controls.Add(this.lblFrom);
            this.gbPeriod.Controls.Add(this.dtFrom);
            this.gbPeriod.Controls.Add(this.lblTo);
            this.gbPeriod.Controls.Add(this.dtTo);
            this.gbPeriod.Location = new System.Drawing.Point(12, 12);
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.Size = new System.Drawing.Size(330, 80);
            this.gbPeriod.TabIndex = 0;
            this.gbPeriod.TabStop = false;
            this.gbPeriod.Text = "Periode";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(10, 24);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(80, 20);
            this.lblFrom.Text = "Fra dato";
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFrom.Location = new System.Drawing.Point(96, 20);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.ShowCheckBox = true;
            this.dtFrom.Size = new System.Drawing.Size(130, 20);
            this.dtFrom.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(10, 50);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(80, 20);
            this.lblTo.Text = "Til dato";
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTo.Location = new System.Drawing.Point(96, 46);
            this.dtTo.Name = "dtTo";
            this.dtTo.ShowCheckBox = true;
            this.dtTo.Size = new System.Drawing.Size(130, 20);
            this.dtTo.TabIndex = 2;
            // 
            // lblKeyCount
            // 
            this.lblKeyCount.Location = new System.Drawing.Point(12, 104);
            this.lblKeyCount.Name = "lblKeyCount";
            this.lblKeyCount.Size = new System.Drawing.Size(150, 20);
            this.lblKeyCount.Text = "Brugt højst";
            // 
            // nudKeyCount
            // 
            this.nudKeyCount.Location = new System.Drawing.Point(168, 102);
            this.nudKeyCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudKeyCount.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudKeyCount.Name = "nudKeyCount";
            this.nudKeyCount.Size = new System.Drawing.Size(60, 20);
            this.nudKeyCount.TabIndex = 3;
            this.nudKeyCount.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblKeyCountUnit
            // 
            this.lblKeyCountUnit.Location = new System.Drawing.Point(234, 104);
            this.lblKeyCountUnit.Name = "lblKeyCountUnit";
            this.lblKeyCountUnit.Size = new System.Drawing.Size(80, 20);
            this.lblKeyCountUnit.Text = "gange";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(186, 138);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "Søg";
            this.btnSearch.Click += new System.EventHandler(this.OnSearch);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 138);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Annuller";
            // 
            // SearchRareKeys
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 173);
            this.Controls.Add(this.gbPeriod);
            this.Controls.Add(this.lblKeyCount);
            this.Controls.Add(this.nudKeyCount);
            this.Controls.Add(this.lblKeyCountUnit);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Name = "SearchRareKeys";
            this.Text = "Søg efter sjældent brugte nøgler";
            this.gbPeriod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudKeyCount)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbPeriod;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblKeyCount;
        private System.Windows.Forms.NumericUpDown nudKeyCount;
        private System.Windows.Forms.Label lblKeyCountUnit;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
    }
}
