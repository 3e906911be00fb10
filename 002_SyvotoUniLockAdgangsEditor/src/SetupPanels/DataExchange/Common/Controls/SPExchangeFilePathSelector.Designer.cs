namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    partial class SPExchangeFilePathSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbFilePathSelector = new System.Windows.Forms.GroupBox();
            this.tb_Filename = new System.Windows.Forms.TextBox();
            this.l_FileName = new System.Windows.Forms.Label();
            this.fsv_FilePath = new Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator();
            this.l_FileTypes = new System.Windows.Forms.Label();
            this.gbFilePathSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilePathSelector
            // 
            this.gbFilePathSelector.Controls.Add(this.l_FileTypes);
            this.gbFilePathSelector.Controls.Add(this.tb_Filename);
            this.gbFilePathSelector.Controls.Add(this.l_FileName);
            this.gbFilePathSelector.Controls.Add(this.fsv_FilePath);
            this.gbFilePathSelector.Location = new System.Drawing.Point(0, 0);
            this.gbFilePathSelector.Margin = new System.Windows.Forms.Padding(0);
            this.gbFilePathSelector.Name = "gbFilePathSelector";
            this.gbFilePathSelector.Size = new System.Drawing.Size(530, 189);
            this.gbFilePathSelector.TabIndex = 0;
            this.gbFilePathSelector.TabStop = false;
            this.gbFilePathSelector.Text = "Valg af filplacering";
            // 
            // tb_Filename
            // 
            this.tb_Filename.Location = new System.Drawing.Point(54, 159);
            this.tb_Filename.Name = "tb_Filename";
            this.tb_Filename.Size = new System.Drawing.Size(197, 20);
            this.tb_Filename.TabIndex = 2;
            this.tb_Filename.TextChanged += new System.EventHandler(this.UiOnFilenameChanged);
            // 
            // l_FileName
            // 
            this.l_FileName.AutoSize = true;
            this.l_FileName.Location = new System.Drawing.Point(7, 162);
            this.l_FileName.Name = "l_FileName";
            this.l_FileName.Size = new System.Drawing.Size(44, 13);
            this.l_FileName.TabIndex = 1;
            this.l_FileName.Text = "Filnavn:";
            // 
            // fsv_FilePath
            // 
            this.fsv_FilePath.AutoSize = true;
            this.fsv_FilePath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fsv_FilePath.FolderBrowserDescription = null;
            this.fsv_FilePath.Header = "Mappe:";
            this.fsv_FilePath.Location = new System.Drawing.Point(7, 29);
            this.fsv_FilePath.Name = "fsv_FilePath";
            this.fsv_FilePath.Size = new System.Drawing.Size(465, 120);
            this.fsv_FilePath.TabIndex = 0;
            this.fsv_FilePath.UseDefaultChanged += new System.EventHandler<System.EventArgs>(this.UiOnUseDefaultChanged);
            this.fsv_FilePath.FolderChanged += new System.EventHandler<System.EventArgs>(this.UiOnFolderChanged);
            this.fsv_FilePath.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
            this.fsv_FilePath.BrowseFolders += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.BrowseFoldersEventArgs>(this.UiOnBrowseFolders);
            // 
            // l_FileTypes
            // 
            this.l_FileTypes.AutoSize = true;
            this.l_FileTypes.Location = new System.Drawing.Point(258, 162);
            this.l_FileTypes.Name = "l_FileTypes";
            this.l_FileTypes.Size = new System.Drawing.Size(0, 13);
            this.l_FileTypes.TabIndex = 3;
            // 
            // SPExchangeFilePathSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gbFilePathSelector);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPExchangeFilePathSelector";
            this.Size = new System.Drawing.Size(530, 189);
            this.gbFilePathSelector.ResumeLayout(false);
            this.gbFilePathSelector.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFilePathSelector;
        protected System.Windows.Forms.Label l_FileName;
        private System.Windows.Forms.TextBox tb_Filename;
        private Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator fsv_FilePath;
        private System.Windows.Forms.Label l_FileTypes;
    }
}
