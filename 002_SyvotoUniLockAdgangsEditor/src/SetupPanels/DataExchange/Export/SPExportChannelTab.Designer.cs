namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export
{
    partial class SPExportChannelTab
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
            this.paCustomValues = new System.Windows.Forms.Panel();
            this.cbChannelActive = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.spExchangeChannelSelector1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeChannelSelector();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // paCustomValues
            // 
            this.paCustomValues.AutoSize = true;
            this.paCustomValues.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paCustomValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paCustomValues.Location = new System.Drawing.Point(7, 85);
            this.paCustomValues.Margin = new System.Windows.Forms.Padding(7, 0, 7, 15);
            this.paCustomValues.Name = "paCustomValues";
            this.paCustomValues.Size = new System.Drawing.Size(530, 485);
            this.paCustomValues.TabIndex = 2;
            // 
            // cbChannelActive
            // 
            this.cbChannelActive.AutoSize = true;
            this.cbChannelActive.Location = new System.Drawing.Point(15, 15);
            this.cbChannelActive.Margin = new System.Windows.Forms.Padding(15, 15, 0, 12);
            this.cbChannelActive.Name = "cbChannelActive";
            this.cbChannelActive.OverrideDisabledStyle = true;
            this.cbChannelActive.Size = new System.Drawing.Size(50, 17);
            this.cbChannelActive.TabIndex = 0;
            this.cbChannelActive.Text = "Aktiv";
            this.cbChannelActive.UseVisualStyleBackColor = true;
            this.cbChannelActive.CheckedChanged += new System.EventHandler(this.UiOnActiveChanged);
            // 
            // spExchangeChannelSelector1
            // 
            this.spExchangeChannelSelector1.AutoSize = true;
            this.spExchangeChannelSelector1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExchangeChannelSelector1.ChannelSelectorEnabled = true;
            this.spExchangeChannelSelector1.HeaderText = "Kanal type:";
            this.spExchangeChannelSelector1.Location = new System.Drawing.Point(12, 44);
            this.spExchangeChannelSelector1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 18);
            this.spExchangeChannelSelector1.Name = "spExchangeChannelSelector1";
            this.spExchangeChannelSelector1.ShowUserManualEnabled = false;
            this.spExchangeChannelSelector1.Size = new System.Drawing.Size(500, 23);
            this.spExchangeChannelSelector1.TabIndex = 1;
            this.spExchangeChannelSelector1.SelectedChannelChanged += new System.Action<int>(this.UiOnSelectedChannelChanged);
            this.spExchangeChannelSelector1.ShowHeights += new System.Action(this.UiOnShowHeights);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbChannelActive, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.paCustomValues, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.spExchangeChannelSelector1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(544, 585);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // SPExportChannelTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPExportChannelTab";
            this.Size = new System.Drawing.Size(544, 585);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Syvoto.UniLock.Common.UnilockControls.UlCheckBox cbChannelActive;
        private System.Windows.Forms.Panel paCustomValues;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeChannelSelector spExchangeChannelSelector1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
