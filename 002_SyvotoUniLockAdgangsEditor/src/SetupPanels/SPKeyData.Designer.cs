#region Using

using System ;
using System.ComponentModel ;
using System.Windows.Forms ;

#endregion Using

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public partial class SPKeyData
    {

        #region NonUserCode

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null ;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose () ;
            }
            base.Dispose (disposing) ;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPKeyData));
            this.groupBox_Setup_Noegledata2 = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.MultiLineLabel_Setup_Noegledata3 = new System.Windows.Forms.Label();
            this.checkBox_Setup_Noegledata4 = new System.Windows.Forms.CheckBox();
            this.MultiLineLabel_Setup_Noegledata2 = new System.Windows.Forms.Label();
            this.checkBox_Setup_Noegledata3 = new System.Windows.Forms.CheckBox();
            this.radioButton_Setup_Noegledata3 = new System.Windows.Forms.RadioButton();
            this.radioButton_Setup_Noegledata2 = new System.Windows.Forms.RadioButton();
            this.radioButton_Setup_Noegledata1 = new System.Windows.Forms.RadioButton();
            this.label_Setup_Noegledata1 = new System.Windows.Forms.Label();
            this.checkBox_Setup_Noegledata2 = new System.Windows.Forms.CheckBox();
            this.groupBox_Setup_Noegledata1 = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.checkBox_Setup_Noegledata1 = new System.Windows.Forms.CheckBox();
            this.MultiLineLabel_Setup_Noegledata1 = new System.Windows.Forms.Label();
            this.groupBox_Setup_Noegledata2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.groupBox_Setup_Noegledata1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Setup_Noegledata2
            // 
            this.groupBox_Setup_Noegledata2.Controls.Add(this.pictureBox7);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.MultiLineLabel_Setup_Noegledata3);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.checkBox_Setup_Noegledata4);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.MultiLineLabel_Setup_Noegledata2);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.checkBox_Setup_Noegledata3);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.radioButton_Setup_Noegledata3);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.radioButton_Setup_Noegledata2);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.radioButton_Setup_Noegledata1);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.label_Setup_Noegledata1);
            this.groupBox_Setup_Noegledata2.Controls.Add(this.checkBox_Setup_Noegledata2);
            this.groupBox_Setup_Noegledata2.Location = new System.Drawing.Point(17, 149);
            this.groupBox_Setup_Noegledata2.Name = "groupBox_Setup_Noegledata2";
            this.groupBox_Setup_Noegledata2.Size = new System.Drawing.Size(550, 309);
            this.groupBox_Setup_Noegledata2.TabIndex = 1;
            this.groupBox_Setup_Noegledata2.TabStop = false;
            this.groupBox_Setup_Noegledata2.Text = "PIN-koder";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.PinCodeHand;
            this.pictureBox7.Location = new System.Drawing.Point(10, 25);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabIndex = 9;
            this.pictureBox7.TabStop = false;
            // 
            // MultiLineLabel_Setup_Noegledata3
            // 
            this.MultiLineLabel_Setup_Noegledata3.BackColor = System.Drawing.Color.Transparent;
            this.MultiLineLabel_Setup_Noegledata3.Location = new System.Drawing.Point(47, 238);
            this.MultiLineLabel_Setup_Noegledata3.Name = "MultiLineLabel_Setup_Noegledata3";
            this.MultiLineLabel_Setup_Noegledata3.Size = new System.Drawing.Size(497, 55);
            this.MultiLineLabel_Setup_Noegledata3.TabIndex = 8;
            this.MultiLineLabel_Setup_Noegledata3.Text = resources.GetString("MultiLineLabel_Setup_Noegledata3.Text");
            // 
            // checkBox_Setup_Noegledata4
            // 
            this.checkBox_Setup_Noegledata4.AutoSize = true;
            this.checkBox_Setup_Noegledata4.Location = new System.Drawing.Point(28, 218);
            this.checkBox_Setup_Noegledata4.Name = "checkBox_Setup_Noegledata4";
            this.checkBox_Setup_Noegledata4.Size = new System.Drawing.Size(366, 17);
            this.checkBox_Setup_Noegledata4.TabIndex = 7;
            this.checkBox_Setup_Noegledata4.Text = "Tillad adgang med personlige PIN-koder på sikkerhedsniveau 0.1 og 1.x";
            this.checkBox_Setup_Noegledata4.UseVisualStyleBackColor = true;
            this.checkBox_Setup_Noegledata4.CheckedChanged += new System.EventHandler(this.UiDoDirtyCheck);
            // 
            // MultiLineLabel_Setup_Noegledata2
            // 
            this.MultiLineLabel_Setup_Noegledata2.BackColor = System.Drawing.Color.Transparent;
            this.MultiLineLabel_Setup_Noegledata2.Location = new System.Drawing.Point(27, 156);
            this.MultiLineLabel_Setup_Noegledata2.Name = "MultiLineLabel_Setup_Noegledata2";
            this.MultiLineLabel_Setup_Noegledata2.Size = new System.Drawing.Size(517, 55);
            this.MultiLineLabel_Setup_Noegledata2.TabIndex = 6;
            this.MultiLineLabel_Setup_Noegledata2.Text = resources.GetString("MultiLineLabel_Setup_Noegledata2.Text");
            // 
            // checkBox_Setup_Noegledata3
            // 
            this.checkBox_Setup_Noegledata3.AutoSize = true;
            this.checkBox_Setup_Noegledata3.Location = new System.Drawing.Point(10, 136);
            this.checkBox_Setup_Noegledata3.Name = "checkBox_Setup_Noegledata3";
            this.checkBox_Setup_Noegledata3.Size = new System.Drawing.Size(118, 17);
            this.checkBox_Setup_Noegledata3.TabIndex = 5;
            this.checkBox_Setup_Noegledata3.Text = "Entydige PIN-koder";
            this.checkBox_Setup_Noegledata3.UseVisualStyleBackColor = true;
            this.checkBox_Setup_Noegledata3.CheckedChanged += new System.EventHandler(this.UiOnChangeUniquePinSetting);
            // 
            // radioButton_Setup_Noegledata3
            // 
            this.radioButton_Setup_Noegledata3.AutoSize = true;
            this.radioButton_Setup_Noegledata3.Location = new System.Drawing.Point(392, 100);
            this.radioButton_Setup_Noegledata3.Name = "radioButton_Setup_Noegledata3";
            this.radioButton_Setup_Noegledata3.Size = new System.Drawing.Size(31, 17);
            this.radioButton_Setup_Noegledata3.TabIndex = 4;
            this.radioButton_Setup_Noegledata3.TabStop = true;
            this.radioButton_Setup_Noegledata3.Text = "5";
            this.radioButton_Setup_Noegledata3.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Noegledata3.CheckedChanged += new System.EventHandler(this.UiOnChangePinLength);
            // 
            // radioButton_Setup_Noegledata2
            // 
            this.radioButton_Setup_Noegledata2.AutoSize = true;
            this.radioButton_Setup_Noegledata2.Location = new System.Drawing.Point(352, 100);
            this.radioButton_Setup_Noegledata2.Name = "radioButton_Setup_Noegledata2";
            this.radioButton_Setup_Noegledata2.Size = new System.Drawing.Size(31, 17);
            this.radioButton_Setup_Noegledata2.TabIndex = 3;
            this.radioButton_Setup_Noegledata2.TabStop = true;
            this.radioButton_Setup_Noegledata2.Text = "4";
            this.radioButton_Setup_Noegledata2.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Noegledata2.CheckedChanged += new System.EventHandler(this.UiOnChangePinLength);
            // 
            // radioButton_Setup_Noegledata1
            // 
            this.radioButton_Setup_Noegledata1.AutoSize = true;
            this.radioButton_Setup_Noegledata1.Location = new System.Drawing.Point(312, 100);
            this.radioButton_Setup_Noegledata1.Name = "radioButton_Setup_Noegledata1";
            this.radioButton_Setup_Noegledata1.Size = new System.Drawing.Size(31, 17);
            this.radioButton_Setup_Noegledata1.TabIndex = 2;
            this.radioButton_Setup_Noegledata1.TabStop = true;
            this.radioButton_Setup_Noegledata1.Text = "3";
            this.radioButton_Setup_Noegledata1.UseVisualStyleBackColor = true;
            this.radioButton_Setup_Noegledata1.CheckedChanged += new System.EventHandler(this.UiOnChangePinLength);
            // 
            // label_Setup_Noegledata1
            // 
            this.label_Setup_Noegledata1.AutoSize = true;
            this.label_Setup_Noegledata1.Location = new System.Drawing.Point(26, 100);
            this.label_Setup_Noegledata1.Name = "label_Setup_Noegledata1";
            this.label_Setup_Noegledata1.Size = new System.Drawing.Size(280, 13);
            this.label_Setup_Noegledata1.TabIndex = 1;
            this.label_Setup_Noegledata1.Text = "Antal cifre, som funktionen [Tilfældig PIN-kode] genererer:";
            // 
            // checkBox_Setup_Noegledata2
            // 
            this.checkBox_Setup_Noegledata2.AutoSize = true;
            this.checkBox_Setup_Noegledata2.Location = new System.Drawing.Point(10, 75);
            this.checkBox_Setup_Noegledata2.Name = "checkBox_Setup_Noegledata2";
            this.checkBox_Setup_Noegledata2.Size = new System.Drawing.Size(215, 17);
            this.checkBox_Setup_Noegledata2.TabIndex = 0;
            this.checkBox_Setup_Noegledata2.Text = "Skjul personers PIN-koder for operatører";
            this.checkBox_Setup_Noegledata2.UseVisualStyleBackColor = true;
            this.checkBox_Setup_Noegledata2.CheckedChanged += new System.EventHandler(this.UiOnChangePinHiding);
            // 
            // groupBox_Setup_Noegledata1
            // 
            this.groupBox_Setup_Noegledata1.Controls.Add(this.pictureBox6);
            this.groupBox_Setup_Noegledata1.Controls.Add(this.checkBox_Setup_Noegledata1);
            this.groupBox_Setup_Noegledata1.Controls.Add(this.MultiLineLabel_Setup_Noegledata1);
            this.groupBox_Setup_Noegledata1.Location = new System.Drawing.Point(17, 35);
            this.groupBox_Setup_Noegledata1.Name = "groupBox_Setup_Noegledata1";
            this.groupBox_Setup_Noegledata1.Size = new System.Drawing.Size(550, 104);
            this.groupBox_Setup_Noegledata1.TabIndex = 0;
            this.groupBox_Setup_Noegledata1.TabStop = false;
            this.groupBox_Setup_Noegledata1.Text = "Nøgledata";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Key_32_n_p_32x32;
            this.pictureBox6.Location = new System.Drawing.Point(10, 25);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 8;
            this.pictureBox6.TabStop = false;
            // 
            // checkBox_Setup_Noegledata1
            // 
            this.checkBox_Setup_Noegledata1.AutoSize = true;
            this.checkBox_Setup_Noegledata1.Location = new System.Drawing.Point(10, 75);
            this.checkBox_Setup_Noegledata1.Name = "checkBox_Setup_Noegledata1";
            this.checkBox_Setup_Noegledata1.Size = new System.Drawing.Size(323, 17);
            this.checkBox_Setup_Noegledata1.TabIndex = 1;
            this.checkBox_Setup_Noegledata1.Text = "Brug alle cifre på nøglen til beregning af nøglekode (anbefales).";
            this.checkBox_Setup_Noegledata1.UseVisualStyleBackColor = true;
            this.checkBox_Setup_Noegledata1.CheckedChanged += new System.EventHandler(this.UiOnChangePinDigitsUsage);
            // 
            // MultiLineLabel_Setup_Noegledata1
            // 
            this.MultiLineLabel_Setup_Noegledata1.BackColor = System.Drawing.Color.Transparent;
            this.MultiLineLabel_Setup_Noegledata1.Location = new System.Drawing.Point(60, 21);
            this.MultiLineLabel_Setup_Noegledata1.Name = "MultiLineLabel_Setup_Noegledata1";
            this.MultiLineLabel_Setup_Noegledata1.Size = new System.Drawing.Size(490, 45);
            this.MultiLineLabel_Setup_Noegledata1.TabIndex = 0;
            this.MultiLineLabel_Setup_Noegledata1.Text = "Hvis denne funktion fravælges, anvendes kun de første 16 cifre på nøglen til beregning af\r\nnøglekoden. I en indstikskortlæser er det kun muligt at læse de første 16 cifre på et\r\nmagnetkort.";
            // 
            // SPKeyData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Setup_Noegledata2);
            this.Controls.Add(this.groupBox_Setup_Noegledata1);
            this.Name = "SPKeyData";
            this.Size = new System.Drawing.Size(581, 473);
            this.groupBox_Setup_Noegledata2.ResumeLayout(false);
            this.groupBox_Setup_Noegledata2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.groupBox_Setup_Noegledata1.ResumeLayout(false);
            this.groupBox_Setup_Noegledata1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.GroupBox groupBox_Setup_Noegledata2;
        private System.Windows.Forms.PictureBox pictureBox7;
        protected System.Windows.Forms.Label MultiLineLabel_Setup_Noegledata3;
        protected System.Windows.Forms.CheckBox checkBox_Setup_Noegledata4;
        protected System.Windows.Forms.Label MultiLineLabel_Setup_Noegledata2;
        protected System.Windows.Forms.CheckBox checkBox_Setup_Noegledata3;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Noegledata3;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Noegledata2;
        protected System.Windows.Forms.RadioButton radioButton_Setup_Noegledata1;
        protected System.Windows.Forms.Label label_Setup_Noegledata1;
        protected System.Windows.Forms.CheckBox checkBox_Setup_Noegledata2;
        protected System.Windows.Forms.GroupBox groupBox_Setup_Noegledata1;
        private System.Windows.Forms.PictureBox pictureBox6;
        protected System.Windows.Forms.CheckBox checkBox_Setup_Noegledata1;
        protected System.Windows.Forms.Label MultiLineLabel_Setup_Noegledata1;

        #endregion NonUserCode

    }  // SPKeyData

}  // Syvoto.UniLock.AdgangsEditor.SetupPanels
