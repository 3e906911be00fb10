namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    partial class AllAreasPrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllAreasPrint));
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
            // AllAreasPrint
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
            this.Name = "AllAreasPrint";
            this.ShowInTaskbar = false;
            this.Text = "Udskrivning";
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button b_PreviewPrint;
        private System.Windows.Forms.Button b_Cancel;
        private System.Windows.Forms.Button b_Print;
        private IObjectPrinter m_AllAreasPrinter;

        /// <summary>
        /// A list of all Areas and the persons within each area.
        /// First item is the area, second item is the persons in the area.
        /// </summary>
        private System.Collections.Generic.List<System.Tuple<UniLock.Common.Types.LiveDataTypes.AreaMonitoring.LDAreaSummary, System.Collections.Generic.List<UniLock.Common.Types.LiveDataTypes.AreaMonitoring.LDAreaMonitoringPerson>>> m_AreaData;
    }
}
