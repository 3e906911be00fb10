namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    partial class DASOrControlPoints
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

        private void InitializeComponent()
        {
            this.gbDASOrControlPoint = new System.Windows.Forms.GroupBox();
            this.rbShowControlPoints = new System.Windows.Forms.RadioButton();
            this.pbControlPoints = new System.Windows.Forms.PictureBox();
            this.rbShowDAS = new System.Windows.Forms.RadioButton();
            this.pbDAS = new System.Windows.Forms.PictureBox();
            this.gbDASOrControlPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbControlPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDAS)).BeginInit();
            this.SuspendLayout();
            // 
            // gbDASOrControlPoint
            // 
            this.gbDASOrControlPoint.Controls.Add(this.rbShowControlPoints);
            this.gbDASOrControlPoint.Controls.Add(this.pbControlPoints);
            this.gbDASOrControlPoint.Controls.Add(this.rbShowDAS);
            this.gbDASOrControlPoint.Controls.Add(this.pbDAS);
            this.gbDASOrControlPoint.Location = new System.Drawing.Point(0, 0);
            this.gbDASOrControlPoint.Name = "gbDASOrControlPoint";
            this.gbDASOrControlPoint.Size = new System.Drawing.Size(242, 53);
            this.gbDASOrControlPoint.TabIndex = 6;
            this.gbDASOrControlPoint.TabStop = false;
            // 
            // rbShowControlPoints
            // 
            this.rbShowControlPoints.AutoSize = true;
            this.rbShowControlPoints.Location = new System.Drawing.Point(143, 21);
            this.rbShowControlPoints.Name = "rbShowControlPoints";
            this.rbShowControlPoints.Size = new System.Drawing.Size(87, 17);
            this.rbShowControlPoints.TabIndex = 0;
            this.rbShowControlPoints.Text = "Vis k-punkter";
            this.rbShowControlPoints.UseVisualStyleBackColor = true;
            this.rbShowControlPoints.CheckedChanged += new System.EventHandler(this.RbCheckedChanged);
            // 
            // pbControlPoints
            // 
            this.pbControlPoints.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.ControlPoint;
            this.pbControlPoints.Location = new System.Drawing.Point(121, 21);
            this.pbControlPoints.Name = "pbControlPoints";
            this.pbControlPoints.Size = new System.Drawing.Size(16, 16);
            this.pbControlPoints.TabIndex = 3;
            this.pbControlPoints.TabStop = false;
            // 
            // rbShowDAS
            // 
            this.rbShowDAS.AutoSize = true;
            this.rbShowDAS.Checked = true;
            this.rbShowDAS.Location = new System.Drawing.Point(38, 21);
            this.rbShowDAS.Name = "rbShowDAS";
            this.rbShowDAS.Size = new System.Drawing.Size(64, 17);
            this.rbShowDAS.TabIndex = 1;
            this.rbShowDAS.TabStop = true;
            this.rbShowDAS.Text = "Vis DAS";
            this.rbShowDAS.UseVisualStyleBackColor = true;
            this.rbShowDAS.CheckedChanged += new System.EventHandler(this.RbCheckedChanged);
            // 
            // pbDAS
            // 
            this.pbDAS.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.DAS1_16x16;
            this.pbDAS.Location = new System.Drawing.Point(16, 21);
            this.pbDAS.Name = "pbDAS";
            this.pbDAS.Size = new System.Drawing.Size(16, 16);
            this.pbDAS.TabIndex = 2;
            this.pbDAS.TabStop = false;
            // 
            // DASOrControlPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDASOrControlPoint);
            this.Name = "DASOrControlPoints";
            this.Size = new System.Drawing.Size(242, 53);
            this.gbDASOrControlPoint.ResumeLayout(false);
            this.gbDASOrControlPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbControlPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDAS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbControlPoints;
        private System.Windows.Forms.PictureBox pbDAS;
        public System.Windows.Forms.GroupBox gbDASOrControlPoint;
        public System.Windows.Forms.RadioButton rbShowControlPoints;
        public System.Windows.Forms.RadioButton rbShowDAS;
    }
}
