namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    partial class ULForcedSecurityLevel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components                     = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ULForcedSecurityLevel));
            gb_ForcedSecurityLevel = new System.Windows.Forms.GroupBox();
            tlp_ForcedSecurityLevel = new System.Windows.Forms.TableLayoutPanel();
            l_Comment = new System.Windows.Forms.Label();
            cb_Enabled = new System.Windows.Forms.CheckBox();
            flp_ForcedSecurityLevel = new System.Windows.Forms.FlowLayoutPanel();
            u_ForcedSecurityLevel0 = new ForcedSecurityLevel();
            u_ForcedSecurityLevel1 = new ForcedSecurityLevel();
            pb_Annotation = new System.Windows.Forms.PictureBox();
            tt_ForcedSecurityLevel = new System.Windows.Forms.ToolTip(components);
            gb_ForcedSecurityLevel.SuspendLayout();
            tlp_ForcedSecurityLevel.SuspendLayout();
            flp_ForcedSecurityLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pb_Annotation).BeginInit();
            SuspendLayout();
            // 
            // gb_ForcedSecurityLevel
            // 
            gb_ForcedSecurityLevel.AutoSize = true;
            gb_ForcedSecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            gb_ForcedSecurityLevel.Controls.Add(tlp_ForcedSecurityLevel);
            gb_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            gb_ForcedSecurityLevel.Location = new System.Drawing.Point(0, 0);
            gb_ForcedSecurityLevel.Name = "gb_ForcedSecurityLevel";
            gb_ForcedSecurityLevel.Size = new System.Drawing.Size(475, 248);
            gb_ForcedSecurityLevel.TabIndex = 0;
            gb_ForcedSecurityLevel.TabStop = false;
            gb_ForcedSecurityLevel.Text = "Tvangsstyret sikkerhedsniveau";
            // 
            // tlp_ForcedSecurityLevel
            // 
            tlp_ForcedSecurityLevel.AutoSize = true;
            tlp_ForcedSecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlp_ForcedSecurityLevel.ColumnCount = 2;
            tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_ForcedSecurityLevel.Controls.Add(l_Comment, 0, 2);
            tlp_ForcedSecurityLevel.Controls.Add(cb_Enabled, 0, 0);
            tlp_ForcedSecurityLevel.Controls.Add(flp_ForcedSecurityLevel, 0, 1);
            tlp_ForcedSecurityLevel.Controls.Add(pb_Annotation, 1, 0);
            tlp_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            tlp_ForcedSecurityLevel.Location = new System.Drawing.Point(3, 16);
            tlp_ForcedSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            tlp_ForcedSecurityLevel.Name = "tlp_ForcedSecurityLevel";
            tlp_ForcedSecurityLevel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            tlp_ForcedSecurityLevel.RowCount = 3;
            tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlp_ForcedSecurityLevel.Size = new System.Drawing.Size(469, 229);
            tlp_ForcedSecurityLevel.TabIndex = 0;
            // 
            // l_Comment
            // 
            l_Comment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            l_Comment.AutoSize = true;
            tlp_ForcedSecurityLevel.SetColumnSpan(l_Comment, 2);
            l_Comment.Location = new System.Drawing.Point(0, 176);
            l_Comment.Margin = new System.Windows.Forms.Padding(0);
            l_Comment.Name = "l_Comment";
            l_Comment.Padding = new System.Windows.Forms.Padding(5, 7, 0, 7);
            l_Comment.Size = new System.Drawing.Size(467, 53);
            l_Comment.TabIndex = 2;
            l_Comment.Text = resources.GetString("l_Comment.Text");
            // 
            // cb_Enabled
            // 
            cb_Enabled.AutoSize = true;
            cb_Enabled.ForeColor = System.Drawing.SystemColors.ControlText;
            cb_Enabled.Location = new System.Drawing.Point(0, 7);
            cb_Enabled.Margin = new System.Windows.Forms.Padding(0);
            cb_Enabled.Name = "cb_Enabled";
            cb_Enabled.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            cb_Enabled.Size = new System.Drawing.Size(70, 17);
            cb_Enabled.TabIndex = 0;
            cb_Enabled.Text = "Anvend";
            cb_Enabled.UseVisualStyleBackColor = true;
            cb_Enabled.CheckedChanged += UiOnEnabledChanged;
            // 
            // flp_ForcedSecurityLevel
            // 
            flp_ForcedSecurityLevel.AutoScroll = true;
            flp_ForcedSecurityLevel.AutoSize = true;
            tlp_ForcedSecurityLevel.SetColumnSpan(flp_ForcedSecurityLevel, 2);
            flp_ForcedSecurityLevel.Controls.Add(u_ForcedSecurityLevel0);
            flp_ForcedSecurityLevel.Controls.Add(u_ForcedSecurityLevel1);
            flp_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            flp_ForcedSecurityLevel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flp_ForcedSecurityLevel.Location = new System.Drawing.Point(0, 24);
            flp_ForcedSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            flp_ForcedSecurityLevel.Name = "flp_ForcedSecurityLevel";
            flp_ForcedSecurityLevel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            flp_ForcedSecurityLevel.Size = new System.Drawing.Size(469, 152);
            flp_ForcedSecurityLevel.TabIndex = 1;
            // 
            // tt_ForcedSecurityLevel
            // 
            tt_ForcedSecurityLevel.AutoPopDelay = 30000;
            tt_ForcedSecurityLevel.InitialDelay = 500;
            tt_ForcedSecurityLevel.ReshowDelay = 100;
            // 
            // u_ForcedSecurityLevel0
            // 
            u_ForcedSecurityLevel0.AutoSize = true;
            u_ForcedSecurityLevel0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            u_ForcedSecurityLevel0.ForeColor = System.Drawing.SystemColors.ControlText;
            u_ForcedSecurityLevel0.Location = new System.Drawing.Point(5, 3);
            u_ForcedSecurityLevel0.Name = "u_ForcedSecurityLevel0";
            u_ForcedSecurityLevel0.SetupId = 0;
            u_ForcedSecurityLevel0.Size = new System.Drawing.Size(459, 75);
            u_ForcedSecurityLevel0.TabIndex = 0;
            // 
            // u_ForcedSecurityLevel1
            // 
            u_ForcedSecurityLevel1.AutoSize = true;
            u_ForcedSecurityLevel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            u_ForcedSecurityLevel1.ForeColor = System.Drawing.SystemColors.ControlText;
            u_ForcedSecurityLevel1.Location = new System.Drawing.Point(470, 3);
            u_ForcedSecurityLevel1.Name = "u_ForcedSecurityLevel1";
            u_ForcedSecurityLevel1.SetupId = 1;
            u_ForcedSecurityLevel1.Size = new System.Drawing.Size(459, 75);
            u_ForcedSecurityLevel1.TabIndex = 1;
            // 
            // pb_Annotation
            // 
            pb_Annotation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            pb_Annotation.Location = new System.Drawing.Point(443, 7);
            pb_Annotation.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            pb_Annotation.Name = "pb_Annotation";
            pb_Annotation.Size = new System.Drawing.Size(16, 16);
            pb_Annotation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pb_Annotation.TabIndex = 7;
            pb_Annotation.TabStop = false;
            pb_Annotation.Visible = false;
            // 
            // ULForcedSecurityLevel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gb_ForcedSecurityLevel);
            Name = "ULForcedSecurityLevel";
            Size = new System.Drawing.Size(475, 248);
            gb_ForcedSecurityLevel.ResumeLayout(false);
            gb_ForcedSecurityLevel.PerformLayout();
            tlp_ForcedSecurityLevel.ResumeLayout(false);
            tlp_ForcedSecurityLevel.PerformLayout();
            flp_ForcedSecurityLevel.ResumeLayout(false);
            flp_ForcedSecurityLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pb_Annotation).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gb_ForcedSecurityLevel;
        private System.Windows.Forms.TableLayoutPanel tlp_ForcedSecurityLevel;
        private System.Windows.Forms.FlowLayoutPanel flp_ForcedSecurityLevel;
        private System.Windows.Forms.PictureBox pb_Annotation;
        private System.Windows.Forms.ToolTip tt_ForcedSecurityLevel;
        protected System.Windows.Forms.CheckBox cb_Enabled;
        protected System.Windows.Forms.Label l_Comment;

        private ForcedSecurityLevel          u_ForcedSecurityLevel0;
        private ForcedSecurityLevel          u_ForcedSecurityLevel1;
    }
}
