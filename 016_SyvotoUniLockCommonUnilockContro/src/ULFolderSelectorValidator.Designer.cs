namespace Syvoto.UniLock.Common.UnilockControls
{
    partial class ULFolderSelectorValidator
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_FolderSelectorValidator;
        private ULFolderSelector ulFolderSelector;
        private ULFolderAccessibilityValidator ulFolderAccessibilityValidator;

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
            this.tlp_FolderSelectorValidator = new System.Windows.Forms.TableLayoutPanel();
            this.ulFolderSelector = new ULFolderSelector();
            this.ulFolderAccessibilityValidator = new ULFolderAccessibilityValidator();
            this.tlp_FolderSelectorValidator.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_FolderSelectorValidator
            // 
            this.tlp_FolderSelectorValidator.AutoSize = true;
            this.tlp_FolderSelectorValidator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_FolderSelectorValidator.ColumnCount = 1;
            this.tlp_FolderSelectorValidator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_FolderSelectorValidator.Controls.Add(this.ulFolderSelector, 0, 0);
            this.tlp_FolderSelectorValidator.Controls.Add(this.ulFolderAccessibilityValidator, 0, 1);
            this.tlp_FolderSelectorValidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_FolderSelectorValidator.Location = new System.Drawing.Point(0, 0);
            this.tlp_FolderSelectorValidator.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_FolderSelectorValidator.Name = "tlp_FolderSelectorValidator";
            this.tlp_FolderSelectorValidator.RowCount = 2;
            this.tlp_FolderSelectorValidator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderSelectorValidator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderSelectorValidator.Size = new System.Drawing.Size(465, 120);
            this.tlp_FolderSelectorValidator.TabIndex = 0;
            // 
            // ulFolderSelector
            // 
            this.ulFolderSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ulFolderSelector.AutoSize = true;
            this.ulFolderSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ulFolderSelector.FolderBrowserDescription = null;
            this.ulFolderSelector.Header = "Mappe:";
            this.ulFolderSelector.Location = new System.Drawing.Point(0, 0);
            this.ulFolderSelector.Margin = new System.Windows.Forms.Padding(0);
            this.ulFolderSelector.Name = "ulFolderSelector";
            this.ulFolderSelector.Size = new System.Drawing.Size(465, 69);
            this.ulFolderSelector.TabIndex = 0;
            this.ulFolderSelector.UseDefaultChanged += new System.EventHandler<System.EventArgs>(this.UiOnUseDefaultChanged);
            this.ulFolderSelector.FolderChanged += new System.EventHandler<System.EventArgs>(this.UiOnFolderChanged);
            this.ulFolderSelector.BrowseFolders += new System.EventHandler<BrowseFoldersEventArgs>(this.UiOnBrowseFolders);
            // 
            // ulFolderAccessibilityValidator
            // 
            this.ulFolderAccessibilityValidator.AutoSize = true;
            this.ulFolderAccessibilityValidator.Folder = null;
            this.ulFolderAccessibilityValidator.Location = new System.Drawing.Point(0, 69);
            this.ulFolderAccessibilityValidator.Margin = new System.Windows.Forms.Padding(0);
            this.ulFolderAccessibilityValidator.Name = "ulFolderAccessibilityValidator";
            this.ulFolderAccessibilityValidator.Size = new System.Drawing.Size(261, 51);
            this.ulFolderAccessibilityValidator.TabIndex = 0;
            this.ulFolderAccessibilityValidator.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
            // 
            // ULFolderSelectorValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlp_FolderSelectorValidator);
            this.Name = "ULFolderSelectorValidator";
            this.Size = new System.Drawing.Size(465, 120);
            this.tlp_FolderSelectorValidator.ResumeLayout(false);
            this.tlp_FolderSelectorValidator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
