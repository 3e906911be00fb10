using System.Windows.Forms;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor.Search
{
    partial class ObjectSearchUIBase
    {
        private System.ComponentModel.IContainer components = null;

        public GroupBox gbSearchResults;
        public Label lbSearchResultNofM;
        public Button btNextResult;
        public Button btPreviousResult;
        public Button btClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbSearchResults = new System.Windows.Forms.GroupBox();
            this.btNextResult = new System.Windows.Forms.Button();
            this.btPreviousResult = new System.Windows.Forms.Button();
            this.lbSearchResultNofM = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.gbSearchResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSearchResults
            // 
            this.gbSearchResults.Controls.Add(this.btNextResult);
            this.gbSearchResults.Controls.Add(this.btPreviousResult);
            this.gbSearchResults.Controls.Add(this.lbSearchResultNofM);
            this.gbSearchResults.Location = new System.Drawing.Point(7, 17);
            this.gbSearchResults.Name = "gbSearchResults";
            this.gbSearchResults.Size = new System.Drawing.Size(447, 80);
            this.gbSearchResults.TabIndex = 7;
            this.gbSearchResults.TabStop = false;
            this.gbSearchResults.Text = "Søgeresultat";
            // 
            // btNextResult
            // 
            this.btNextResult.Enabled = false;
            this.btNextResult.Location = new System.Drawing.Point(234, 45);
            this.btNextResult.Name = "btNextResult";
            this.btNextResult.Size = new System.Drawing.Size(90, 23);
            this.btNextResult.TabIndex = 2;
            this.btNextResult.Text = "Find næste >>";
            this.btNextResult.UseVisualStyleBackColor = true;
            this.btNextResult.Click += new System.EventHandler(this.UiOnNextOrPreviusResult);
            // 
            // btPreviousResult
            // 
            this.btPreviousResult.Enabled = false;
            this.btPreviousResult.Location = new System.Drawing.Point(123, 45);
            this.btPreviousResult.Name = "btPreviousResult";
            this.btPreviousResult.Size = new System.Drawing.Size(90, 23);
            this.btPreviousResult.TabIndex = 1;
            this.btPreviousResult.Text = "<< Vis forrige";
            this.btPreviousResult.UseVisualStyleBackColor = true;
            this.btPreviousResult.Click += new System.EventHandler(this.UiOnNextOrPreviusResult);
            // 
            // lbSearchResultNofM
            // 
            this.lbSearchResultNofM.AutoSize = true;
            this.lbSearchResultNofM.Location = new System.Drawing.Point(150, 23);
            this.lbSearchResultNofM.Name = "lbSearchResultNofM";
            this.lbSearchResultNofM.Size = new System.Drawing.Size(144, 13);
            this.lbSearchResultNofM.TabIndex = 0;
            this.lbSearchResultNofM.Text = "Viser N af M fundne Objekter";
            this.lbSearchResultNofM.Visible = false;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(192, 112);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 8;
            this.btClose.Text = "Luk";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.UiOnCloseClick);
            // 
            // ObjectSearchUIBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(459, 151);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.gbSearchResults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectSearchUIBase";
            this.Text = "ObjectSearchUIBase";
            this.gbSearchResults.ResumeLayout(false);
            this.gbSearchResults.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
