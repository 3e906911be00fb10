namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectOperatorGroups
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
            this.tab_OperatorGroup = new System.Windows.Forms.TabControl();
            this.tpRights = new System.Windows.Forms.TabPage();
            this.dgvRights = new System.Windows.Forms.DataGridView();
            this.colArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAccess = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpMembers = new System.Windows.Forms.TabPage();
            this.lbMembers = new System.Windows.Forms.ListBox();
            this.tpNote = new System.Windows.Forms.TabPage();
            this.textBox_Notat = new System.Windows.Forms.TextBox();
            this.tab_OperatorGroup.SuspendLayout();
            this.tpRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRights)).BeginInit();
            this.tpMembers.SuspendLayout();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_OperatorGroup
            // 
            this.tab_OperatorGroup.Controls.Add(this.tpRights);
            this.tab_OperatorGroup.Controls.Add(this.tpMembers);
            this.tab_OperatorGroup.Controls.Add(this.tpNote);
            this.tab_OperatorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_OperatorGroup.Name = "tab_OperatorGroup";
            this.tab_OperatorGroup.SelectedIndex = 0;
            this.tab_OperatorGroup.TabIndex = 0;
            // 
            // tpRights
            // 
            this.tpRights.Controls.Add(this.dgvRights);
            this.tpRights.Name = "tpRights";
            this.tpRights.Padding = new System.Windows.Forms.Padding(3);
            this.tpRights.Text = "Rettigheder";
            this.tpRights.UseVisualStyleBackColor = true;
            // 
            // dgvRights
            // 
            this.dgvRights.AllowUserToAddRows = false;
            this.dgvRights.AllowUserToDeleteRows = false;
            this.dgvRights.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRights.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colArea, this.colRight, this.colAccess });
            this.dgvRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRights.Name = "dgvRights";
            this.dgvRights.RowHeadersVisible = false;
            this.dgvRights.TabIndex = 1;
            this.dgvRights.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnControlChanged);
            this.dgvRights.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvRightsCurrentCellDirtyStateChanged);
            // 
            // colArea
            // 
            this.colArea.HeaderText = "Område";
            this.colArea.Name = "colArea";
            this.colArea.ReadOnly = true;
            // 
            // colRight
            // 
            this.colRight.HeaderText = "Rettighed";
            this.colRight.Name = "colRight";
            this.colRight.ReadOnly = true;
            // 
            // colAccess
            // 
            this.colAccess.HeaderText = "Adgang";
            this.colAccess.Name = "colAccess";
            // 
            // tpMembers
            // 
            this.tpMembers.Controls.Add(this.lbMembers);
            this.tpMembers.Name = "tpMembers";
            this.tpMembers.Padding = new System.Windows.Forms.Padding(3);
            this.tpMembers.Text = "Operatører";
            this.tpMembers.UseVisualStyleBackColor = true;
            // 
            // lbMembers
            // 
            this.lbMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMembers.Name = "lbMembers";
            this.lbMembers.TabIndex = 2;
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
            this.splitContainer2.Panel2.Controls.Add(this.tab_OperatorGroup);
            // 
            // ObjectOperatorGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Name = "ObjectOperatorGroups";
            this.Text = "Operatørgrupper";
            this.Shown += new System.EventHandler(this.ObjectOperatorGroupsShown);
            this.tab_OperatorGroup.ResumeLayout(false);
            this.tpRights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRights)).EndInit();
            this.tpMembers.ResumeLayout(false);
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab_OperatorGroup;
        private System.Windows.Forms.TabPage tpRights;
        private System.Windows.Forms.DataGridView dgvRights;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRight;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAccess;
        private System.Windows.Forms.TabPage tpMembers;
        private System.Windows.Forms.ListBox lbMembers;
        private System.Windows.Forms.TabPage tpNote;
        private System.Windows.Forms.TextBox textBox_Notat;
    }
}
