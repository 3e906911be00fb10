namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    partial class UCBase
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
        

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.nudXPos = new System.Windows.Forms.NumericUpDown();
            this.lbAllMeasureIs = new System.Windows.Forms.Label();
            this.lbHeight = new System.Windows.Forms.Label();
            this.lbXPos = new System.Windows.Forms.Label();
            this.gbLocation = new System.Windows.Forms.GroupBox();
            this.nudYPos = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.lbWidth = new System.Windows.Forms.Label();
            this.lbYPos = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).BeginInit();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // cbActive
            // 
            this.cbActive.AutoSize = true;
            this.cbActive.Checked = true;
            this.cbActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActive.Location = new System.Drawing.Point(10, 2);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(50, 17);
            this.cbActive.TabIndex = 98;
            this.cbActive.Text = "Aktiv";
            this.cbActive.UseVisualStyleBackColor = true;
            // 
            // nudXPos
            // 
            this.nudXPos.Location = new System.Drawing.Point(67, 19);
            this.nudXPos.Maximum = new decimal(new int[] {
            860,
            0,
            0,
            0});
            this.nudXPos.Name = "nudXPos";
            this.nudXPos.Size = new System.Drawing.Size(60, 20);
            this.nudXPos.TabIndex = 9;
            this.nudXPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbAllMeasureIs
            // 
            this.lbAllMeasureIs.AutoSize = true;
            this.lbAllMeasureIs.Location = new System.Drawing.Point(286, 58);
            this.lbAllMeasureIs.Name = "lbAllMeasureIs";
            this.lbAllMeasureIs.Size = new System.Drawing.Size(108, 13);
            this.lbAllMeasureIs.TabIndex = 4;
            this.lbAllMeasureIs.Text = "Alle mål er i 1/10 mm.";
            // 
            // lbHeight
            // 
            this.lbHeight.AutoSize = true;
            this.lbHeight.Location = new System.Drawing.Point(147, 53);
            this.lbHeight.Name = "lbHeight";
            this.lbHeight.Size = new System.Drawing.Size(38, 13);
            this.lbHeight.TabIndex = 3;
            this.lbHeight.Text = "Højde:";
            // 
            // lbXPos
            // 
            this.lbXPos.AutoSize = true;
            this.lbXPos.Location = new System.Drawing.Point(13, 21);
            this.lbXPos.Name = "lbXPos";
            this.lbXPos.Size = new System.Drawing.Size(17, 13);
            this.lbXPos.TabIndex = 2;
            this.lbXPos.Text = "X:";
            // 
            // gbLocation
            // 
            this.gbLocation.Controls.Add(this.nudYPos);
            this.gbLocation.Controls.Add(this.nudHeight);
            this.gbLocation.Controls.Add(this.nudWidth);
            this.gbLocation.Controls.Add(this.nudXPos);
            this.gbLocation.Controls.Add(this.lbAllMeasureIs);
            this.gbLocation.Controls.Add(this.lbHeight);
            this.gbLocation.Controls.Add(this.lbXPos);
            this.gbLocation.Controls.Add(this.lbWidth);
            this.gbLocation.Controls.Add(this.lbYPos);
            this.gbLocation.Location = new System.Drawing.Point(0, 34);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.Size = new System.Drawing.Size(400, 82);
            this.gbLocation.TabIndex = 99;
            this.gbLocation.TabStop = false;
            this.gbLocation.Text = "Placering";
            // 
            // nudYPos
            // 
            this.nudYPos.Location = new System.Drawing.Point(191, 19);
            this.nudYPos.Maximum = new decimal(new int[] {
            860,
            0,
            0,
            0});
            this.nudYPos.Name = "nudYPos";
            this.nudYPos.Size = new System.Drawing.Size(60, 20);
            this.nudYPos.TabIndex = 12;
            this.nudYPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(191, 51);
            this.nudHeight.Maximum = new decimal(new int[] {
            860,
            0,
            0,
            0});
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(60, 20);
            this.nudHeight.TabIndex = 11;
            this.nudHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudHeight.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(67, 51);
            this.nudWidth.Maximum = new decimal(new int[] {
            860,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(60, 20);
            this.nudWidth.TabIndex = 10;
            this.nudWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWidth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(13, 53);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(44, 13);
            this.lbWidth.TabIndex = 1;
            this.lbWidth.Text = "Bredde:";
            // 
            // lbYPos
            // 
            this.lbYPos.AutoSize = true;
            this.lbYPos.Location = new System.Drawing.Point(147, 21);
            this.lbYPos.Name = "lbYPos";
            this.lbYPos.Size = new System.Drawing.Size(17, 13);
            this.lbYPos.TabIndex = 0;
            this.lbYPos.Text = "Y:";
            // 
            // UCBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLocation);
            this.Controls.Add(this.cbActive);
            this.Name = "UCBase";
            this.Size = new System.Drawing.Size(400, 150);
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).EndInit();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.Label lbAllMeasureIs;
        private System.Windows.Forms.Label lbHeight;
        private System.Windows.Forms.Label lbXPos;
        public System.Windows.Forms.GroupBox gbLocation;
        private System.Windows.Forms.Label lbWidth;
        private System.Windows.Forms.Label lbYPos;
        public System.Windows.Forms.NumericUpDown nudXPos;
        public System.Windows.Forms.NumericUpDown nudYPos;
        public System.Windows.Forms.NumericUpDown nudHeight;
        public System.Windows.Forms.NumericUpDown nudWidth;
    }
}
