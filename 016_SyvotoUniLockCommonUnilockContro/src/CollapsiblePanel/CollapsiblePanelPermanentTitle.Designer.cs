namespace Syvoto.UniLock.Common.UnilockControls.CollapsiblePanel
{
    partial class CollapsiblePanelPermanentTitle
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_CollapsiblePanel;
        private System.Windows.Forms.Button b_Toggle;
        private System.Windows.Forms.Label l_Title;
        private System.Windows.Forms.Panel p_ClientArea;
        private System.Windows.Forms.PictureBox pb_Toggle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tlp_Title;
        private System.Windows.Forms.Label l_Line;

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
            this.pb_Toggle = new System.Windows.Forms.PictureBox();
            this.p_ClientArea = new System.Windows.Forms.Panel();
            this.tlp_Title = new System.Windows.Forms.TableLayoutPanel();
            this.l_Line = new System.Windows.Forms.Label();
            this.l_Title = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tlp_CollapsiblePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Toggle)).BeginInit();
            this.tlp_Title.SuspendLayout();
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
            this.tlp_CollapsiblePanel.Controls.Add(this.pb_Toggle, 1, 0);
            this.tlp_CollapsiblePanel.Controls.Add(this.p_ClientArea, 2, 1);
            this.tlp_CollapsiblePanel.Controls.Add(this.tlp_Title, 2, 0);
            this.tlp_CollapsiblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_CollapsiblePanel.Location = new System.Drawing.Point(0, 0);
            this.tlp_CollapsiblePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_CollapsiblePanel.Name = "tlp_CollapsiblePanel";
            this.tlp_CollapsiblePanel.RowCount = 2;
            this.tlp_CollapsiblePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_CollapsiblePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_CollapsiblePanel.Size = new System.Drawing.Size(150, 150);
            this.tlp_CollapsiblePanel.TabIndex = 0;
            // 
            // b_Toggle
            // 
            this.b_Toggle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_Toggle.Location = new System.Drawing.Point(0, 0);
            this.b_Toggle.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.b_Toggle.Name = "b_Toggle";
            this.b_Toggle.Size = new System.Drawing.Size(24, 24);
            this.b_Toggle.TabIndex = 0;
            this.b_Toggle.UseVisualStyleBackColor = true;
            this.b_Toggle.Click += new System.EventHandler(this.UiOnToggle);
            this.b_Toggle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.UiOnTogglePreviewKeyDown);
            // 
            // pb_Toggle
            // 
            this.pb_Toggle.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
            // p_ClientArea
            // 
            this.p_ClientArea.AutoSize = true;
            this.p_ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_ClientArea.Location = new System.Drawing.Point(60, 26);
            this.p_ClientArea.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.p_ClientArea.Name = "p_ClientArea";
            this.p_ClientArea.Size = new System.Drawing.Size(90, 124);
            this.p_ClientArea.TabIndex = 2;
            // 
            // tlp_Title
            // 
            this.tlp_Title.AutoSize = true;
            this.tlp_Title.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Title.ColumnCount = 2;
            this.tlp_Title.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Title.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Title.Controls.Add(this.l_Line, 1, 0);
            this.tlp_Title.Controls.Add(this.l_Title, 0, 0);
            this.tlp_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Title.Location = new System.Drawing.Point(60, 0);
            this.tlp_Title.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Title.Name = "tlp_Title";
            this.tlp_Title.RowCount = 1;
            this.tlp_Title.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Title.Size = new System.Drawing.Size(90, 24);
            this.tlp_Title.TabIndex = 1;
            // 
            // l_Line
            // 
            this.l_Line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_Line.BackColor = System.Drawing.SystemColors.ControlText;
            this.l_Line.Location = new System.Drawing.Point(46, 11);
            this.l_Line.Margin = new System.Windows.Forms.Padding(0);
            this.l_Line.Name = "l_Line";
            this.l_Line.Size = new System.Drawing.Size(44, 1);
            this.l_Line.TabIndex = 1;
            // 
            // l_Title
            // 
            this.l_Title.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Title.AutoSize = true;
            this.l_Title.Location = new System.Drawing.Point(0, 5);
            this.l_Title.Margin = new System.Windows.Forms.Padding(0);
            this.l_Title.Name = "l_Title";
            this.l_Title.Size = new System.Drawing.Size(46, 13);
            this.l_Title.TabIndex = 0;
            this.l_Title.Text = "TITLE...";
            // 
            // CollapsiblePanelPermanentTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_CollapsiblePanel);
            this.Name = "CollapsiblePanelPermanentTitle";
            this.tlp_CollapsiblePanel.ResumeLayout(false);
            this.tlp_CollapsiblePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Toggle)).EndInit();
            this.tlp_Title.ResumeLayout(false);
            this.tlp_Title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
