namespace Syvoto.UniLock.AdgangsStatistik
{
    using Dundas.Charting.WinControl;

    partial class GridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Chart m_Chart;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button CloseButton;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            this.m_Chart = new Chart();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CloseButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_Chart)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Chart
            // 
            this.m_Chart.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_Chart.BackGradientEndColor = System.Drawing.Color.White;
            this.m_Chart.BackGradientType = GradientType.DiagonalLeft;
            this.m_Chart.BorderLineColor = System.Drawing.Color.Black;
            this.m_Chart.BorderSkin.FrameBackColor = System.Drawing.Color.MediumTurquoise;
            this.m_Chart.BorderSkin.FrameBackGradientEndColor = System.Drawing.Color.Teal;
            this.m_Chart.BorderSkin.PageColor = System.Drawing.SystemColors.Control;
            this.m_Chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chartArea1.AxisY.Title = "Passager";
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BorderColor = System.Drawing.Color.Peru;
            chartArea1.Name = "Default";
            this.m_Chart.ChartAreas.Add(chartArea1);
            this.m_Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.BorderColor = System.Drawing.Color.Black;
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.m_Chart.Legends.Add(legend1);
            this.m_Chart.Location = new System.Drawing.Point(0, 0);
            this.m_Chart.Name = "m_Chart";
            this.m_Chart.Palette = ChartColorPalette.SeaGreen;
            series1.BorderWidth = 2;
            series1.ChartType = "StepLine";
            series1.MarkerBorderWidth = 5;
            series1.MarkerSize = 14;
            series1.Name = "Series1";
            series1.ShadowOffset = 1;
            series1.ValueMembersY = "12";
            series1.ValueMemberX = "2007-05-12";
            series1.XValueType = ChartValueTypes.DateTime;
            series1.YValueType = ChartValueTypes.Double;
            series2.BorderWidth = 2;
            series2.ChartType = "StepLine";
            series2.Name = "Series2";
            series2.ShadowOffset = 1;
            series2.ValueMembersY = "25";
            series2.ValueMemberX = "2007-05-19";
            series2.XValueType = ChartValueTypes.DateTime;
            series2.YValueType = ChartValueTypes.Double;
            this.m_Chart.Series.Add(series1);
            this.m_Chart.Series.Add(series2);
            this.m_Chart.Size = new System.Drawing.Size(797, 487);
            this.m_Chart.SoftShadows = false;
            this.m_Chart.TabIndex = 0;
            this.m_Chart.Text = "chart1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_Chart);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.CloseButton);
            this.splitContainer1.Panel2.Controls.Add(this.PrintButton);
            this.splitContainer1.Size = new System.Drawing.Size(797, 539);
            this.splitContainer1.SplitterDistance = 487;
            this.splitContainer1.TabIndex = 1;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CloseButton.Location = new System.Drawing.Point(401, 13);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Luk";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PrintButton.Location = new System.Drawing.Point(320, 13);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(75, 23);
            this.PrintButton.TabIndex = 0;
            this.PrintButton.Text = "Udskriv";
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.OnPrintButtonClick);
            // 
            // GridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 539);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GridView";
            this.Text = "Belastning";
            this.Load += new System.EventHandler(this.GridView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_Chart)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
