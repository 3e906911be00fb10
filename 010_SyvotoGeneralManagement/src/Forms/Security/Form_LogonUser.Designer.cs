namespace Syvoto.General.Management.Forms.Security
{
  partial class Form_LogonUser
  {
    private System.Windows.Forms.Label lbInfo;
    private System.Windows.Forms.Label lbUsername;
    private System.Windows.Forms.Label lbPassword;
    private System.Windows.Forms.TextBox tbUsername;
    private System.Windows.Forms.TextBox tbPassword;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;

    private void InitializeComponent()
    {
      this.lbInfo = new System.Windows.Forms.Label();
      this.lbUsername = new System.Windows.Forms.Label();
      this.lbPassword = new System.Windows.Forms.Label();
      this.tbUsername = new System.Windows.Forms.TextBox();
      this.tbPassword = new System.Windows.Forms.TextBox();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // lbInfo
      this.lbInfo.Location = new System.Drawing.Point(12, 9);
      this.lbInfo.Size = new System.Drawing.Size(300, 40);
      this.lbInfo.Text = "Log on with an account that has access to the remote machine.";
      // lbUsername
      this.lbUsername.Location = new System.Drawing.Point(12, 58);
      this.lbUsername.Size = new System.Drawing.Size(80, 20);
      this.lbUsername.Text = "User name";
      // tbUsername
      this.tbUsername.Location = new System.Drawing.Point(100, 55);
      this.tbUsername.Size = new System.Drawing.Size(212, 20);
      this.tbUsername.TabIndex = 0;
      // lbPassword
      this.lbPassword.Location = new System.Drawing.Point(12, 87);
      this.lbPassword.Size = new System.Drawing.Size(80, 20);
      this.lbPassword.Text = "Password";
      // tbPassword
      this.tbPassword.Location = new System.Drawing.Point(100, 84);
      this.tbPassword.Size = new System.Drawing.Size(212, 20);
      this.tbPassword.TabIndex = 1;
      this.tbPassword.UseSystemPasswordChar = true;
      // btnOk
      this.btnOk.Location = new System.Drawing.Point(156, 118);
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.OnOk);
      // btnCancel
      this.btnCancel.Location = new System.Drawing.Point(237, 118);
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.OnCancel);
      // Form_LogonUser
      this.AcceptButton = this.btnOk;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(324, 153);
      this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbInfo, this.lbUsername, this.tbUsername, this.lbPassword, this.tbPassword, this.btnOk, this.btnCancel });
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Log on";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
