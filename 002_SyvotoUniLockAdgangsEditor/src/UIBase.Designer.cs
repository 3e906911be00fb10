// ReSharper disable CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor
    // ReSharper restore CheckNamespace
{
    partial class UIBase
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UIBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "UIBase";
            this.Text = "AEFormBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiBaseFormClosing);
            this.ResumeLayout(false);
        }
    }
}
