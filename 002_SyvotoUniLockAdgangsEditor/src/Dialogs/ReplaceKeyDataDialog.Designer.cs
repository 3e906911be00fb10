namespace Syvoto.UniLock.AdgangsEditor.Dialogs
{
    partial class ReplaceKeyDataDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.RadioButton rbKey4;
        private System.Windows.Forms.RadioButton rbKey3;
        private System.Windows.Forms.RadioButton rbKey2;
        private System.Windows.Forms.RadioButton rbNormalKey;
        private System.Windows.Forms.Label lbInfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceKeyDataDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.rbKey4 = new System.Windows.Forms.RadioButton();
            this.rbKey3 = new System.Windows.Forms.RadioButton();
            this.rbKey2 = new System.Windows.Forms.RadioButton();
            this.rbNormalKey = new System.Windows.Forms.RadioButton();
            this.lbInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Alert_or_Warning_n_p_32x32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 35);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnNo
            // 
            this.btnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(262, 229);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 17;
            this.btnNo.Text = "Nej";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnYes.Location = new System.Drawing.Point(181, 229);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 16;
            this.btnYes.Text = "Ja";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // rbKey4
            // 
            this.rbKey4.AutoSize = true;
            this.rbKey4.Location = new System.Drawing.Point(65, 200);
            this.rbKey4.Name = "rbKey4";
            this.rbKey4.Size = new System.Drawing.Size(85, 17);
            this.rbKey4.TabIndex = 15;
            this.rbKey4.TabStop = true;
            this.rbKey4.Text = "radioButton4";
            this.rbKey4.UseVisualStyleBackColor = true;
            this.rbKey4.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // rbKey3
            // 
            this.rbKey3.AutoSize = true;
            this.rbKey3.Location = new System.Drawing.Point(65, 177);
            this.rbKey3.Name = "rbKey3";
            this.rbKey3.Size = new System.Drawing.Size(85, 17);
            this.rbKey3.TabIndex = 14;
            this.rbKey3.TabStop = true;
            this.rbKey3.Text = "radioButton3";
            this.rbKey3.UseVisualStyleBackColor = true;
            this.rbKey3.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // rbKey2
            // 
            this.rbKey2.AutoSize = true;
            this.rbKey2.Location = new System.Drawing.Point(65, 154);
            this.rbKey2.Name = "rbKey2";
            this.rbKey2.Size = new System.Drawing.Size(85, 17);
            this.rbKey2.TabIndex = 13;
            this.rbKey2.TabStop = true;
            this.rbKey2.Text = "radioButton2";
            this.rbKey2.UseVisualStyleBackColor = true;
            this.rbKey2.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // rbNormalKey
            // 
            this.rbNormalKey.AutoSize = true;
            this.rbNormalKey.Location = new System.Drawing.Point(65, 131);
            this.rbNormalKey.Name = "rbNormalKey";
            this.rbNormalKey.Size = new System.Drawing.Size(85, 17);
            this.rbNormalKey.TabIndex = 12;
            this.rbNormalKey.TabStop = true;
            this.rbNormalKey.Text = "radioButton1";
            this.rbNormalKey.UseVisualStyleBackColor = true;
            this.rbNormalKey.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(62, 12);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(397, 104);
            this.lbInfo.TabIndex = 18;
            this.lbInfo.Text = resources.GetString("lbInfo.Text");
            // 
            // ReplaceKeyDataDialog
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(519, 264);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.rbKey4);
            this.Controls.Add(this.rbKey3);
            this.Controls.Add(this.rbKey2);
            this.Controls.Add(this.rbNormalKey);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceKeyDataDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Brug nye nøgledata?";
            this.Shown += new System.EventHandler(this.ReplaceWithLongerKeyData_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
