namespace UniLock.Deps
{
    partial class NetInstallUI
    {
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lbStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lbStatus
            this.lbStatus.Location = new System.Drawing.Point(12, 12);
            this.lbStatus.Size = new System.Drawing.Size(360, 20);
            this.lbStatus.Text = "Checking the installed components...";
            // pbProgress
            this.pbProgress.Location = new System.Drawing.Point(12, 38);
            this.pbProgress.Size = new System.Drawing.Size(360, 20);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(297, 68);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // NetInstallUI
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 103);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbStatus, this.pbProgress, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Installing SQL Server components";
            this.ResumeLayout(false);
        }
    }
}
