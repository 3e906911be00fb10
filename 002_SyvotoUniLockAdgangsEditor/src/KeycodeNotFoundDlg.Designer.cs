namespace Syvoto.UniLock.AdgangsEditor
{
    partial class KeycodeNotFoundDlg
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblKeyData = new System.Windows.Forms.Label();
            this.tbKeyData = new System.Windows.Forms.TextBox();
            this.lblKeyCode = new System.Windows.Forms.Label();
            this.tbKeyCode = new System.Windows.Forms.TextBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(340, 20);
            this.lblInfo.Text = "Den indlæste nøgle tilhører ingen person.";
            // 
            // lblKeyData
            // 
            this.lblKeyData.Location = new System.Drawing.Point(12, 43);
            this.lblKeyData.Name = "lblKeyData";
            this.lblKeyData.Size = new System.Drawing.Size(80, 20);
            this.lblKeyData.Text = "Nøgledata";
            // 
            // tbKeyData
            // 
            this.tbKeyData.Location = new System.Drawing.Point(98, 40);
            this.tbKeyData.Name = "tbKeyData";
            this.tbKeyData.ReadOnly = true;
            this.tbKeyData.Size = new System.Drawing.Size(254, 20);
            this.tbKeyData.TabIndex = 0;
            // 
            // lblKeyCode
            // 
            this.lblKeyCode.Location = new System.Drawing.Point(12, 71);
            this.lblKeyCode.Name = "lblKeyCode";
            this.lblKeyCode.Size = new System.Drawing.Size(80, 20);
            this.lblKeyCode.Text = "Nøglekode";
            // 
            // tbKeyCode
            // 
            this.tbKeyCode.Location = new System.Drawing.Point(98, 68);
            this.tbKeyCode.Name = "tbKeyCode";
            this.tbKeyCode.ReadOnly = true;
            this.tbKeyCode.Size = new System.Drawing.Size(254, 20);
            this.tbKeyCode.TabIndex = 1;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(12, 102);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(100, 23);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Kopiér kode";
            this.btnCopy.Click += new System.EventHandler(this.BtnCopyClick);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(277, 102);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            // 
            // KeycodeNotFoundDlg
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(364, 137);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblKeyData);
            this.Controls.Add(this.tbKeyData);
            this.Controls.Add(this.lblKeyCode);
            this.Controls.Add(this.tbKeyCode);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeycodeNotFoundDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ukendt nøgle";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblKeyData;
        private System.Windows.Forms.TextBox tbKeyData;
        private System.Windows.Forms.Label lblKeyCode;
        private System.Windows.Forms.TextBox tbKeyCode;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnOk;
    }
}
