namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
  public partial class UCText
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
            this.gbText = new System.Windows.Forms.GroupBox();
            this.tbText = new System.Windows.Forms.TextBox();
            this.lbTransperentProcent = new System.Windows.Forms.Label();
            this.lbTransperentMax = new System.Windows.Forms.Label();
            this.lbTransperentMin = new System.Windows.Forms.Label();
            this.gbHorizontalAlign = new System.Windows.Forms.GroupBox();
            this.rbTopAlignHorizontal = new System.Windows.Forms.RadioButton();
            this.rbCenterAlignHorizontal = new System.Windows.Forms.RadioButton();
            this.rbBottomAlignHorizontal = new System.Windows.Forms.RadioButton();
            this.gbVerticalAlign = new System.Windows.Forms.GroupBox();
            this.rbLeftAlignVertical = new System.Windows.Forms.RadioButton();
            this.rbCenterVertical = new System.Windows.Forms.RadioButton();
            this.rbRightAlignVertical = new System.Windows.Forms.RadioButton();
            this.tbTransparency = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.nudTextSize = new System.Windows.Forms.NumericUpDown();
            this.lbTextExplanation = new System.Windows.Forms.Label();
            this.lbTransparency = new System.Windows.Forms.Label();
            this.btPlaceStamdata = new System.Windows.Forms.Button();
            this.cbStamdata = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox();
            this.lbField = new System.Windows.Forms.Label();
            this.cbItalics = new System.Windows.Forms.CheckBox();
            this.cbBold = new System.Windows.Forms.CheckBox();
            this.btColor = new System.Windows.Forms.Button();
            this.lbItalics = new System.Windows.Forms.Label();
            this.lbBold = new System.Windows.Forms.Label();
            this.lbColor = new System.Windows.Forms.Label();
            this.btFont = new System.Windows.Forms.Button();
            this.tbFont = new System.Windows.Forms.TextBox();
            this.lbFont = new System.Windows.Forms.Label();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.gbText.SuspendLayout();
            this.gbHorizontalAlign.SuspendLayout();
            this.gbVerticalAlign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextSize)).BeginInit();
            this.SuspendLayout();
            // 
            // gbText
            // 
            this.gbText.Controls.Add(this.tbText);
            this.gbText.Controls.Add(this.lbTransperentProcent);
            this.gbText.Controls.Add(this.lbTransperentMax);
            this.gbText.Controls.Add(this.lbTransperentMin);
            this.gbText.Controls.Add(this.gbHorizontalAlign);
            this.gbText.Controls.Add(this.gbVerticalAlign);
            this.gbText.Controls.Add(this.tbTransparency);
            this.gbText.Controls.Add(this.label1);
            this.gbText.Controls.Add(this.nudTextSize);
            this.gbText.Controls.Add(this.lbTextExplanation);
            this.gbText.Controls.Add(this.lbTransparency);
            this.gbText.Controls.Add(this.btPlaceStamdata);
            this.gbText.Controls.Add(this.cbStamdata);
            this.gbText.Controls.Add(this.lbField);
            this.gbText.Controls.Add(this.cbItalics);
            this.gbText.Controls.Add(this.cbBold);
            this.gbText.Controls.Add(this.btColor);
            this.gbText.Controls.Add(this.lbItalics);
            this.gbText.Controls.Add(this.lbBold);
            this.gbText.Controls.Add(this.lbColor);
            this.gbText.Controls.Add(this.btFont);
            this.gbText.Controls.Add(this.tbFont);
            this.gbText.Controls.Add(this.lbFont);
            this.gbText.Location = new System.Drawing.Point(0, 127);
            this.gbText.Name = "gbText";
            this.gbText.Size = new System.Drawing.Size(400, 407);
            this.gbText.TabIndex = 0;
            this.gbText.TabStop = false;
            this.gbText.Text = "Tekst";
            // 
            // tbText
            // 
            this.tbText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbText.Location = new System.Drawing.Point(10, 19);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbText.Size = new System.Drawing.Size(380, 80);
            this.tbText.TabIndex = 108;
            this.tbText.TabStop = false;
            // 
            // lbTransperentProcent
            // 
            this.lbTransperentProcent.AutoSize = true;
            this.lbTransperentProcent.Location = new System.Drawing.Point(327, 316);
            this.lbTransperentProcent.Name = "lbTransperentProcent";
            this.lbTransperentProcent.Size = new System.Drawing.Size(21, 13);
            this.lbTransperentProcent.TabIndex = 105;
            this.lbTransperentProcent.Text = "0%";
            // 
            // lbTransperentMax
            // 
            this.lbTransperentMax.AutoSize = true;
            this.lbTransperentMax.Location = new System.Drawing.Point(289, 316);
            this.lbTransperentMax.Name = "lbTransperentMax";
            this.lbTransperentMax.Size = new System.Drawing.Size(30, 13);
            this.lbTransperentMax.TabIndex = 104;
            this.lbTransperentMax.Text = "Max.";
            // 
            // lbTransperentMin
            // 
            this.lbTransperentMin.AutoSize = true;
            this.lbTransperentMin.Location = new System.Drawing.Point(100, 316);
            this.lbTransperentMin.Name = "lbTransperentMin";
            this.lbTransperentMin.Size = new System.Drawing.Size(27, 13);
            this.lbTransperentMin.TabIndex = 103;
            this.lbTransperentMin.Text = "Min.";
            // 
            // gbHorizontalAlign
            // 
            this.gbHorizontalAlign.Controls.Add(this.rbTopAlignHorizontal);
            this.gbHorizontalAlign.Controls.Add(this.rbCenterAlignHorizontal);
            this.gbHorizontalAlign.Controls.Add(this.rbBottomAlignHorizontal);
            this.gbHorizontalAlign.Location = new System.Drawing.Point(154, 208);
            this.gbHorizontalAlign.Name = "gbHorizontalAlign";
            this.gbHorizontalAlign.Size = new System.Drawing.Size(127, 90);
            this.gbHorizontalAlign.TabIndex = 102;
            this.gbHorizontalAlign.TabStop = false;
            this.gbHorizontalAlign.Text = "Tekstjustering lodret";
            // 
            // rbTopAlignHorizontal
            // 
            this.rbTopAlignHorizontal.AutoSize = true;
            this.rbTopAlignHorizontal.Checked = true;
            this.rbTopAlignHorizontal.Location = new System.Drawing.Point(15, 20);
            this.rbTopAlignHorizontal.Name = "rbTopAlignHorizontal";
            this.rbTopAlignHorizontal.Size = new System.Drawing.Size(44, 17);
            this.rbTopAlignHorizontal.TabIndex = 98;
            this.rbTopAlignHorizontal.TabStop = true;
            this.rbTopAlignHorizontal.Text = "Top";
            this.rbTopAlignHorizontal.UseVisualStyleBackColor = true;
            // 
            // rbCenterAlignHorizontal
            // 
            this.rbCenterAlignHorizontal.AutoSize = true;
            this.rbCenterAlignHorizontal.Location = new System.Drawing.Point(15, 43);
            this.rbCenterAlignHorizontal.Name = "rbCenterAlignHorizontal";
            this.rbCenterAlignHorizontal.Size = new System.Drawing.Size(56, 17);
            this.rbCenterAlignHorizontal.TabIndex = 99;
            this.rbCenterAlignHorizontal.Text = "Center";
            this.rbCenterAlignHorizontal.UseVisualStyleBackColor = true;
            // 
            // rbBottomAlignHorizontal
            // 
            this.rbBottomAlignHorizontal.AutoSize = true;
            this.rbBottomAlignHorizontal.Location = new System.Drawing.Point(15, 66);
            this.rbBottomAlignHorizontal.Name = "rbBottomAlignHorizontal";
            this.rbBottomAlignHorizontal.Size = new System.Drawing.Size(50, 17);
            this.rbBottomAlignHorizontal.TabIndex = 100;
            this.rbBottomAlignHorizontal.Text = "Bund";
            this.rbBottomAlignHorizontal.UseVisualStyleBackColor = true;
            // 
            // gbVerticalAlign
            // 
            this.gbVerticalAlign.Controls.Add(this.rbLeftAlignVertical);
            this.gbVerticalAlign.Controls.Add(this.rbCenterVertical);
            this.gbVerticalAlign.Controls.Add(this.rbRightAlignVertical);
            this.gbVerticalAlign.Location = new System.Drawing.Point(13, 208);
            this.gbVerticalAlign.Name = "gbVerticalAlign";
            this.gbVerticalAlign.Size = new System.Drawing.Size(127, 90);
            this.gbVerticalAlign.TabIndex = 101;
            this.gbVerticalAlign.TabStop = false;
            this.gbVerticalAlign.Text = "Tekstjustering vandret";
            // 
            // rbLeftAlignVertical
            // 
            this.rbLeftAlignVertical.AutoSize = true;
            this.rbLeftAlignVertical.Checked = true;
            this.rbLeftAlignVertical.Location = new System.Drawing.Point(14, 21);
            this.rbLeftAlignVertical.Name = "rbLeftAlignVertical";
            this.rbLeftAlignVertical.Size = new System.Drawing.Size(61, 17);
            this.rbLeftAlignVertical.TabIndex = 81;
            this.rbLeftAlignVertical.TabStop = true;
            this.rbLeftAlignVertical.Text = "Venstre";
            this.rbLeftAlignVertical.UseVisualStyleBackColor = true;
            // 
            // rbCenterVertical
            // 
            this.rbCenterVertical.AutoSize = true;
            this.rbCenterVertical.Location = new System.Drawing.Point(14, 44);
            this.rbCenterVertical.Name = "rbCenterVertical";
            this.rbCenterVertical.Size = new System.Drawing.Size(56, 17);
            this.rbCenterVertical.TabIndex = 82;
            this.rbCenterVertical.Text = "Center";
            this.rbCenterVertical.UseVisualStyleBackColor = true;
            // 
            // rbRightAlignVertical
            // 
            this.rbRightAlignVertical.AutoSize = true;
            this.rbRightAlignVertical.Location = new System.Drawing.Point(14, 67);
            this.rbRightAlignVertical.Name = "rbRightAlignVertical";
            this.rbRightAlignVertical.Size = new System.Drawing.Size(50, 17);
            this.rbRightAlignVertical.TabIndex = 83;
            this.rbRightAlignVertical.Text = "Højre";
            this.rbRightAlignVertical.UseVisualStyleBackColor = true;
            // 
            // tbTransparency
            // 
            this.tbTransparency.Location = new System.Drawing.Point(124, 315);
            this.tbTransparency.Maximum = 255;
            this.tbTransparency.Name = "tbTransparency";
            this.tbTransparency.Size = new System.Drawing.Size(166, 45);
            this.tbTransparency.TabIndex = 96;
            this.tbTransparency.TickFrequency = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(257, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 95;
            this.label1.Text = "Fontstørrelse:";
            // 
            // nudTextSize
            // 
            this.nudTextSize.Location = new System.Drawing.Point(337, 175);
            this.nudTextSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTextSize.Name = "nudTextSize";
            this.nudTextSize.Size = new System.Drawing.Size(43, 20);
            this.nudTextSize.TabIndex = 94;
            this.nudTextSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTextSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lbTextExplanation
            // 
            this.lbTextExplanation.AutoSize = true;
            this.lbTextExplanation.Location = new System.Drawing.Point(13, 361);
            this.lbTextExplanation.Name = "lbTextExplanation";
            this.lbTextExplanation.Size = new System.Drawing.Size(365, 39);
            this.lbTextExplanation.TabIndex = 89;
            this.lbTextExplanation.Text = "Det er muligt at kombinere almindelig tekst og variabel tekst som fx\r\nstamdatafel" +
                "ter. Variabel tekst angives med [Feltnavn]. Felterne udfyldes med\r\nde aktuelle te" +
                "kster på print tidspunktet.";
            // 
            // lbTransparency
            // 
            this.lbTransparency.AutoSize = true;
            this.lbTransparency.Location = new System.Drawing.Point(13, 316);
            this.lbTransparency.Name = "lbTransparency";
            this.lbTransparency.Size = new System.Drawing.Size(67, 13);
            this.lbTransparency.TabIndex = 87;
            this.lbTransparency.Text = "Transparent:";
            // 
            // btPlaceStamdata
            // 
            this.btPlaceStamdata.Location = new System.Drawing.Point(246, 114);
            this.btPlaceStamdata.Name = "btPlaceStamdata";
            this.btPlaceStamdata.Size = new System.Drawing.Size(60, 23);
            this.btPlaceStamdata.TabIndex = 86;
            this.btPlaceStamdata.Text = "Indsæt";
            this.btPlaceStamdata.UseVisualStyleBackColor = true;
            // 
            // cbStamdata
            // 
            this.cbStamdata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStamdata.FormattingEnabled = true;
            this.cbStamdata.Location = new System.Drawing.Point(50, 114);
            this.cbStamdata.Name = "cbStamdata";
            this.cbStamdata.Size = new System.Drawing.Size(186, 21);
            this.cbStamdata.TabIndex = 85;
            // 
            // lbField
            // 
            this.lbField.AutoSize = true;
            this.lbField.Location = new System.Drawing.Point(13, 117);
            this.lbField.Name = "lbField";
            this.lbField.Size = new System.Drawing.Size(27, 13);
            this.lbField.TabIndex = 84;
            this.lbField.Text = "Felt:";
            // 
            // cbItalics
            // 
            this.cbItalics.AutoSize = true;
            this.cbItalics.Location = new System.Drawing.Point(222, 177);
            this.cbItalics.Name = "cbItalics";
            this.cbItalics.Size = new System.Drawing.Size(15, 14);
            this.cbItalics.TabIndex = 79;
            this.cbItalics.UseVisualStyleBackColor = true;
            // 
            // cbBold
            // 
            this.cbBold.AutoSize = true;
            this.cbBold.Location = new System.Drawing.Point(138, 177);
            this.cbBold.Name = "cbBold";
            this.cbBold.Size = new System.Drawing.Size(15, 14);
            this.cbBold.TabIndex = 78;
            this.cbBold.UseVisualStyleBackColor = true;
            // 
            // btColor
            // 
            this.btColor.BackColor = System.Drawing.Color.Black;
            this.btColor.Location = new System.Drawing.Point(60, 175);
            this.btColor.Name = "btColor";
            this.btColor.Size = new System.Drawing.Size(20, 20);
            this.btColor.TabIndex = 77;
            this.btColor.UseVisualStyleBackColor = false;
            // 
            // lbItalics
            // 
            this.lbItalics.AutoSize = true;
            this.lbItalics.Location = new System.Drawing.Point(173, 177);
            this.lbItalics.Name = "lbItalics";
            this.lbItalics.Size = new System.Drawing.Size(39, 13);
            this.lbItalics.TabIndex = 76;
            this.lbItalics.Text = "Kursiv:";
            // 
            // lbBold
            // 
            this.lbBold.AutoSize = true;
            this.lbBold.Location = new System.Drawing.Point(100, 177);
            this.lbBold.Name = "lbBold";
            this.lbBold.Size = new System.Drawing.Size(28, 13);
            this.lbBold.TabIndex = 75;
            this.lbBold.Text = "Fed:";
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(13, 177);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(37, 13);
            this.lbColor.TabIndex = 74;
            this.lbColor.Text = "Farve:";
            // 
            // btFont
            // 
            this.btFont.Location = new System.Drawing.Point(348, 145);
            this.btFont.Name = "btFont";
            this.btFont.Size = new System.Drawing.Size(30, 20);
            this.btFont.TabIndex = 73;
            this.btFont.Text = "...";
            this.btFont.UseVisualStyleBackColor = true;
            // 
            // tbFont
            // 
            this.tbFont.Location = new System.Drawing.Point(54, 145);
            this.tbFont.Name = "tbFont";
            this.tbFont.ReadOnly = true;
            this.tbFont.Size = new System.Drawing.Size(284, 20);
            this.tbFont.TabIndex = 72;
            // 
            // lbFont
            // 
            this.lbFont.AutoSize = true;
            this.lbFont.Location = new System.Drawing.Point(13, 148);
            this.lbFont.Name = "lbFont";
            this.lbFont.Size = new System.Drawing.Size(31, 13);
            this.lbFont.TabIndex = 71;
            this.lbFont.Text = "Font:";
            // 
            // fontDialog
            // 
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ScriptsOnly = true;
            this.fontDialog.ShowEffects = false;
            // 
            // UCText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbText);
            this.Name = "UCText";
            this.Size = new System.Drawing.Size(400, 539);
            this.Controls.SetChildIndex(this.gbText, 0);
            this.Controls.SetChildIndex(this.gbLocation, 0);
            this.Controls.SetChildIndex(this.cbActive, 0);
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.gbText.ResumeLayout(false);
            this.gbText.PerformLayout();
            this.gbHorizontalAlign.ResumeLayout(false);
            this.gbHorizontalAlign.PerformLayout();
            this.gbVerticalAlign.ResumeLayout(false);
            this.gbVerticalAlign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbText;
        private System.Windows.Forms.Label lbTextExplanation;
        private System.Windows.Forms.Label lbTransparency;
        private System.Windows.Forms.Button btPlaceStamdata;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbStamdata;
        private System.Windows.Forms.Label lbField;
        private System.Windows.Forms.RadioButton rbRightAlignVertical;
        private System.Windows.Forms.RadioButton rbCenterVertical;
        private System.Windows.Forms.RadioButton rbLeftAlignVertical;
        private System.Windows.Forms.CheckBox cbItalics;
        private System.Windows.Forms.Label lbItalics;
        private System.Windows.Forms.Label lbBold;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.Button btFont;
        private System.Windows.Forms.Label lbFont;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudTextSize;
        public System.Windows.Forms.Button btColor;
        public System.Windows.Forms.TextBox tbFont;
        private System.Windows.Forms.CheckBox cbBold;
        private System.Windows.Forms.TrackBar tbTransparency;
        private System.Windows.Forms.RadioButton rbBottomAlignHorizontal;
        private System.Windows.Forms.RadioButton rbCenterAlignHorizontal;
        private System.Windows.Forms.RadioButton rbTopAlignHorizontal;
        private System.Windows.Forms.GroupBox gbHorizontalAlign;
        private System.Windows.Forms.GroupBox gbVerticalAlign;
        private System.Windows.Forms.Label lbTransperentProcent;
        private System.Windows.Forms.Label lbTransperentMax;
        private System.Windows.Forms.Label lbTransperentMin;
        private System.Windows.Forms.TextBox tbText;
    }
}
