using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.EditControl;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    partial class ForcedSecurityLevel
    {
        protected Label l_SecurityLevel;
        protected Label l_Input;
        protected CheckBox cb_Enabled;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private SecurityLevel u_SecurityLevel;
        private TriggerInput u_TriggerInput;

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
            this.gb_ForcedSecurityLevel = new System.Windows.Forms.GroupBox();
            this.tlp_ForcedSecurityLevel = new System.Windows.Forms.TableLayoutPanel();
            this.cb_Enabled = new System.Windows.Forms.CheckBox();
            this.l_Input = new System.Windows.Forms.Label();
            this.l_SecurityLevel = new System.Windows.Forms.Label();
            this.u_TriggerInput = new TriggerInput();
            this.u_SecurityLevel = new SecurityLevel();
            this.gb_ForcedSecurityLevel.SuspendLayout();
            this.tlp_ForcedSecurityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_ForcedSecurityLevel
            // 
            this.gb_ForcedSecurityLevel.AutoSize = true;
            this.gb_ForcedSecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_ForcedSecurityLevel.Controls.Add(this.tlp_ForcedSecurityLevel);
            this.gb_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ForcedSecurityLevel.Location = new System.Drawing.Point(0, 0);
            this.gb_ForcedSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.gb_ForcedSecurityLevel.Name = "gb_ForcedSecurityLevel";
            this.gb_ForcedSecurityLevel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gb_ForcedSecurityLevel.Size = new System.Drawing.Size(459, 75);
            this.gb_ForcedSecurityLevel.TabIndex = 0;
            this.gb_ForcedSecurityLevel.TabStop = false;
            // 
            // tlp_ForcedSecurityLevel
            // 
            this.tlp_ForcedSecurityLevel.AutoSize = true;
            this.tlp_ForcedSecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_ForcedSecurityLevel.ColumnCount = 3;
            this.tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_ForcedSecurityLevel.Controls.Add(this.cb_Enabled, 0, 0);
            this.tlp_ForcedSecurityLevel.Controls.Add(this.l_Input, 0, 0);
            this.tlp_ForcedSecurityLevel.Controls.Add(this.l_SecurityLevel, 0, 1);
            this.tlp_ForcedSecurityLevel.Controls.Add(this.u_TriggerInput, 2, 0);
            this.tlp_ForcedSecurityLevel.Controls.Add(this.u_SecurityLevel, 2, 1);
            this.tlp_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_ForcedSecurityLevel.Location = new System.Drawing.Point(3, 13);
            this.tlp_ForcedSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_ForcedSecurityLevel.Name = "tlp_ForcedSecurityLevel";
            this.tlp_ForcedSecurityLevel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.tlp_ForcedSecurityLevel.RowCount = 2;
            this.tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ForcedSecurityLevel.Size = new System.Drawing.Size(453, 59);
            this.tlp_ForcedSecurityLevel.TabIndex = 0;
            // 
            // cb_Enabled
            // 
            this.cb_Enabled.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cb_Enabled.AutoSize = true;
            this.cb_Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_Enabled.Location = new System.Drawing.Point(98, 6);
            this.cb_Enabled.Name = "cb_Enabled";
            this.cb_Enabled.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.cb_Enabled.Size = new System.Drawing.Size(25, 14);
            this.cb_Enabled.TabIndex = 1;
            this.cb_Enabled.UseVisualStyleBackColor = true;
            this.cb_Enabled.CheckedChanged += new System.EventHandler(this.UiOnEnabledChanged);
            // 
            // l_Input
            // 
            this.l_Input.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Input.AutoSize = true;
            this.l_Input.Location = new System.Drawing.Point(0, 0);
            this.l_Input.Margin = new System.Windows.Forms.Padding(0);
            this.l_Input.Name = "l_Input";
            this.l_Input.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.l_Input.Size = new System.Drawing.Size(49, 27);
            this.l_Input.TabIndex = 0;
            this.l_Input.Text = "Indgang:";
            // 
            // l_SecurityLevel
            // 
            this.l_SecurityLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_SecurityLevel.AutoSize = true;
            this.l_SecurityLevel.Location = new System.Drawing.Point(0, 27);
            this.l_SecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.l_SecurityLevel.Name = "l_SecurityLevel";
            this.l_SecurityLevel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.l_SecurityLevel.Size = new System.Drawing.Size(95, 27);
            this.l_SecurityLevel.TabIndex = 3;
            this.l_SecurityLevel.Text = "Sikkerhedsniveau:";
            // 
            // u_TriggerInput
            // 
            this.u_TriggerInput.AutoSize = true;
            this.u_TriggerInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.u_TriggerInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.u_TriggerInput.Location = new System.Drawing.Point(126, 0);
            this.u_TriggerInput.Margin = new System.Windows.Forms.Padding(0);
            this.u_TriggerInput.Name = "u_TriggerInput";
            this.u_TriggerInput.Size = new System.Drawing.Size(327, 27);
            this.u_TriggerInput.TabIndex = 2;
            // 
            // u_SecurityLevel
            // 
            this.u_SecurityLevel.AutoSize = true;
            this.u_SecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.u_SecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.u_SecurityLevel.IncludeMasterKeysOnly = true;
            this.u_SecurityLevel.Location = new System.Drawing.Point(126, 27);
            this.u_SecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.u_SecurityLevel.Name = "u_SecurityLevel";
            this.u_SecurityLevel.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.u_SecurityLevel.Size = new System.Drawing.Size(327, 27);
            this.u_SecurityLevel.TabIndex = 4;
            // 
            // ForcedSecurityLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_ForcedSecurityLevel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "ForcedSecurityLevel";
            this.Size = new System.Drawing.Size(459, 75);
            this.gb_ForcedSecurityLevel.ResumeLayout(false);
            this.gb_ForcedSecurityLevel.PerformLayout();
            this.tlp_ForcedSecurityLevel.ResumeLayout(false);
            this.tlp_ForcedSecurityLevel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_ForcedSecurityLevel;
        private System.Windows.Forms.TableLayoutPanel tlp_ForcedSecurityLevel;
    }
}
