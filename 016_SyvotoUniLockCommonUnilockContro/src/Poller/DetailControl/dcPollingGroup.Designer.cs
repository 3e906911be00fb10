using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

using Syvoto.UniLock.Common.Types.PollerClientCommunication;



namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
    {
    partial class dcPollingGroup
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
            this.gb_Polling = new System.Windows.Forms.GroupBox();
            this.tlp_Polling = new System.Windows.Forms.TableLayoutPanel();
            this.cb_PollingLocalities = new System.Windows.Forms.CheckBox();
            this.gb_Polling.SuspendLayout();
            this.tlp_Polling.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_Polling
            // 
            this.gb_Polling.AutoSize = true;
            this.gb_Polling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_Polling.Controls.Add(this.tlp_Polling);
            this.gb_Polling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Polling.Location = new System.Drawing.Point(0, 0);
            this.gb_Polling.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.gb_Polling.Name = "gb_Polling";
            this.gb_Polling.Padding = new System.Windows.Forms.Padding(6, 12, 6, 9);
            this.gb_Polling.Size = new System.Drawing.Size(532, 237);
            this.gb_Polling.TabIndex = 4;
            this.gb_Polling.TabStop = false;
            this.gb_Polling.Text = "Polling";
            // 
            // tlp_Polling
            // 
            this.tlp_Polling.AutoSize = true;
            this.tlp_Polling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Polling.ColumnCount = 1;
            this.tlp_Polling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Polling.Controls.Add(this.cb_PollingLocalities, 0, 0);
            this.tlp_Polling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Polling.Location = new System.Drawing.Point(6, 25);
            this.tlp_Polling.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Polling.Name = "tlp_Polling";
            this.tlp_Polling.RowCount = 1;
            this.tlp_Polling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Polling.Size = new System.Drawing.Size(520, 203);
            this.tlp_Polling.TabIndex = 0;
            // 
            // cb_PollingLocalities
            // 
            this.cb_PollingLocalities.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_PollingLocalities.AutoSize = true;
            this.cb_PollingLocalities.Location = new System.Drawing.Point(3, 93);
            this.cb_PollingLocalities.Name = "cb_PollingLocalities";
            this.cb_PollingLocalities.Size = new System.Drawing.Size(514, 17);
            this.cb_PollingLocalities.TabIndex = 0;
            this.cb_PollingLocalities.Text = "Poller lokaliteter i denne gruppe";
            this.cb_PollingLocalities.UseVisualStyleBackColor = true;
            this.cb_PollingLocalities.Click += new System.EventHandler(this.cb_PollingLocalities_Click);
            // 
            // dcPollingGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_Polling);
            this.Name = "dcPollingGroup";
            this.Size = new System.Drawing.Size(532, 237);
            this.gb_Polling.ResumeLayout(false);
            this.gb_Polling.PerformLayout();
            this.tlp_Polling.ResumeLayout(false);
            this.tlp_Polling.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private System.Windows.Forms.GroupBox gb_Polling;
        private System.Windows.Forms.TableLayoutPanel tlp_Polling;
        private System.Windows.Forms.CheckBox cb_PollingLocalities;
        }
    }
