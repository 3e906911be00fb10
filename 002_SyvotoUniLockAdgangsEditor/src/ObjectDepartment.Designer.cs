namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectDepartment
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
            this.gbDepartment = new System.Windows.Forms.GroupBox();
            this.lblCreated = new System.Windows.Forms.Label();
            this.lblCreatedValue = new System.Windows.Forms.Label();
            this.lblChanged = new System.Windows.Forms.Label();
            this.lblChangedValue = new System.Windows.Forms.Label();
            this.gbDepartment.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDepartment
            // 
            this.gbDepartment.Controls.Add(this.lblCreated);
            this.gbDepartment.Controls.Add(this.lblCreatedValue);
            this.gbDepartment.Controls.Add(this.lblChanged);
            this.gbDepartment.Controls.Add(this.lblChangedValue);
            this.gbDepartment.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDepartment.Name = "gbDepartment";
            this.gbDepartment.Size = new System.Drawing.Size(400, 80);
            this.gbDepartment.TabIndex = 0;
            this.gbDepartment.TabStop = false;
            this.gbDepartment.Text = "Afdeling";
            // 
            // lblCreated
            // 
            this.lblCreated.Location = new System.Drawing.Point(12, 22);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(100, 20);
            this.lblCreated.Text = "Oprettet";
            // 
            // lblCreatedValue
            // 
            this.lblCreatedValue.Location = new System.Drawing.Point(120, 22);
            this.lblCreatedValue.Name = "lblCreatedValue";
            this.lblCreatedValue.Size = new System.Drawing.Size(200, 20);
            // 
            // lblChanged
            // 
            this.lblChanged.Location = new System.Drawing.Point(12, 48);
            this.lblChanged.Name = "lblChanged";
            this.lblChanged.Size = new System.Drawing.Size(100, 20);
            this.lblChanged.Text = "Ændret";
            // 
            // lblChangedValue
            // 
            this.lblChangedValue.Location = new System.Drawing.Point(120, 48);
            this.lblChangedValue.Name = "lblChangedValue";
            this.lblChangedValue.Size = new System.Drawing.Size(200, 20);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gbDepartment);
            // 
            // ObjectDepartment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Name = "ObjectDepartment";
            this.Text = "Afdelinger";
            this.Shown += new System.EventHandler(this.ObjectDepartmentShown);
            this.gbDepartment.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbDepartment;
        private System.Windows.Forms.Label lblCreated;
        private System.Windows.Forms.Label lblCreatedValue;
        private System.Windows.Forms.Label lblChanged;
        private System.Windows.Forms.Label lblChangedValue;
    }
}
