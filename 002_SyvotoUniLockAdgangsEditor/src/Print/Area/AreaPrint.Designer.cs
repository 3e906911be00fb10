using System.ComponentModel;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    partial class AreaPrint
    {
        /// <summary>
        /// Påkrævet designervariabel.
        /// </summary>
        private IContainer components = null;

        private Button b_PreviewPrint;
        private Button b_Cancel;
        private Button b_Print;

        /// <summary>
        /// Ryd alle anvendte ressourcer.
        /// </summary>
        /// <param name="disposing">sand, hvis administrerede ressourcer skal bortskaffes; ellers falsk.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode genereret af Windows Form Designer

        /// <summary>
        /// Metoden understøtter designeren. Undlad at ændre indholdet af metoden med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaPrint));
            this.b_PreviewPrint = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_Print = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // b_PreviewPrint
            // 
            this.b_PreviewPrint.Location = new System.Drawing.Point(17, 17);
            this.b_PreviewPrint.Margin = new System.Windows.Forms.Padding(8);
            this.b_PreviewPrint.Name = "b_PreviewPrint";
            this.b_PreviewPrint.Size = new System.Drawing.Size(75, 23);
            this.b_PreviewPrint.TabIndex = 3;
            this.b_PreviewPrint.Text = "Vis udskrift";
            this.b_PreviewPrint.UseVisualStyleBackColor = true;
            this.b_PreviewPrint.Click += new System.EventHandler(this.b_PreviewPrint_Click);
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Location = new System.Drawing.Point(247, 17);
            this.b_Cancel.Margin = new System.Windows.Forms.Padding(56, 8, 8, 8);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new System.Drawing.Size(75, 23);
            this.b_Cancel.TabIndex = 6;
            this.b_Cancel.Text = "Annuller";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // b_Print
            // 
            this.b_Print.Location = new System.Drawing.Point(108, 17);
            this.b_Print.Margin = new System.Windows.Forms.Padding(8);
            this.b_Print.Name = "b_Print";
            this.b_Print.Size = new System.Drawing.Size(75, 23);
            this.b_Print.TabIndex = 5;
            this.b_Print.Text = "Udskriv";
            this.b_Print.UseVisualStyleBackColor = true;
            this.b_Print.Click += new System.EventHandler(this.b_Print_Click);
            // 
            // AreaPrint
            // 
            this.AcceptButton = this.b_Print;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.ClientSize = new System.Drawing.Size(341, 56);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.b_Print);
            this.Controls.Add(this.b_PreviewPrint);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaPrint";
            this.ShowInTaskbar = false;
            this.Text = "Udskrivning";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
