namespace Syvoto.UniLock.Common.UnilockControls
{
    partial class ULFolderSelector
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_FolderSelector;
        private System.Windows.Forms.RadioButton rb_UseDefaultFolder;
        private System.Windows.Forms.RadioButton rb_UseCustomFolder;
        private System.Windows.Forms.Button b_BrowseFolders;
        protected System.Windows.Forms.Label l_Folder;
        private System.Windows.Forms.TextBox tb_Folder;
        protected System.Windows.Forms.Label l_Description;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tlp_FolderSelector = new System.Windows.Forms.TableLayoutPanel();
            this.l_Folder = new System.Windows.Forms.Label();
            this.rb_UseDefaultFolder = new System.Windows.Forms.RadioButton();
            this.rb_UseCustomFolder = new System.Windows.Forms.RadioButton();
            this.b_BrowseFolders = new System.Windows.Forms.Button();
            this.tb_Folder = new System.Windows.Forms.TextBox();
            this.l_Description = new System.Windows.Forms.Label();
            this.tlp_FolderSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_FolderSelector
            // 
            this.tlp_FolderSelector.AutoSize = true;
            this.tlp_FolderSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_FolderSelector.ColumnCount = 4;
            this.tlp_FolderSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_FolderSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_FolderSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderSelector.Controls.Add(this.l_Folder, 0, 1);
            this.tlp_FolderSelector.Controls.Add(this.rb_UseDefaultFolder, 1, 0);
            this.tlp_FolderSelector.Controls.Add(this.rb_UseCustomFolder, 2, 0);
            this.tlp_FolderSelector.Controls.Add(this.b_BrowseFolders, 3, 0);
            this.tlp_FolderSelector.Controls.Add(this.tb_Folder, 1, 1);
            this.tlp_FolderSelector.Controls.Add(this.l_Description, 2, 2);
            this.tlp_FolderSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_FolderSelector.Location = new System.Drawing.Point(0, 0);
            this.tlp_FolderSelector.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_FolderSelector.Name = "tlp_FolderSelector";
            this.tlp_FolderSelector.RowCount = 3;
            this.tlp_FolderSelector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderSelector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderSelector.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_FolderSelector.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_FolderSelector.Size = new System.Drawing.Size(465, 66);
            this.tlp_FolderSelector.TabIndex = 0;
            // 
            // l_Folder
            // 
            this.l_Folder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Folder.AutoSize = true;
            this.l_Folder.Location = new System.Drawing.Point(0, 33);
            this.l_Folder.Margin = new System.Windows.Forms.Padding(0, 2, 10, 0);
            this.l_Folder.Name = "l_Folder";
            this.l_Folder.Size = new System.Drawing.Size(43, 13);
            this.l_Folder.TabIndex = 0;
            this.l_Folder.Text = "Mappe:";
            // 
            // rb_UseDefaultFolder
            // 
            this.rb_UseDefaultFolder.AutoSize = true;
            this.rb_UseDefaultFolder.Location = new System.Drawing.Point(53, 3);
            this.rb_UseDefaultFolder.Margin = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.rb_UseDefaultFolder.Name = "rb_UseDefaultFolder";
            this.rb_UseDefaultFolder.Size = new System.Drawing.Size(152, 17);
            this.rb_UseDefaultFolder.TabIndex = 0;
            this.rb_UseDefaultFolder.Text = "Anvend standard placering";
            this.rb_UseDefaultFolder.UseVisualStyleBackColor = true;
            this.rb_UseDefaultFolder.CheckedChanged += new System.EventHandler(this.UiUseDefaultFolder);
            // 
            // rb_UseCustomFolder
            // 
            this.rb_UseCustomFolder.AutoSize = true;
            this.rb_UseCustomFolder.Location = new System.Drawing.Point(215, 3);
            this.rb_UseCustomFolder.Margin = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.rb_UseCustomFolder.Name = "rb_UseCustomFolder";
            this.rb_UseCustomFolder.Size = new System.Drawing.Size(129, 17);
            this.rb_UseCustomFolder.TabIndex = 0;
            this.rb_UseCustomFolder.Text = "Vælg anden placering";
            this.rb_UseCustomFolder.UseVisualStyleBackColor = true;
            this.rb_UseCustomFolder.CheckedChanged += new System.EventHandler(this.UiUseCustomFolder);
            // 
            // b_BrowseFolders
            // 
            this.b_BrowseFolders.Enabled = false;
            this.b_BrowseFolders.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Open_File_or_Folder_16_n_p;
            this.b_BrowseFolders.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b_BrowseFolders.Location = new System.Drawing.Point(377, 0);
            this.b_BrowseFolders.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.b_BrowseFolders.Name = "b_BrowseFolders";
            this.b_BrowseFolders.Size = new System.Drawing.Size(88, 23);
            this.b_BrowseFolders.TabIndex = 0;
            this.b_BrowseFolders.Text = "Gennemse..";
            this.b_BrowseFolders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_BrowseFolders.UseVisualStyleBackColor = true;
            this.b_BrowseFolders.Click += new System.EventHandler(this.UiBrowseFolders);
            // 
            // tb_Folder
            // 
            this.tb_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlp_FolderSelector.SetColumnSpan(this.tb_Folder, 3);
            this.tb_Folder.Location = new System.Drawing.Point(53, 29);
            this.tb_Folder.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Folder.Name = "tb_Folder";
            this.tb_Folder.ReadOnly = true;
            this.tb_Folder.Size = new System.Drawing.Size(412, 20);
            this.tb_Folder.TabIndex = 0;
            this.tb_Folder.TextChanged += new System.EventHandler(this.UiFolderChanged);
            // 
            // l_Description
            // 
            this.l_Description.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.l_Description.AutoSize = true;
            this.tlp_FolderSelector.SetColumnSpan(this.l_Description, 2);
            this.l_Description.Location = new System.Drawing.Point(352, 53);
            this.l_Description.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.l_Description.Name = "l_Description";
            this.l_Description.Size = new System.Drawing.Size(113, 13);
            this.l_Description.TabIndex = 1;
            this.l_Description.Text = "Set fra installations-pc.";
            // 
            // ULFolderSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_FolderSelector);
            this.Name = "ULFolderSelector";
            this.Size = new System.Drawing.Size(465, 66);
            this.tlp_FolderSelector.ResumeLayout(false);
            this.tlp_FolderSelector.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
