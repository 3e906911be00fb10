namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    partial class SearchPoller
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
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.lblDaily = new System.Windows.Forms.Label();
            this.dtDailyFrom = new System.Windows.Forms.DateTimePicker();
            this.dtDailyTo = new System.Windows.Forms.DateTimePicker();
            this.gbObjects = new System.Windows.Forms.GroupBox();
            this.lblKPoint = new System.Windows.Forms.Label();
            this.cbxKPoint = new System.Windows.Forms.ComboBox();
            this.cbKPointWithout = new System.Windows.Forms.CheckBox();
            this.lblPerson = new System.Windows.Forms.Label();
            this.cbxPerson = new System.Windows.Forms.ComboBox();
            this.cbPersonWithout = new System.Windows.Forms.CheckBox();
            this.gbLogTypes = new System.Windows.Forms.GroupBox();
            this.clbLogTypes = new System.Windows.Forms.CheckedListBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbPeriod.SuspendLayout();
            this.gbObjects.SuspendLayout();
            this.gbLogTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPeriod
            // 
            this.gbPeriod.Controls.Add(this.lblFrom);
            this.gbPeriod.Controls.Add(this.dtFromDate);
            this.gbPeriod.Controls.Add(this.lblTo);
            this.gbPeriod.Controls.Add(this.dtToDate);
            this.gbPeriod.Controls.Add(this.lblDaily);
            this.gbPeriod.Controls.Add(this.dtDailyFrom);
            this.gbPeriod.Controls.Add(this.dtDailyTo);
            this.gbPeriod.Location = new System.Drawing.Point(12, 12);
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.Size = new System.Drawing.Size(420, 105);
            this.gbPeriod.TabIndex = 0;
            this.gbPeriod.TabStop = false;
            this.gbPeriod.Text = "Tidsperiode";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(10, 24);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(110, 20);
            this.lblFrom.Text = "Fra dato";
            // 
            // dtFromDate
            // 
            this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDate.Location = new System.Drawing.Point(126, 20);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.ShowCheckBox = true;
            this.dtFromDate.Size = new System.Drawing.Size(130, 20);
            this.dtFromDate.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(10, 50);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(110, 20);
            this.lblTo.Text = "Til dato";
            // 
            // dtToDate
            // 
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(126, 46);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.ShowCheckBox = true;
            this.dtToDate.Size = new System.Drawing.Size(130, 20);
            this.dtToDate.TabIndex = 2;
            // 
            // lblDaily
            // 
            this.lblDaily.Location = new System.Drawing.Point(10, 76);
            this.lblDaily.Name = "lblDaily";
            this.lblDaily.Size = new System.Drawing.Size(110, 20);
            this.lblDaily.Text = "Dagligt fra / til";
            // 
            // dtDailyFrom
            // 
            this.dtDailyFrom.CustomFormat = "HH:mm";
            this.dtDailyFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDailyFrom.Location = new System.Drawing.Point(126, 72);
            this.dtDailyFrom.Name = "dtDailyFrom";
            this.dtDailyFrom.ShowCheckBox = true;
            this.dtDailyFrom.ShowUpDown = true;
            this.dtDailyFrom.Size = new System.Drawing.Size(90, 20);
            this.dtDailyFrom.TabIndex = 3;
            // 
            // dtDailyTo
            // 
            this.dtDailyTo.CustomFormat = "HH:mm";
            this.dtDailyTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDailyTo.Location = new System.Drawing.Point(226, 72);
            this.dtDailyTo.Name = "dtDailyTo";
            this.dtDailyTo.ShowCheckBox = true;
            this.dtDailyTo.ShowUpDown = true;
            this.dtDailyTo.Size = new System.Drawing.Size(90, 20);
            this.dtDailyTo.TabIndex = 4;
            // 
            // gbObjects
            // 
            this.gbObjects.Controls.Add(this.lblKPoint);
            this.gbObjects.Controls.Add(this.cbxKPoint);
            this.gbObjects.Controls.Add(this.cbKPointWithout);
            this.gbObjects.Controls.Add(this.lblPerson);
            this.gbObjects.Controls.Add(this.cbxPerson);
            this.gbObjects.Controls.Add(this.cbPersonWithout);
            this.gbObjects.Location = new System.Drawing.Point(12, 123);
            this.gbObjects.Name = "gbObjects";
            this.gbObjects.Size = new System.Drawing.Size(420, 126);
            this.gbObjects.TabIndex = 5;
            this.gbObjects.TabStop = false;
            this.gbObjects.Text = "Afgræns til";
            // 
            // lblKPoint
            // 
            this.lblKPoint.Location = new System.Drawing.Point(10, 23);
            this.lblKPoint.Name = "lblKPoint";
            this.lblKPoint.Size = new System.Drawing.Size(110, 20);
            this.lblKPoint.Text = "K-punkt";
            // 
            // cbxKPoint
            // 
            this.cbxKPoint.Location = new System.Drawing.Point(126, 20);
            this.cbxKPoint.Name = "cbxKPoint";
            this.cbxKPoint.Size = new System.Drawing.Size(280, 21);
            this.cbxKPoint.TabIndex = 6;
            // 
            // cbKPointWithout
            // 
            this.cbKPointWithout.Location = new System.Drawing.Point(126, 44);
            this.cbKPointWithout.Name = "cbKPointWithout";
            this.cbKPointWithout.Size = new System.Drawing.Size(280, 22);
            this.cbKPointWithout.TabIndex = 7;
            this.cbKPointWithout.Text = "Medtag logninger uden k-punkt";
            // 
            // lblPerson
            // 
            this.lblPerson.Location = new System.Drawing.Point(10, 75);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(110, 20);
            this.lblPerson.Text = "Person";
            // 
            // cbxPerson
            // 
            this.cbxPerson.Location = new System.Drawing.Point(126, 72);
            this.cbxPerson.Name = "cbxPerson";
            this.cbxPerson.Size = new System.Drawing.Size(280, 21);
            this.cbxPerson.TabIndex = 8;
            // 
            // cbPersonWithout
            // 
            this.cbPersonWithout.Location = new System.Drawing.Point(126, 96);
            this.cbPersonWithout.Name = "cbPersonWithout";
            this.cbPersonWithout.Size = new System.Drawing.Size(280, 22);
            this.cbPersonWithout.TabIndex = 9;
            this.cbPersonWithout.Text = "Medtag logninger uden person";
            // 
            // gbLogTypes
            // 
            this.gbLogTypes.Controls.Add(this.clbLogTypes);
            this.gbLogTypes.Controls.Add(this.btnSelectAll);
            this.gbLogTypes.Controls.Add(this.btnDeselectAll);
            this.gbLogTypes.Location = new System.Drawing.Point(12, 255);
            this.gbLogTypes.Name = "gbLogTypes";
            this.gbLogTypes.Size = new System.Drawing.Size(420, 250);
            this.gbLogTypes.TabIndex = 10;
            this.gbLogTypes.TabStop = false;
            this.gbLogTypes.Text = "Logtyper";
            // 
            // clbLogTypes
            // 
            this.clbLogTypes.CheckOnClick = true;
            this.clbLogTypes.Location = new System.Drawing.Point(10, 20);
            this.clbLogTypes.Name = "clbLogTypes";
            this.clbLogTypes.Size = new System.Drawing.Size(300, 214);
            this.clbLogTypes.TabIndex = 11;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(320, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(90, 23);
            this.btnSelectAll.TabIndex = 12;
            this.btnSelectAll.Text = "Vælg alle";
            this.btnSelectAll.Click += new System.EventHandler(this.OnSelectAll);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(320, 49);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(90, 23);
            this.btnDeselectAll.TabIndex = 13;
            this.btnDeselectAll.Text = "Fravælg alle";
            this.btnDeselectAll.Click += new System.EventHandler(this.OnSelectAll);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(276, 513);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "Søg";
            this.btnSearch.Click += new System.EventHandler(this.OnSearch);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Annuller";
            // 
            // SearchPoller
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 548);
            this.Controls.Add(this.gbPeriod);
            this.Controls.Add(this.gbObjects);
            this.Controls.Add(this.gbLogTypes);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Name = "SearchPoller";
            this.Text = "Søg i pollerlog";
            this.gbPeriod.ResumeLayout(false);
            this.gbObjects.ResumeLayout(false);
            this.gbLogTypes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbPeriod;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtFromDate;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private System.Windows.Forms.Label lblDaily;
        private System.Windows.Forms.DateTimePicker dtDailyFrom;
        private System.Windows.Forms.DateTimePicker dtDailyTo;
        private System.Windows.Forms.GroupBox gbObjects;
        private System.Windows.Forms.Label lblKPoint;
        private System.Windows.Forms.ComboBox cbxKPoint;
        private System.Windows.Forms.CheckBox cbKPointWithout;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.ComboBox cbxPerson;
        private System.Windows.Forms.CheckBox cbPersonWithout;
        private System.Windows.Forms.GroupBox gbLogTypes;
        private System.Windows.Forms.CheckedListBox clbLogTypes;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
    }
}
