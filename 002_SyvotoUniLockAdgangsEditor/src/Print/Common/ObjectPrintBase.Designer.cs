namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    partial class ObjectPrintBase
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
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // AutoScaleDimensions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "FrmBasePrint";
            this.Text = "PrintBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiOnClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Drawing.Printing.PrintDocument printDocument;
        protected IPrintWriterFormatted m_PrintWriter;
        protected IPrintCalculator m_PrintCalculator;
        protected string m_PrintToFileName;
        protected UniLock.Common.Types.DataContracts.DAO.DomPersonMasterFieldNamingCollection m_FieldNames;
        protected UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemOid m_ChoosenElement;
        protected UniLock.Common.Types.DataContracts.Enums.FieldNameCulture m_FieldShowCulture = UniLock.Common.CommonClassLib.CultureUtils.GetCurrentFieldNameCulture();
        protected Syvoto.SharedLibrary.Winforms.WaitModalDialog m_WaitModalDialog;
        System.Windows.Forms.PrintPreviewDialog m_PrintPreview;
        bool m_Closed;
    }
}
