namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    partial class ObjectPrintGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPrintGroups));
            this.b_CsvFile = new System.Windows.Forms.Button();
            this.gb_PrintItem.SuspendLayout();
            this.gb_Print.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_CsvFile
            // 
            this.b_CsvFile.Location = new System.Drawing.Point(184, 402);
            this.b_CsvFile.Name = "b_CsvFile";
            this.b_CsvFile.Size = new System.Drawing.Size(75, 23);
            this.b_CsvFile.TabIndex = 8;
            this.b_CsvFile.Text = "CSV-fil";
            this.b_CsvFile.UseVisualStyleBackColor = true;
            this.b_CsvFile.Click += new System.EventHandler(this.UiOnCreateCsv);
            // 
            // ObjectPrintGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 437);
            this.Controls.Add(this.b_CsvFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectPrintGroups";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiOnFormClosing);
            this.Load += new System.EventHandler(this.UiOnFormLoad);
            this.Controls.SetChildIndex(this.gb_PrintItem, 0);
            this.Controls.SetChildIndex(this.gb_Print, 0);
            this.Controls.SetChildIndex(this.b_CsvFile, 0);
            this.gb_PrintItem.ResumeLayout(false);
            this.gb_PrintItem.PerformLayout();
            this.gb_Print.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button b_CsvFile;
    }
}
