using System.ComponentModel;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    partial class SecurityLevel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        protected UniLockComboBox cb_SecurityLevel;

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
            this.components = new System.ComponentModel.Container();
            this.cb_SecurityLevel = new UniLockComboBox(this.components);
            this.tlp_ForcedSecurityLevel = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_ForcedSecurityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_SecurityLevel
            // 
            this.cb_SecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SecurityLevel.DropDownHeight = 190;
            this.cb_SecurityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SecurityLevel.FormattingEnabled = true;
            this.cb_SecurityLevel.IntegralHeight = false;
            this.cb_SecurityLevel.Location = new System.Drawing.Point(0, 0);
            this.cb_SecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.cb_SecurityLevel.Name = "cb_SecurityLevel";
            this.cb_SecurityLevel.Size = new System.Drawing.Size(324, 21);
            this.cb_SecurityLevel.TabIndex = 0;
            this.cb_SecurityLevel.SelectedIndexChanged += new System.EventHandler(this.UiOnSecurityLevelChanged);
            // 
            // tlp_ForcedSecurityLevel
            // 
            this.tlp_ForcedSecurityLevel.AutoSize = true;
            this.tlp_ForcedSecurityLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_ForcedSecurityLevel.ColumnCount = 1;
            this.tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_ForcedSecurityLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_ForcedSecurityLevel.Controls.Add(this.cb_SecurityLevel, 0, 0);
            this.tlp_ForcedSecurityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_ForcedSecurityLevel.Location = new System.Drawing.Point(0, 0);
            this.tlp_ForcedSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_ForcedSecurityLevel.Name = "tlp_ForcedSecurityLevel";
            this.tlp_ForcedSecurityLevel.RowCount = 1;
            this.tlp_ForcedSecurityLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ForcedSecurityLevel.Size = new System.Drawing.Size(324, 21);
            this.tlp_ForcedSecurityLevel.TabIndex = 0;
            // 
            // SecurityLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_ForcedSecurityLevel);
            this.Name = "SecurityLevel";
            this.Size = new System.Drawing.Size(324, 21);
            this.tlp_ForcedSecurityLevel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_ForcedSecurityLevel;
    }
}
