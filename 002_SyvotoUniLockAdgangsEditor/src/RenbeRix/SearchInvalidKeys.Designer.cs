namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    partial class SearchInvalidKeys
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
            this.gbKeys = new System.Windows.Forms.GroupBox();
            this.cbNotActive = new System.Windows.Forms.CheckBox();
            this.cbOutsideValidity = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbKeys
            // 
            this.gbKeys.Controls.Add(this.cbNotActive);
            this.gbKeys.Controls.Add(this.cbOutsideValidity);
            this.gbKeys.Location = new System.Drawing.Point(12, 12);
            this.gbKeys.Name = "gbKeys";
            this.gbKeys.Size = new System.Drawing.Size(330, 80);
            this.gbKeys.TabIndex = 0;
            this.gbKeys.TabStop = false;
            this.gbKeys.Text = "Vis nøgler";
            // 
            // cbNotActive
            // 
            this.cbNotActive.Location = new System.Drawing.Point(10, 22);
            this.cbNotActive.Name = "cbNotActive";
            this.cbNotActive.Size = new System.Drawing.Size(300, 22);
            this.cbNotActive.TabIndex = 1;
            this.cbNotActive.Text = "Personer uden aktive nøgler";
            // 
            // cbOutsideValidity
            // 
            this.cbOutsideValidity.Location = new System.Drawing.Point(10, 48);
            this.cbOutsideValidity.Name = "cbOutsideValidity";
            this.cbOutsideValidity.Size = new System.Drawing.Size(300, 22);
            this.cbOutsideValidity.TabIndex = 2;
            this.cbOutsideValidity.Text = "Personer hvis gyldighedsperioder er udløbet";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(186, 104);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Søg";
            this.btnSearch.Click += new System.EventHandler(this.OnSearch);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Annuller";
            // 
            // SearchInvalidKeys
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 139);
            this.Controls.Add(this.gbKeys);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Name = "SearchInvalidKeys";
            this.Text = "Søg efter ugyldige nøgler";
            this.gbKeys.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbKeys;
        private System.Windows.Forms.CheckBox cbNotActive;
        private System.Windows.Forms.CheckBox cbOutsideValidity;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
    }
}
