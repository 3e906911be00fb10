namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    partial class AddNewVideoServer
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
            this.gbKind = new System.Windows.Forms.GroupBox();
            this.rbOnvifManual = new System.Windows.Forms.RadioButton();
            this.rbOnvifSearch = new System.Windows.Forms.RadioButton();
            this.rbMilestone = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbKind.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbKind
            // 
            this.gbKind.Controls.Add(this.rbOnvifManual);
            this.gbKind.Controls.Add(this.rbOnvifSearch);
            this.gbKind.Controls.Add(this.rbMilestone);
            this.gbKind.Location = new System.Drawing.Point(12, 12);
            this.gbKind.Name = "gbKind";
            this.gbKind.Size = new System.Drawing.Size(320, 104);
            this.gbKind.TabIndex = 0;
            this.gbKind.TabStop = false;
            this.gbKind.Text = "Ny videoserver";
            // 
            // rbOnvifManual
            // 
            this.rbOnvifManual.Checked = true;
            this.rbOnvifManual.Location = new System.Drawing.Point(12, 22);
            this.rbOnvifManual.Name = "rbOnvifManual";
            this.rbOnvifManual.Size = new System.Drawing.Size(290, 22);
            this.rbOnvifManual.TabIndex = 1;
            this.rbOnvifManual.TabStop = true;
            this.rbOnvifManual.Text = "Onvif kamera (opret manuelt)";
            // 
            // rbOnvifSearch
            // 
            this.rbOnvifSearch.Location = new System.Drawing.Point(12, 48);
            this.rbOnvifSearch.Name = "rbOnvifSearch";
            this.rbOnvifSearch.Size = new System.Drawing.Size(290, 22);
            this.rbOnvifSearch.TabIndex = 2;
            this.rbOnvifSearch.Text = "Onvif kameraer (søg på netværket)";
            // 
            // rbMilestone
            // 
            this.rbMilestone.Location = new System.Drawing.Point(12, 74);
            this.rbMilestone.Name = "rbMilestone";
            this.rbMilestone.Size = new System.Drawing.Size(290, 22);
            this.rbMilestone.TabIndex = 3;
            this.rbMilestone.Text = "Milestone videoserver";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(176, 126);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Annuller";
            // 
            // AddNewVideoServer
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 161);
            this.Controls.Add(this.gbKind);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewVideoServer";
            this.ShowInTaskbar = false;
            this.Text = "Tilføj videoserver";
            this.gbKind.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbKind;
        private System.Windows.Forms.RadioButton rbOnvifManual;
        private System.Windows.Forms.RadioButton rbOnvifSearch;
        private System.Windows.Forms.RadioButton rbMilestone;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
