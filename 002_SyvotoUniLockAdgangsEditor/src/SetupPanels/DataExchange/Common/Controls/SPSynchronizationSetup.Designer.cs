namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    partial class SPSynchronizationSetup
    {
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
            this.gbSynchronizationSetup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbEnable = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.lInformation = new System.Windows.Forms.Label();
            this.lTime = new System.Windows.Forms.Label();
            this.lIntervalDays = new System.Windows.Forms.Label();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.udIntervalDays = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbSynchronizationSetup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalDays)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSynchronizationSetup
            // 
            this.gbSynchronizationSetup.AutoSize = true;
            this.gbSynchronizationSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbSynchronizationSetup.Controls.Add(this.tableLayoutPanel1);
            this.gbSynchronizationSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSynchronizationSetup.Location = new System.Drawing.Point(0, 0);
            this.gbSynchronizationSetup.Margin = new System.Windows.Forms.Padding(0);
            this.gbSynchronizationSetup.Name = "gbSynchronizationSetup";
            this.gbSynchronizationSetup.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.gbSynchronizationSetup.Size = new System.Drawing.Size(530, 153);
            this.gbSynchronizationSetup.TabIndex = 0;
            this.gbSynchronizationSetup.TabStop = false;
            this.gbSynchronizationSetup.Text = "Automatisk fuld synkronisering";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbEnable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lInformation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lTime, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lIntervalDays, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dtTime, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.udIntervalDays, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 3, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(514, 116);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbEnable
            // 
            this.cbEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbEnable.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbEnable, 4);
            this.cbEnable.Location = new System.Drawing.Point(0, 5);
            this.cbEnable.Margin = new System.Windows.Forms.Padding(0);
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.OverrideDisabledStyle = true;
            this.cbEnable.Size = new System.Drawing.Size(63, 17);
            this.cbEnable.TabIndex = 0;
            this.cbEnable.Text = "Anvend";
            this.cbEnable.UseVisualStyleBackColor = true;
            this.cbEnable.CheckedChanged += new System.EventHandler(this.UiOnEnableCheckedChanged);
            // 
            // lInformation
            // 
            this.lInformation.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lInformation, 3);
            this.lInformation.Location = new System.Drawing.Point(16, 37);
            this.lInformation.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lInformation.Name = "lInformation";
            this.lInformation.Size = new System.Drawing.Size(59, 13);
            this.lInformation.TabIndex = 2;
            this.lInformation.Text = "Information";
            // 
            // lTime
            // 
            this.lTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lTime.AutoSize = true;
            this.lTime.Location = new System.Drawing.Point(16, 67);
            this.lTime.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lTime.Name = "lTime";
            this.lTime.Size = new System.Drawing.Size(142, 13);
            this.lTime.TabIndex = 8;
            this.lTime.Text = "Tidspunkt for synkronisering:";
            // 
            // lIntervalDays
            // 
            this.lIntervalDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lIntervalDays.AutoSize = true;
            this.lIntervalDays.Location = new System.Drawing.Point(16, 95);
            this.lIntervalDays.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lIntervalDays.Name = "lIntervalDays";
            this.lIntervalDays.Size = new System.Drawing.Size(163, 13);
            this.lIntervalDays.TabIndex = 4;
            this.lIntervalDays.Text = "Antal dage mellem synkronisering";
            // 
            // dtTime
            // 
            this.dtTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtTime.CustomFormat = "HH:mm";
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime.Location = new System.Drawing.Point(182, 64);
            this.dtTime.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = new System.Drawing.Size(52, 20);
            this.dtTime.TabIndex = 3;
            this.dtTime.ValueChanged += new System.EventHandler(this.UiOnTimeValueChanged);
            // 
            // udIntervalDays
            // 
            this.udIntervalDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.udIntervalDays.Location = new System.Drawing.Point(182, 92);
            this.udIntervalDays.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.udIntervalDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udIntervalDays.MinimumSize = new System.Drawing.Size(30, 0);
            this.udIntervalDays.Name = "udIntervalDays";
            this.udIntervalDays.Size = new System.Drawing.Size(52, 20);
            this.udIntervalDays.TabIndex = 5;
            this.udIntervalDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udIntervalDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udIntervalDays.ValueChanged += new System.EventHandler(this.UiOnIntervalDaysValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(237, 95);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "(1-100)";
            // 
            // SPSynchronizationSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSynchronizationSetup);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPSynchronizationSetup";
            this.Size = new System.Drawing.Size(530, 153);
            this.gbSynchronizationSetup.ResumeLayout(false);
            this.gbSynchronizationSetup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSynchronizationSetup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syvoto.UniLock.Common.UnilockControls.UlCheckBox cbEnable;
        private System.Windows.Forms.Label lInformation;
        private System.Windows.Forms.DateTimePicker dtTime;
        private System.Windows.Forms.Label lTime;
        private System.Windows.Forms.NumericUpDown udIntervalDays;
        private System.Windows.Forms.Label lIntervalDays;
        private System.Windows.Forms.Label label1;
    }
}
