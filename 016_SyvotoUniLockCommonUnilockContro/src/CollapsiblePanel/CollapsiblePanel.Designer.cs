namespace Syvoto.UniLock.Common.UnilockControls.CollapsiblePanel
{
    partial class CollapsiblePanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_CollapsiblePanel;
        private System.Windows.Forms.TableLayoutPanel tlp_Toggleable;
        private System.Windows.Forms.Button b_Toggle;
        private System.Windows.Forms.Label l_Title;
        private System.Windows.Forms.Panel p_ClientArea;
        private System.Windows.Forms.PictureBox pb_Toggle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel p_Title;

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
            this.components = new System.ComponentModel.Container();
            this.tlp_CollapsiblePanel = new System.Windows.Forms.TableLayoutPanel();
            this.b_Toggle = new System.Windows.Forms.Button();
            this.tlp_Toggleable = new System.Windows.Forms.TableLayoutPanel();
            this.p_Title = new System.Windows.Forms.Panel();
            this.l_Title = new System.Windows.Forms.Label();
            this.p_ClientArea = new System.Windows.Forms.Panel();
            this.pb_Toggle = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tlp_CollapsiblePanel.SuspendLayout();
            this.tlp_Toggleable.SuspendLayout();
            this.p_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Toggle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_CollapsiblePanel
            // 
            this.tlp_CollapsiblePanel.AutoSize = true;
            this.tlp_CollapsiblePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_CollapsiblePanel.ColumnCount = 3;
            this.tlp_CollapsiblePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CollapsiblePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CollapsiblePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_CollapsiblePanel.Controls.Add(this.b_Toggle, 0, 0);
            this.tlp_CollapsiblePanel.Controls.Add(this.tlp_Toggleable, 2, 0);
            this.tlp_CollapsiblePanel.Controls.Add(this.pb_Toggle, 1, 0);
            this.tlp_CollapsiblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_CollapsiblePanel.Location = new System.Drawing.Point(0, 0);
            this.tlp_CollapsiblePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_CollapsiblePanel.Name = "tlp_CollapsiblePanel";
            this.tlp_CollapsiblePanel.RowCount = 1;
            this.tlp_CollapsiblePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_CollapsiblePanel.Size = new System.Drawing.Size(150, 150);
            this.tlp_CollapsiblePanel.TabIndex = 0;
            // 
            // b_Toggle
            // 
            this.b_Toggle.Location = new System.Drawing.Point(0, 0);
            this.b_Toggle.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.b_Toggle.Name = "b_Toggle";
            this.b_Toggle.Size = new System.Drawing.Size(24, 24);
            this.b_Toggle.TabIndex = 0;
            this.b_Toggle.UseVisualStyleBackColor = true;
            this.b_Toggle.Click += new System.EventHandler(this.UiOnToggle);
            this.b_Toggle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.UiOnTogglePreviewKeyDown);
            // 
            // tlp_Toggleable
            // 
            this.tlp_Toggleable.AutoSize = true;
            this.tlp_Toggleable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Toggleable.ColumnCount = 1;
            this.tlp_Toggleable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Toggleable.Controls.Add(this.p_Title, 0, 0);
            this.tlp_Toggleable.Controls.Add(this.p_ClientArea, 0, 1);
            this.tlp_Toggleable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Toggleable.Location = new System.Drawing.Point(60, 0);
            this.tlp_Toggleable.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Toggleable.Name = "tlp_Toggleable";
            this.tlp_Toggleable.RowCount = 2;
            this.tlp_Toggleable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Toggleable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Toggleable.Size = new System.Drawing.Size(90, 150);
            this.tlp_Toggleable.TabIndex = 1;
            // 
            // p_Title
            // 
            this.p_Title.AutoSize = true;
            this.p_Title.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_Title.Controls.Add(this.l_Title);
            this.p_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Title.Location = new System.Drawing.Point(0, 0);
            this.p_Title.Margin = new System.Windows.Forms.Padding(0);
            this.p_Title.Name = "p_Title";
            this.p_Title.Size = new System.Drawing.Size(90, 24);
            this.p_Title.TabIndex = 0;
            // 
            // l_Title
            // 
            this.l_Title.AutoSize = true;
            this.l_Title.Location = new System.Drawing.Point(0, 5);
            this.l_Title.Margin = new System.Windows.Forms.Padding(0, 5, 3, 6);
            this.l_Title.Name = "l_Title";
            this.l_Title.Size = new System.Drawing.Size(46, 13);
            this.l_Title.TabIndex = 0;
            this.l_Title.Text = "TITLE...";
            // 
            // p_ClientArea
            // 
            this.p_ClientArea.AutoSize = true;
            this.p_ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_ClientArea.Location = new System.Drawing.Point(0, 26);
            this.p_ClientArea.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.p_ClientArea.Name = "p_ClientArea";
            this.p_ClientArea.Size = new System.Drawing.Size(90, 124);
            this.p_ClientArea.TabIndex = 1;
            // 
            // pb_Toggle
            // 
            this.pb_Toggle.Location = new System.Drawing.Point(30, 0);
            this.pb_Toggle.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.pb_Toggle.Name = "pb_Toggle";
            this.pb_Toggle.Size = new System.Drawing.Size(24, 24);
            this.pb_Toggle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_Toggle.TabIndex = 6;
            this.pb_Toggle.TabStop = false;
            this.pb_Toggle.Click += new System.EventHandler(this.UiOnToggle);
            this.pb_Toggle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.UiOnTogglePreviewKeyDown);
            // 
            // CollapsiblePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_CollapsiblePanel);
            this.DoubleBuffered = true;
            this.Name = "CollapsiblePanel";
            this.tlp_CollapsiblePanel.ResumeLayout(false);
            this.tlp_CollapsiblePanel.PerformLayout();
            this.tlp_Toggleable.ResumeLayout(false);
            this.tlp_Toggleable.PerformLayout();
            this.p_Title.ResumeLayout(false);
            this.p_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Toggle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
