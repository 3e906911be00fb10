namespace Syvoto.UniLock.AdgangsEditor
{
    partial class NewLicenseNumberDialog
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
            this.lblLicenseNumber = new System.Windows.Forms.Label();
            this.tbLicenseNumber = new System.Windows.Forms.TextBox();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.lblChecksum = new System.Windows.Forms.Label();
            this.tbChecksum = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLicenseNumber
            // 
            this.lblLicenseNumber.Location = new System.Drawing.Point(12, 15);
            this.lblLicenseNumber.Name = "lblLicenseNumber";
            this.lblLicenseNumber.Size = new System.Drawing.Size(110, 20);
            this.lblLicenseNumber.Text = "Licensnummer";
            // 
            // tbLicenseNumber
            // 
            this.tbLicenseNumber.Location = new System.Drawing.Point(130, 12);
            this.tbLicenseNumber.MaxLength = 10;
            this.tbLicenseNumber.Name = "tbLicenseNumber";
            this.tbLicenseNumber.Size = new System.Drawing.Size(150, 20);
            this.tbLicenseNumber.TabIndex = 0;
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.Location = new System.Drawing.Point(12, 43);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Size = new System.Drawing.Size(110, 20);
            this.lblLicenseKey.Text = "Licensnøgle";
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.Location = new System.Drawing.Point(130, 40);
            this.tbLicenseKey.MaxLength = 10;
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.Size = new System.Drawing.Size(150, 20);
            this.tbLicenseKey.TabIndex = 1;
            // 
            // lblChecksum
            // 
            this.lblChecksum.Location = new System.Drawing.Point(12, 71);
            this.lblChecksum.Name = "lblChecksum";
            this.lblChecksum.Size = new System.Drawing.Size(110, 20);
            this.lblChecksum.Text = "Kontrolnummer";
            // 
            // tbChecksum
            // 
            this.tbChecksum.Location = new System.Drawing.Point(130, 68);
            this.tbChecksum.MaxLength = 3;
            this.tbChecksum.Name = "tbChecksum";
            this.tbChecksum.Size = new System.Drawing.Size(60, 20);
            this.tbChecksum.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(124, 102);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Annuller";
            // 
            // NewLicenseNumberDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 137);
            this.Controls.Add(this.lblLicenseNumber);
            this.Controls.Add(this.tbLicenseNumber);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.tbLicenseKey);
            this.Controls.Add(this.lblChecksum);
            this.Controls.Add(this.tbChecksum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewLicenseNumberDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nyt licensnummer";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblLicenseNumber;
        private System.Windows.Forms.TextBox tbLicenseNumber;
        private System.Windows.Forms.Label lblLicenseKey;
        private System.Windows.Forms.TextBox tbLicenseKey;
        private System.Windows.Forms.Label lblChecksum;
        private System.Windows.Forms.TextBox tbChecksum;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
