namespace Syvoto.UniLock.AdgangsEditor.Print
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ObjectPrintGroups
    {
        /// <summary> 
        /// Variable der kræves af Designeren.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Ryd alle anvendte ressourcer.
        /// </summary>
        /// <param name="disposing">sand, hvis de administrerede ressourcer skal bortskaffes; ellers falsk.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Nødvendig metode til understøttelse af Designer - ændr ikke 
        /// indholdet i denne metode med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ObjectPrintGroups));
            gb_PrintItem.SuspendLayout();
            gb_Print.SuspendLayout();
            this.SuspendLayout();
            // 
            // ObjectPrintGroups
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 437);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectPrintGroups";
            this.FormClosing += UiOnFormClosing;
            this.Load += UiOnFormLoad;
            gb_PrintItem.ResumeLayout(false);
            gb_PrintItem.PerformLayout();
            gb_Print.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
