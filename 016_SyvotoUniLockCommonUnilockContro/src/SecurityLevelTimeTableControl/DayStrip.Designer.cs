namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    partial class DayStrip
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
            this.SuspendLayout();
            // 
            // DayStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Snow;
            this.Name = "DayStrip";
            this.Size = new System.Drawing.Size(150, 287);
            this.Load += new System.EventHandler(this.DayStrip_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DayStrip_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DayStrip_MouseMove);
            this.Resize += new System.EventHandler(this.DayStrip_Resize);
            this.MouseEnter += new System.EventHandler(this.DayStrip_MouseEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DayStrip_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
