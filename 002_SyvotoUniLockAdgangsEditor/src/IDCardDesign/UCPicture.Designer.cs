namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    partial class UCPicture
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbPicture;
        private System.Windows.Forms.GroupBox gbForm;
        private System.Windows.Forms.RadioButton rbEllipse;
        private System.Windows.Forms.RadioButton rbSquare;
        private System.Windows.Forms.Button btFileNamePath;
        private System.Windows.Forms.TextBox tbFileNamePath;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.RadioButton rbPicture;
        private System.Windows.Forms.RadioButton rbFromFile;
        private System.Windows.Forms.Label lbPictureDescription;
        private System.Windows.Forms.Label lbTransperentProcent;
        private System.Windows.Forms.Label lbTransperentMax;
        private System.Windows.Forms.Label lbTransperentMin;
        private System.Windows.Forms.TrackBar tbTransparency;
        private System.Windows.Forms.Label lbTransparency;

        #region Component Designer generated code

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
            this.gbPicture = new System.Windows.Forms.GroupBox();
            this.gbForm = new System.Windows.Forms.GroupBox();
            this.rbEllipse = new System.Windows.Forms.RadioButton();
            this.rbSquare = new System.Windows.Forms.RadioButton();
            this.btFileNamePath = new System.Windows.Forms.Button();
            this.tbFileNamePath = new System.Windows.Forms.TextBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.rbPicture = new System.Windows.Forms.RadioButton();
            this.rbFromFile = new System.Windows.Forms.RadioButton();
            this.lbPictureDescription = new System.Windows.Forms.Label();
            this.lbTransperentProcent = new System.Windows.Forms.Label();
            this.lbTransperentMax = new System.Windows.Forms.Label();
            this.lbTransperentMin = new System.Windows.Forms.Label();
            this.tbTransparency = new System.Windows.Forms.TrackBar();
            this.lbTransparency = new System.Windows.Forms.Label();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.gbPicture.SuspendLayout();
            this.gbForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPicture
            // 
            this.gbPicture.Controls.Add(this.lbTransperentProcent);
            this.gbPicture.Controls.Add(this.gbForm);
            this.gbPicture.Controls.Add(this.lbTransperentMax);
            this.gbPicture.Controls.Add(this.btFileNamePath);
            this.gbPicture.Controls.Add(this.lbTransperentMin);
            this.gbPicture.Controls.Add(this.tbFileNamePath);
            this.gbPicture.Controls.Add(this.tbTransparency);
            this.gbPicture.Controls.Add(this.lbTransparency);
            this.gbPicture.Controls.Add(this.lbFileName);
            this.gbPicture.Controls.Add(this.rbPicture);
            this.gbPicture.Controls.Add(this.rbFromFile);
            this.gbPicture.Controls.Add(this.lbPictureDescription);
            this.gbPicture.Location = new System.Drawing.Point(0, 126);
            this.gbPicture.Name = "gbPicture";
            this.gbPicture.Size = new System.Drawing.Size(400, 266);
            this.gbPicture.TabIndex = 48;
            this.gbPicture.TabStop = false;
            this.gbPicture.Text = "Billede";
            // 
            // gbForm
            // 
            this.gbForm.Controls.Add(this.rbEllipse);
            this.gbForm.Controls.Add(this.rbSquare);
            this.gbForm.Location = new System.Drawing.Point(12, 114);
            this.gbForm.Name = "gbForm";
            this.gbForm.Size = new System.Drawing.Size(201, 48);
            this.gbForm.TabIndex = 70;
            this.gbForm.TabStop = false;
            this.gbForm.Text = "Form";
            // 
            // rbEllipse
            // 
            this.rbEllipse.AutoSize = true;
            this.rbEllipse.Location = new System.Drawing.Point(105, 19);
            this.rbEllipse.Name = "rbEllipse";
            this.rbEllipse.Size = new System.Drawing.Size(55, 17);
            this.rbEllipse.TabIndex = 14;
            this.rbEllipse.Text = "Ellipse";
            this.rbEllipse.UseVisualStyleBackColor = true;
            // 
            // rbSquare
            // 
            this.rbSquare.AutoSize = true;
            this.rbSquare.Checked = true;
            this.rbSquare.Location = new System.Drawing.Point(22, 19);
            this.rbSquare.Name = "rbSquare";
            this.rbSquare.Size = new System.Drawing.Size(66, 17);
            this.rbSquare.TabIndex = 13;
            this.rbSquare.TabStop = true;
            this.rbSquare.Text = "Firkantet";
            this.rbSquare.UseVisualStyleBackColor = true;
            // 
            // btFileNamePath
            // 
            this.btFileNamePath.Enabled = false;
            this.btFileNamePath.Location = new System.Drawing.Point(308, 79);
            this.btFileNamePath.Name = "btFileNamePath";
            this.btFileNamePath.Size = new System.Drawing.Size(69, 23);
            this.btFileNamePath.TabIndex = 68;
            this.btFileNamePath.Text = "Gennemse";
            this.btFileNamePath.UseVisualStyleBackColor = true;
            // 
            // tbFileNamePath
            // 
            this.tbFileNamePath.Enabled = false;
            this.tbFileNamePath.Location = new System.Drawing.Point(75, 82);
            this.tbFileNamePath.Name = "tbFileNamePath";
            this.tbFileNamePath.ReadOnly = true;
            this.tbFileNamePath.Size = new System.Drawing.Size(223, 20);
            this.tbFileNamePath.TabIndex = 67;
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Enabled = false;
            this.lbFileName.Location = new System.Drawing.Point(21, 85);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(44, 13);
            this.lbFileName.TabIndex = 65;
            this.lbFileName.Text = "Filnavn:";
            // 
            // rbPicture
            // 
            this.rbPicture.AutoSize = true;
            this.rbPicture.Checked = true;
            this.rbPicture.Location = new System.Drawing.Point(12, 25);
            this.rbPicture.Name = "rbPicture";
            this.rbPicture.Size = new System.Drawing.Size(88, 17);
            this.rbPicture.TabIndex = 64;
            this.rbPicture.TabStop = true;
            this.rbPicture.Text = "Personbillede";
            this.rbPicture.UseVisualStyleBackColor = true;
            // 
            // rbFromFile
            // 
            this.rbFromFile.AutoSize = true;
            this.rbFromFile.Location = new System.Drawing.Point(12, 52);
            this.rbFromFile.Name = "rbFromFile";
            this.rbFromFile.Size = new System.Drawing.Size(50, 17);
            this.rbFromFile.TabIndex = 63;
            this.rbFromFile.Text = "Fra fil";
            this.rbFromFile.UseVisualStyleBackColor = true;
            // 
            // lbPictureDescription
            // 
            this.lbPictureDescription.AutoSize = true;
            this.lbPictureDescription.Location = new System.Drawing.Point(12, 230);
            this.lbPictureDescription.Name = "lbPictureDescription";
            this.lbPictureDescription.Size = new System.Drawing.Size(285, 26);
            this.lbPictureDescription.TabIndex = 62;
            this.lbPictureDescription.Text = "Billedet strækkes automatisk på begge ledder, så det fylder\r\nområdet ud til ovens" +
    "tående marginer.";
            // 
            // lbTransperentProcent
            // 
            this.lbTransperentProcent.AutoSize = true;
            this.lbTransperentProcent.Location = new System.Drawing.Point(320, 183);
            this.lbTransperentProcent.Name = "lbTransperentProcent";
            this.lbTransperentProcent.Size = new System.Drawing.Size(21, 13);
            this.lbTransperentProcent.TabIndex = 110;
            this.lbTransperentProcent.Text = "0%";
            // 
            // lbTransperentMax
            // 
            this.lbTransperentMax.AutoSize = true;
            this.lbTransperentMax.Location = new System.Drawing.Point(282, 183);
            this.lbTransperentMax.Name = "lbTransperentMax";
            this.lbTransperentMax.Size = new System.Drawing.Size(30, 13);
            this.lbTransperentMax.TabIndex = 109;
            this.lbTransperentMax.Text = "Max.";
            // 
            // lbTransperentMin
            // 
            this.lbTransperentMin.AutoSize = true;
            this.lbTransperentMin.Location = new System.Drawing.Point(93, 183);
            this.lbTransperentMin.Name = "lbTransperentMin";
            this.lbTransperentMin.Size = new System.Drawing.Size(27, 13);
            this.lbTransperentMin.TabIndex = 108;
            this.lbTransperentMin.Text = "Min.";
            // 
            // tbTransparency
            // 
            this.tbTransparency.Location = new System.Drawing.Point(117, 182);
            this.tbTransparency.Maximum = 255;
            this.tbTransparency.Name = "tbTransparency";
            this.tbTransparency.Size = new System.Drawing.Size(166, 45);
            this.tbTransparency.TabIndex = 107;
            this.tbTransparency.TickFrequency = 15;
            // 
            // lbTransparency
            // 
            this.lbTransparency.AutoSize = true;
            this.lbTransparency.Location = new System.Drawing.Point(6, 183);
            this.lbTransparency.Name = "lbTransparency";
            this.lbTransparency.Size = new System.Drawing.Size(67, 13);
            this.lbTransparency.TabIndex = 106;
            this.lbTransparency.Text = "Transparent:";
            // 
            // UCPicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPicture);
            this.Name = "UCPicture";
            this.Size = new System.Drawing.Size(400, 415);
            this.Controls.SetChildIndex(this.gbPicture, 0);
            this.Controls.SetChildIndex(this.gbLocation, 0);
            this.Controls.SetChildIndex(this.cbActive, 0);
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.gbPicture.ResumeLayout(false);
            this.gbPicture.PerformLayout();
            this.gbForm.ResumeLayout(false);
            this.gbForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
