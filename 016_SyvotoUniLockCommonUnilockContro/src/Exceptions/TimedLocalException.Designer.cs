namespace Syvoto.UniLock.Common.UnilockControls.Exceptions
{
    partial class TimedLocalException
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
            this.btnRemovePeriod = new System.Windows.Forms.Button();
            this.btnAddPeriod = new System.Windows.Forms.Button();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.tbDateFrom = new System.Windows.Forms.TextBox();
            this.tbDateTo = new System.Windows.Forms.TextBox();
            this.dtFrom = new ULDateTimePicker2();
            this.dtTo = new ULDateTimePicker2();
            this.SuspendLayout();
            // 
            // btnRemovePeriod
            // 
            this.btnRemovePeriod.Location = new System.Drawing.Point(496, 0);
            this.btnRemovePeriod.Name = "btnRemovePeriod";
            this.btnRemovePeriod.Size = new System.Drawing.Size(19, 20);
            this.btnRemovePeriod.TabIndex = 5;
            this.btnRemovePeriod.Text = "-";
            this.btnRemovePeriod.UseVisualStyleBackColor = true;
            this.btnRemovePeriod.Click += new System.EventHandler(this.btnRemovePeriod_Click);
            // 
            // btnAddPeriod
            // 
            this.btnAddPeriod.Location = new System.Drawing.Point(518, 0);
            this.btnAddPeriod.Name = "btnAddPeriod";
            this.btnAddPeriod.Size = new System.Drawing.Size(19, 20);
            this.btnAddPeriod.TabIndex = 6;
            this.btnAddPeriod.Text = "+";
            this.btnAddPeriod.UseVisualStyleBackColor = true;
            this.btnAddPeriod.Click += new System.EventHandler(this.btnAddPeriod_Click);
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(277, 0);
            this.tbDescription.MaxLength = 50;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(213, 20);
            this.tbDescription.TabIndex = 4;
            this.tbDescription.TextChanged += new System.EventHandler(this.ExceptionPeriodChanged);
            // 
            // tbDateFrom
            // 
            this.tbDateFrom.Location = new System.Drawing.Point(1, 0);
            this.tbDateFrom.Name = "tbDateFrom";
            this.tbDateFrom.ReadOnly = true;
            this.tbDateFrom.Size = new System.Drawing.Size(132, 20);
            this.tbDateFrom.TabIndex = 2;
            // 
            // tbDateTo
            // 
            this.tbDateTo.Location = new System.Drawing.Point(139, 0);
            this.tbDateTo.Name = "tbDateTo";
            this.tbDateTo.ReadOnly = true;
            this.tbDateTo.Size = new System.Drawing.Size(132, 20);
            this.tbDateTo.TabIndex = 3;
            // 
            // dtFrom
            // 
            this.dtFrom.Checked = true;
            this.dtFrom.CustomFormat = "yyyy-MM-dd  HH:mm";
            this.dtFrom.Location = new System.Drawing.Point(1, 0);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.ShowCheckBox = false;
            this.dtFrom.Size = new System.Drawing.Size(132, 20);
            this.dtFrom.TabIndex = 0;
            this.dtFrom.Value = new System.DateTime(2015, 9, 11, 10, 32, 55, 531);
            this.dtFrom.ValueChanged += new ULDateTimePicker2.OnValueChanged(this.ExceptionPeriodChanged);
            // 
            // dtTo
            // 
            this.dtTo.Checked = true;
            this.dtTo.CustomFormat = "yyyy-MM-dd  HH:mm";
            this.dtTo.Location = new System.Drawing.Point(139, 0);
            this.dtTo.Name = "dtTo";
            this.dtTo.ShowCheckBox = false;
            this.dtTo.Size = new System.Drawing.Size(132, 20);
            this.dtTo.TabIndex = 1;
            this.dtTo.Value = new System.DateTime(2015, 9, 11, 10, 32, 55, 531);
            this.dtTo.ValueChanged += new ULDateTimePicker2.OnValueChanged(this.ExceptionPeriodChanged);
            // 
            // TimedLocalException
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tbDateTo);
            this.Controls.Add(this.tbDateFrom);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.btnAddPeriod);
            this.Controls.Add(this.btnRemovePeriod);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.dtTo);
            this.Name = "TimedLocalException";
            this.Size = new System.Drawing.Size(540, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ULDateTimePicker2 dtTo;
        private ULDateTimePicker2 dtFrom;
        private System.Windows.Forms.Button btnRemovePeriod;
        private System.Windows.Forms.Button btnAddPeriod;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.TextBox tbDateFrom;
        private System.Windows.Forms.TextBox tbDateTo;
    }
}
