using System.ComponentModel;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    partial class SPExportOutputFormatSelector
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
            this.gbExportOutputFormatSelector = new System.Windows.Forms.GroupBox();
            this.tlpExportOutputFormatSelector = new System.Windows.Forms.TableLayoutPanel();
            this.paXml = new System.Windows.Forms.Panel();
            this.rbXml = new System.Windows.Forms.RadioButton();
            this.paConPro = new System.Windows.Forms.Panel();
            this.rbConPro = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.paWebservice = new System.Windows.Forms.Panel();
            this.rbWebService = new System.Windows.Forms.RadioButton();
            this.gbExportOutputFormatSelector.SuspendLayout();
            this.tlpExportOutputFormatSelector.SuspendLayout();
            this.paXml.SuspendLayout();
            this.paConPro.SuspendLayout();
            this.paWebservice.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbExportOutputFormatSelector
            // 
            this.gbExportOutputFormatSelector.AutoSize = true;
            this.gbExportOutputFormatSelector.Controls.Add(this.tlpExportOutputFormatSelector);
            this.gbExportOutputFormatSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbExportOutputFormatSelector.Location = new System.Drawing.Point(0, 0);
            this.gbExportOutputFormatSelector.Name = "gbExportOutputFormatSelector";
            this.gbExportOutputFormatSelector.Size = new System.Drawing.Size(500, 137);
            this.gbExportOutputFormatSelector.TabIndex = 0;
            this.gbExportOutputFormatSelector.TabStop = false;
            this.gbExportOutputFormatSelector.Text = "Eksport format";
            // 
            // tlpExportOutputFormatSelector
            // 
            this.tlpExportOutputFormatSelector.AutoSize = true;
            this.tlpExportOutputFormatSelector.ColumnCount = 1;
            this.tlpExportOutputFormatSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpExportOutputFormatSelector.Controls.Add(this.paXml, 0, 0);
            this.tlpExportOutputFormatSelector.Controls.Add(this.paConPro, 0, 2);
            this.tlpExportOutputFormatSelector.Controls.Add(this.paWebservice, 0, 1);
            this.tlpExportOutputFormatSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpExportOutputFormatSelector.Location = new System.Drawing.Point(3, 16);
            this.tlpExportOutputFormatSelector.Name = "tlpExportOutputFormatSelector";
            this.tlpExportOutputFormatSelector.Padding = new System.Windows.Forms.Padding(0, 8, 0, 4);
            this.tlpExportOutputFormatSelector.RowCount = 3;
            this.tlpExportOutputFormatSelector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpExportOutputFormatSelector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpExportOutputFormatSelector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpExportOutputFormatSelector.Size = new System.Drawing.Size(494, 118);
            this.tlpExportOutputFormatSelector.TabIndex = 0;
            // 
            // paXml
            // 
            this.paXml.AutoSize = true;
            this.paXml.Controls.Add(this.rbXml);
            this.paXml.Location = new System.Drawing.Point(0, 8);
            this.paXml.Margin = new System.Windows.Forms.Padding(0);
            this.paXml.Name = "paXml";
            this.paXml.Size = new System.Drawing.Size(136, 21);
            this.paXml.TabIndex = 0;
            // 
            // rbXml
            // 
            this.rbXml.AutoSize = true;
            this.rbXml.Checked = true;
            this.rbXml.Location = new System.Drawing.Point(10, 1);
            this.rbXml.Name = "rbXml";
            this.rbXml.Size = new System.Drawing.Size(123, 17);
            this.rbXml.TabIndex = 0;
            this.rbXml.TabStop = true;
            this.rbXml.Text = "XML-datafil til mappe";
            this.rbXml.UseVisualStyleBackColor = true;
            this.rbXml.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // paConPro
            // 
            this.paConPro.AutoSize = true;
            this.paConPro.Controls.Add(this.rbConPro);
            this.paConPro.Controls.Add(this.label1);
            this.paConPro.Location = new System.Drawing.Point(0, 50);
            this.paConPro.Margin = new System.Windows.Forms.Padding(0);
            this.paConPro.Name = "paConPro";
            this.paConPro.Size = new System.Drawing.Size(494, 47);
            this.paConPro.TabIndex = 1;
            // 
            // rbConPro
            // 
            this.rbConPro.AutoSize = true;
            this.rbConPro.Location = new System.Drawing.Point(10, 1);
            this.rbConPro.Name = "rbConPro";
            this.rbConPro.Size = new System.Drawing.Size(60, 17);
            this.rbConPro.TabIndex = 0;
            this.rbConPro.Text = "ConPro";
            this.rbConPro.UseVisualStyleBackColor = true;
            this.rbConPro.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(484, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "ConPro er det format UniLock 1.0 anvender til eksport af transaktionsregistrering" +
    ". \r\nFormatet bør kun anvendes hvis man allerede har et eksisterende system, der " +
    "anvender ConPro.";
            // 
            // paWebservice
            // 
            this.paWebservice.AutoSize = true;
            this.paWebservice.Controls.Add(this.rbWebService);
            this.paWebservice.Location = new System.Drawing.Point(0, 29);
            this.paWebservice.Margin = new System.Windows.Forms.Padding(0);
            this.paWebservice.Name = "paWebservice";
            this.paWebservice.Size = new System.Drawing.Size(196, 21);
            this.paWebservice.TabIndex = 2;
            // 
            // rbWebService
            // 
            this.rbWebService.AutoSize = true;
            this.rbWebService.Location = new System.Drawing.Point(10, 1);
            this.rbWebService.Name = "rbWebService";
            this.rbWebService.Size = new System.Drawing.Size(183, 17);
            this.rbWebService.TabIndex = 0;
            this.rbWebService.Text = "XML-stream til REST Webservice";
            this.rbWebService.UseVisualStyleBackColor = true;
            this.rbWebService.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // SPExportOutputFormatSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gbExportOutputFormatSelector);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPExportOutputFormatSelector";
            this.Size = new System.Drawing.Size(500, 137);
            this.gbExportOutputFormatSelector.ResumeLayout(false);
            this.gbExportOutputFormatSelector.PerformLayout();
            this.tlpExportOutputFormatSelector.ResumeLayout(false);
            this.tlpExportOutputFormatSelector.PerformLayout();
            this.paXml.ResumeLayout(false);
            this.paXml.PerformLayout();
            this.paConPro.ResumeLayout(false);
            this.paConPro.PerformLayout();
            this.paWebservice.ResumeLayout(false);
            this.paWebservice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox gbExportOutputFormatSelector;
        private TableLayoutPanel tlpExportOutputFormatSelector;
        private Panel paXml;
        private RadioButton rbXml;
        private Panel paConPro;
        private RadioButton rbConPro;
        protected Label label1;
        private Panel paWebservice;
        private RadioButton rbWebService;
    }
}
