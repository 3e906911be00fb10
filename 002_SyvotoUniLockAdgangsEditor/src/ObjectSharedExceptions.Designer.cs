namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectSharedExceptions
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
            this.tab_SharedException = new System.Windows.Forms.TabControl();
            this.tpPeriod = new System.Windows.Forms.TabPage();
            this.lblBegin = new System.Windows.Forms.Label();
            this.dtBegin = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.tpNote = new System.Windows.Forms.TabPage();
            this.textBox_Notat = new System.Windows.Forms.TextBox();
            this.tab_SharedException.SuspendLayout();
            this.tpPeriod.SuspendLayout();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_SharedException
            // 
            this.tab_SharedException.Controls.Add(this.tpPeriod);
            this.tab_SharedException.Controls.Add(this.tpNote);
            this.tab_SharedException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_SharedException.Name = "tab_SharedException";
            this.tab_SharedException.SelectedIndex = 0;
            this.tab_SharedException.TabIndex = 0;
            // 
            // tpPeriod
            // 
            this.tpPeriod.Controls.Add(this.lblBegin);
            this.tpPeriod.Controls.Add(this.dtBegin);
            this.tpPeriod.Controls.Add(this.lblEnd);
            this.tpPeriod.Controls.Add(this.dtEnd);
            this.tpPeriod.Name = "tpPeriod";
            this.tpPeriod.Padding = new System.Windows.Forms.Padding(3);
            this.tpPeriod.Text = "Periode";
            this.tpPeriod.UseVisualStyleBackColor = true;
            // 
            // lblBegin
            // 
            this.lblBegin.Location = new System.Drawing.Point(12, 18);
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new System.Drawing.Size(100, 20);
            this.lblBegin.Text = "Fra";
            // 
            // dtBegin
            // 
            this.dtBegin.CustomFormat = "dd-MM-yyyy HH:mm";
            this.dtBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBegin.Location = new System.Drawing.Point(120, 15);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new System.Drawing.Size(160, 20);
            this.dtBegin.TabIndex = 1;
            this.dtBegin.ValueChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(12, 46);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(100, 20);
            this.lblEnd.Text = "Til";
            // 
            // dtEnd
            // 
            this.dtEnd.CustomFormat = "dd-MM-yyyy HH:mm";
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd.Location = new System.Drawing.Point(120, 43);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(160, 20);
            this.dtEnd.TabIndex = 2;
            this.dtEnd.ValueChanged += new System.EventHandler(this.OnControlChanged);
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
            this.splitContainer2.Panel2.Controls.Add(this.tab_SharedException);
            // 
            // ObjectSharedExceptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Name = "ObjectSharedExceptions";
            this.Text = "Fælles undtagelser";
            this.Shown += new System.EventHandler(this.ObjectSharedExceptionsShown);
            this.tab_SharedException.ResumeLayout(false);
            this.tpPeriod.ResumeLayout(false);
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab_SharedException;
        private System.Windows.Forms.TabPage tpPeriod;
        private System.Windows.Forms.Label lblBegin;
        private System.Windows.Forms.DateTimePicker dtBegin;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.TabPage tpNote;
        private System.Windows.Forms.TextBox textBox_Notat;
    }
}
