namespace Syvoto.UniLock.Common.UnilockControls
{
    partial class InfoMessage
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
            this.imgMessage = new System.Windows.Forms.PictureBox();
            this.lbInfoMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // imgMessage
            // 
            this.imgMessage.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.IMG153_Info_Round_Blue_16_n_p;
            this.imgMessage.Location = new System.Drawing.Point(0, 0);
            this.imgMessage.Name = "imgMessage";
            this.imgMessage.Size = new System.Drawing.Size(16, 16);
            this.imgMessage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgMessage.TabIndex = 0;
            this.imgMessage.TabStop = false;
            // 
            // lbInfoMessage
            // 
            this.lbInfoMessage.AutoSize = true;
            this.lbInfoMessage.Location = new System.Drawing.Point(23, 2);
            this.lbInfoMessage.Name = "lbInfoMessage";
            this.lbInfoMessage.Size = new System.Drawing.Size(0, 13);
            this.lbInfoMessage.TabIndex = 1;
            // 
            // InfoMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbInfoMessage);
            this.Controls.Add(this.imgMessage);
            this.Name = "InfoMessage";
            this.Size = new System.Drawing.Size(347, 61);
            ((System.ComponentModel.ISupportInitialize)(this.imgMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      
        #endregion

        private System.Windows.Forms.PictureBox imgMessage;
        private System.Windows.Forms.Label lbInfoMessage;

     

       
    }
}
