using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class UniLockAboutBox
    {
        protected System.Windows.Forms.Button buttonOkUnilockAboutBox;
        protected System.Windows.Forms.PictureBox pictureBoxLogo;
        protected System.Windows.Forms.Label lblAppNameVersion;
        protected System.Windows.Forms.Label lblExpireDate;
        private System.Windows.Forms.TabPage tabPageInstallationssted;
        private System.Windows.Forms.TabPage tabPageLeverandoer;
        protected System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.TabPage tabPageFiler;
        protected System.Windows.Forms.Label labelInstallationssted;
        protected System.Windows.Forms.Label labelLeverandoer;
        protected System.Windows.Forms.ListView listViewFiler;
        private System.Windows.Forms.ColumnHeader columnHeaderLabels;
        private System.Windows.Forms.ColumnHeader columnHeaderValues;
        protected System.Windows.Forms.TabPage tabPageModuler;
        protected System.Windows.Forms.Label lblLicensNumber;
        protected System.Windows.Forms.TabControl tabControl1;
        protected System.Windows.Forms.Label lblRevision;
        protected System.Windows.Forms.Label lblVersionNumber;
        protected System.Windows.Forms.Label lblRevisionNumber;
        protected System.Windows.Forms.DataGridView dgvModules;
        protected System.Windows.Forms.Label lblBuildNumber;
        protected System.Windows.Forms.Label label2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniLockAboutBox));
            this.buttonOkUnilockAboutBox = new System.Windows.Forms.Button();
            this.lblAppNameVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblExpireDate = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInstallationssted = new System.Windows.Forms.TabPage();
            this.labelInstallationssted = new System.Windows.Forms.Label();
            this.tabPageLeverandoer = new System.Windows.Forms.TabPage();
            this.labelLeverandoer = new System.Windows.Forms.Label();
            this.tabPageModuler = new System.Windows.Forms.TabPage();
            this.dgvModules = new System.Windows.Forms.DataGridView();
            this.tabPageFiler = new System.Windows.Forms.TabPage();
            this.listViewFiler = new System.Windows.Forms.ListView();
            this.columnHeaderLabels = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValues = new System.Windows.Forms.ColumnHeader();
            this.lblLicensNumber = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblRevision = new System.Windows.Forms.Label();
            this.lblVersionNumber = new System.Windows.Forms.Label();
            this.lblRevisionNumber = new System.Windows.Forms.Label();
            this.lblBuildNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageInstallationssted.SuspendLayout();
            this.tabPageLeverandoer.SuspendLayout();
            this.tabPageModuler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModules)).BeginInit();
            this.tabPageFiler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOkUnilockAboutBox
            // 
            this.buttonOkUnilockAboutBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkUnilockAboutBox.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOkUnilockAboutBox.Location = new System.Drawing.Point(373, 40);
            this.buttonOkUnilockAboutBox.Name = "buttonOkUnilockAboutBox";
            this.buttonOkUnilockAboutBox.Size = new System.Drawing.Size(115, 23);
            this.buttonOkUnilockAboutBox.TabIndex = 24;
            this.buttonOkUnilockAboutBox.Text = "&OK";
            this.buttonOkUnilockAboutBox.Click += new System.EventHandler(this.OKButtonClick);
            // 
            // lblAppNameVersion
            // 
            this.lblAppNameVersion.AutoSize = true;
            this.lblAppNameVersion.Location = new System.Drawing.Point(103, 13);
            this.lblAppNameVersion.Name = "lblAppNameVersion";
            this.lblAppNameVersion.Size = new System.Drawing.Size(159, 13);
            this.lblAppNameVersion.TabIndex = 26;
            this.lblAppNameVersion.Text = "UniLock Adgangseditor  Version";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(103, 30);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(73, 13);
            this.lblCopyright.TabIndex = 28;
            this.lblCopyright.Text = "labelCopyright";
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoSize = true;
            this.lblExpireDate.Location = new System.Drawing.Point(103, 64);
            this.lblExpireDate.Name = "lblExpireDate";
            this.lblExpireDate.Size = new System.Drawing.Size(81, 13);
            this.lblExpireDate.TabIndex = 29;
            this.lblExpireDate.Text = "labelExpireDate";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageInstallationssted);
            this.tabControl1.Controls.Add(this.tabPageLeverandoer);
            this.tabControl1.Controls.Add(this.tabPageModuler);
            this.tabControl1.Controls.Add(this.tabPageFiler);
            this.tabControl1.Location = new System.Drawing.Point(10, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(485, 285);
            this.tabControl1.TabIndex = 30;
            // 
            // tabPageInstallationssted
            // 
            this.tabPageInstallationssted.Controls.Add(this.labelInstallationssted);
            this.tabPageInstallationssted.Location = new System.Drawing.Point(4, 22);
            this.tabPageInstallationssted.Name = "tabPageInstallationssted";
            this.tabPageInstallationssted.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInstallationssted.Size = new System.Drawing.Size(477, 259);
            this.tabPageInstallationssted.TabIndex = 0;
            this.tabPageInstallationssted.Text = "Installationssted";
            this.tabPageInstallationssted.UseVisualStyleBackColor = true;
            // 
            // labelInstallationssted
            // 
            this.labelInstallationssted.AutoSize = true;
            this.labelInstallationssted.Location = new System.Drawing.Point(3, 3);
            this.labelInstallationssted.Name = "labelInstallationssted";
            this.labelInstallationssted.Size = new System.Drawing.Size(104, 13);
            this.labelInstallationssted.TabIndex = 0;
            this.labelInstallationssted.Text = "labelInstallationssted";
            // 
            // tabPageLeverandoer
            // 
            this.tabPageLeverandoer.Controls.Add(this.labelLeverandoer);
            this.tabPageLeverandoer.Location = new System.Drawing.Point(4, 22);
            this.tabPageLeverandoer.Name = "tabPageLeverandoer";
            this.tabPageLeverandoer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLeverandoer.Size = new System.Drawing.Size(477, 259);
            this.tabPageLeverandoer.TabIndex = 1;
            this.tabPageLeverandoer.Text = "Leverandør";
            this.tabPageLeverandoer.UseVisualStyleBackColor = true;
            // 
            // labelLeverandoer
            // 
            this.labelLeverandoer.AutoSize = true;
            this.labelLeverandoer.Location = new System.Drawing.Point(3, 3);
            this.labelLeverandoer.Name = "labelLeverandoer";
            this.labelLeverandoer.Size = new System.Drawing.Size(89, 13);
            this.labelLeverandoer.TabIndex = 0;
            this.labelLeverandoer.Text = "labelLeverandoer";
            // 
            // tabPageModuler
            // 
            this.tabPageModuler.Controls.Add(this.dgvModules);
            this.tabPageModuler.Location = new System.Drawing.Point(4, 22);
            this.tabPageModuler.Name = "tabPageModuler";
            this.tabPageModuler.Size = new System.Drawing.Size(477, 259);
            this.tabPageModuler.TabIndex = 2;
            this.tabPageModuler.Text = "Moduler";
            this.tabPageModuler.UseVisualStyleBackColor = true;
            // 
            // dgvModules
            // 
            this.dgvModules.AllowUserToAddRows = false;
            this.dgvModules.AllowUserToDeleteRows = false;
            this.dgvModules.AllowUserToResizeColumns = false;
            this.dgvModules.AllowUserToResizeRows = false;
            this.dgvModules.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvModules.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModules.CausesValidation = false;
            this.dgvModules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModules.ColumnHeadersVisible = false;
            this.dgvModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvModules.Location = new System.Drawing.Point(0, 0);
            this.dgvModules.MultiSelect = false;
            this.dgvModules.Name = "dgvModules";
            this.dgvModules.ReadOnly = true;
            this.dgvModules.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvModules.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvModules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModules.ShowCellErrors = false;
            this.dgvModules.ShowEditingIcon = false;
            this.dgvModules.ShowRowErrors = false;
            this.dgvModules.Size = new System.Drawing.Size(477, 259);
            this.dgvModules.TabIndex = 0;
            // 
            // tabPageFiler
            // 
            this.tabPageFiler.Controls.Add(this.listViewFiler);
            this.tabPageFiler.Location = new System.Drawing.Point(4, 22);
            this.tabPageFiler.Name = "tabPageFiler";
            this.tabPageFiler.Size = new System.Drawing.Size(477, 259);
            this.tabPageFiler.TabIndex = 3;
            this.tabPageFiler.Text = "Filer";
            this.tabPageFiler.UseVisualStyleBackColor = true;
            // 
            // listViewFiler
            // 
            this.listViewFiler.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewFiler.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLabels,
            this.columnHeaderValues});
            this.listViewFiler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFiler.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewFiler.Location = new System.Drawing.Point(0, 0);
            this.listViewFiler.Name = "listViewFiler";
            this.listViewFiler.Size = new System.Drawing.Size(477, 259);
            this.listViewFiler.TabIndex = 0;
            this.listViewFiler.UseCompatibleStateImageBehavior = false;
            this.listViewFiler.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderLabels
            // 
            this.columnHeaderLabels.Width = 103;
            // 
            // columnHeaderValues
            // 
            this.columnHeaderValues.Width = 349;
            // 
            // lblLicensNumber
            // 
            this.lblLicensNumber.AutoSize = true;
            this.lblLicensNumber.Location = new System.Drawing.Point(103, 47);
            this.lblLicensNumber.Name = "lblLicensNumber";
            this.lblLicensNumber.Size = new System.Drawing.Size(97, 13);
            this.lblLicensNumber.TabIndex = 27;
            this.lblLicensNumber.Text = "labelLicensNumber";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLogo.ErrorImage = null;
            this.pictureBoxLogo.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_AccessEditor_48_n_p;
            this.pictureBoxLogo.Location = new System.Drawing.Point(22, 13);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogo.TabIndex = 25;
            this.pictureBoxLogo.TabStop = false;
            // 
            // lblRevision
            // 
            this.lblRevision.AutoSize = true;
            this.lblRevision.Location = new System.Drawing.Point(342, 13);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Size = new System.Drawing.Size(48, 13);
            this.lblRevision.TabIndex = 31;
            this.lblRevision.Text = "Revision";
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.AutoSize = true;
            this.lblVersionNumber.ForeColor = System.Drawing.Color.Blue;
            this.lblVersionNumber.Location = new System.Drawing.Point(258, 13);
            this.lblVersionNumber.Name = "lblVersionNumber";
            this.lblVersionNumber.Size = new System.Drawing.Size(22, 13);
            this.lblVersionNumber.TabIndex = 32;
            this.lblVersionNumber.Text = "2.0";
            // 
            // lblRevisionNumber
            // 
            this.lblRevisionNumber.AutoSize = true;
            this.lblRevisionNumber.ForeColor = System.Drawing.Color.Blue;
            this.lblRevisionNumber.Location = new System.Drawing.Point(386, 13);
            this.lblRevisionNumber.Name = "lblRevisionNumber";
            this.lblRevisionNumber.Size = new System.Drawing.Size(61, 13);
            this.lblRevisionNumber.TabIndex = 33;
            this.lblRevisionNumber.Text = "2008-06-12";
            // 
            // lblBuildNumber
            // 
            this.lblBuildNumber.AutoSize = true;
            this.lblBuildNumber.ForeColor = System.Drawing.Color.Blue;
            this.lblBuildNumber.Location = new System.Drawing.Point(311, 13);
            this.lblBuildNumber.Name = "lblBuildNumber";
            this.lblBuildNumber.Size = new System.Drawing.Size(25, 13);
            this.lblBuildNumber.TabIndex = 35;
            this.lblBuildNumber.Text = "101";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(286, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Build";
            // 
            // UniLockAboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 392);
            this.Controls.Add(this.lblBuildNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblRevisionNumber);
            this.Controls.Add(this.lblVersionNumber);
            this.Controls.Add(this.lblRevision);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblExpireDate);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblLicensNumber);
            this.Controls.Add(this.lblAppNameVersion);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.buttonOkUnilockAboutBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UniLockAboutBox";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UniLockAboutBox";
            this.tabControl1.ResumeLayout(false);
            this.tabPageInstallationssted.ResumeLayout(false);
            this.tabPageInstallationssted.PerformLayout();
            this.tabPageLeverandoer.ResumeLayout(false);
            this.tabPageLeverandoer.PerformLayout();
            this.tabPageModuler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModules)).EndInit();
            this.tabPageFiler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
