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
            this.gbCreated = new System.Windows.Forms.GroupBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtCreatedFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtCreatedTo = new System.Windows.Forms.DateTimePicker();
            this.lblMonths = new System.Windows.Forms.Label();
            this.nudMonths = new System.Windows.Forms.NumericUpDown();
            this.lblMonthsUnit = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbCreated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).BeginInit();
            this.SuspendLayout();
            // 
            // gbCreated
            // 
            this.gbCreated.Controls.Add(this.lblFrom);
            this.gbCreated.Controls.Add(this.dtCreatedFrom);
            this.gbCreated.Controls.Add(this.lblTo);
            this.gbCreated.Controls.Add(this.dtCreatedTo);
            this.gbCreated.Location = new System.Drawing.Point(12, 12);
            this.gbCreated.Name = "gbCreated";
            this.gbCreated.Size = new System.Drawing.Size(330, 80);
            this.gbCreated.TabIndex = 0;
            this.gbCreated.TabStop = false;
            this.gbCreated.Text = "Nøgler oprettet";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(10, 24);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(80, 20);
            this.lblFrom.Text = "Fra dato";
            // 
            // dtCreatedFrom
            // 
            this.dtCreatedFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCreatedFrom.Location = new System.Drawing.Point(96, 20);
            this.dtCreatedFrom.Name = "dtCreatedFrom";
            this.dtCreatedFrom.ShowCheckBox = true;
            this.dtCreatedFrom.Size = new System.Drawing.Size(130, 20);
            this.dtCreatedFrom.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(10, 50);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(80, 20);
            this.lblTo.Text = "Til dato";
            // 
            // dtCreatedTo
            // 
            this.dtCreatedTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCreatedTo.Location = new System.Drawing.Point(96, 46);
            this.dtCreatedTo.Name = "dtCreatedTo";
            this.dtCreatedTo.ShowCheckBox = true;
            this.dtCreatedTo.Size = new System.Drawing.Size(130, 20);
            this.dtCreatedTo.TabIndex = 2;
            // 
            // lblMonths
            // 
            this.lblMonths.Location = new System.Drawing.Point(12, 104);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(150, 20);
            this.lblMonths.Text = "Ikke brugt i mindst";
            // 
            // nudMonths
            // 
            this.nudMonths.Location = new System.Drawing.Point(168, 102);
            this.nudMonths.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            this.nudMonths.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMonths.Name = "nudMonths";
            this.nudMonths.Size = new System.Drawing.Size(60, 20);
            this.nudMonths.TabIndex = 3;
            this.nudMonths.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // lblMonthsUnit
            // 
            this.lblMonthsUnit.Location = new System.Drawing.Point(234, 104);
            this.lblMonthsUnit.Name = "lblMonthsUnit";
            this.lblMonthsUnit.Size = new System.Drawing.Size(80, 20);
            this.lblMonthsUnit.Text = "måneder";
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
            this.Controls.Add(this.gbCreated);
            this.Controls.Add(this.lblMonths);
            this.Controls.Add(this.nudMonths);
            this.Controls.Add(this.lblMonthsUnit);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Name = "SearchRareKeys";
            this.Text = "Søg efter sjældent brugte nøgler";
            this.gbCreated.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbCreated;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtCreatedFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtCreatedTo;
        private System.Windows.Forms.Label lblMonths;
        private System.Windows.Forms.NumericUpDown nudMonths;
        private System.Windows.Forms.Label lblMonthsUnit;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
    }
}
