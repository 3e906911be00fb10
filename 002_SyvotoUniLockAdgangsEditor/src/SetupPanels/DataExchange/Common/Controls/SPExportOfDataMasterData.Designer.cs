namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    partial class SPExportOfDataMasterData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMasterdata = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.paTop = new System.Windows.Forms.Panel();
            this.laSubHeadline = new System.Windows.Forms.Label();
            this.chk_Active = new System.Windows.Forms.CheckBox();
            this.laDescription = new System.Windows.Forms.Label();
            this.gbMasterdata.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMasterdata
            // 
            this.gbMasterdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMasterdata.Controls.Add(this.tableLayoutPanel1);
            this.gbMasterdata.Controls.Add(this.laDescription);
            this.gbMasterdata.Location = new System.Drawing.Point(0, 0);
            this.gbMasterdata.Name = "gbMasterdata";
            this.gbMasterdata.Size = new System.Drawing.Size(530, 117);
            this.gbMasterdata.TabIndex = 0;
            this.gbMasterdata.TabStop = false;
            this.gbMasterdata.Text = "Identifikation af personen";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.paTop, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.laSubHeadline, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chk_Active, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(524, 81);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // paTop
            // 
            this.paTop.AutoSize = true;
            this.paTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paTop.Location = new System.Drawing.Point(0, 51);
            this.paTop.Margin = new System.Windows.Forms.Padding(0);
            this.paTop.MinimumSize = new System.Drawing.Size(2, 30);
            this.paTop.Name = "paTop";
            this.paTop.Size = new System.Drawing.Size(524, 30);
            this.paTop.TabIndex = 2;
            // 
            // laSubHeadline
            // 
            this.laSubHeadline.AutoSize = true;
            this.laSubHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.laSubHeadline.Location = new System.Drawing.Point(3, 7);
            this.laSubHeadline.MaximumSize = new System.Drawing.Size(500, 0);
            this.laSubHeadline.Name = "laSubHeadline";
            this.laSubHeadline.Padding = new System.Windows.Forms.Padding(1, 0, 0, 10);
            this.laSubHeadline.Size = new System.Drawing.Size(500, 23);
            this.laSubHeadline.TabIndex = 0;
            // 
            // chk_Active
            // 
            this.chk_Active.AutoSize = true;
            this.chk_Active.Location = new System.Drawing.Point(0, 30);
            this.chk_Active.Margin = new System.Windows.Forms.Padding(0);
            this.chk_Active.Name = "chk_Active";
            this.chk_Active.Padding = new System.Windows.Forms.Padding(7, 0, 0, 4);
            this.chk_Active.Size = new System.Drawing.Size(57, 21);
            this.chk_Active.TabIndex = 1;
            this.chk_Active.Text = "Aktiv";
            this.chk_Active.UseVisualStyleBackColor = true;
            this.chk_Active.Visible = false;
            // 
            // laDescription
            // 
            this.laDescription.AutoSize = true;
            this.laDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.laDescription.Location = new System.Drawing.Point(3, 95);
            this.laDescription.Margin = new System.Windows.Forms.Padding(0);
            this.laDescription.MaximumSize = new System.Drawing.Size(500, 100);
            this.laDescription.Name = "laDescription";
            this.laDescription.Padding = new System.Windows.Forms.Padding(4, 3, 3, 3);
            this.laDescription.Size = new System.Drawing.Size(80, 19);
            this.laDescription.TabIndex = 1;
            this.laDescription.Text = "Beskrivelse ...";
            // 
            // SPExportOfDataMasterData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMasterdata);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPExportOfDataMasterData";
            this.Size = new System.Drawing.Size(530, 117);
            this.gbMasterdata.ResumeLayout(false);
            this.gbMasterdata.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMasterdata;
        private System.Windows.Forms.Label laDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel paTop;
        private System.Windows.Forms.CheckBox chk_Active;
        private System.Windows.Forms.Label laSubHeadline;
    }
}
