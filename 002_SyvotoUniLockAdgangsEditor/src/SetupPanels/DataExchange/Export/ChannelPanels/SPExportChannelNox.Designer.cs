namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    partial class SPExportChannelNox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPExportChannelNox));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.spExchangeFilePathSelector1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeFilePathSelector();
            this.spExportOfDataMasterData1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData();
            this.spExportInvertKeyCode1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportInvertKeyCode();
            this.spNoxUserProfiles1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SPNoxUserProfiles();
            this.spNoxOperatorProfiles1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SPNoxOperatorProfiles();
            this.spSynchronize = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPSynchronize();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.spExchangeFilePathSelector1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.spExportOfDataMasterData1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.spExportInvertKeyCode1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.spNoxUserProfiles1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.spNoxOperatorProfiles1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.spSynchronize, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 1517);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // spExchangeFilePathSelector1
            // 
            this.spExchangeFilePathSelector1.AutoSize = true;
            this.spExchangeFilePathSelector1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExchangeFilePathSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spExchangeFilePathSelector1.Location = new System.Drawing.Point(0, 0);
            this.spExchangeFilePathSelector1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.spExchangeFilePathSelector1.Name = "spExchangeFilePathSelector1";
            this.spExchangeFilePathSelector1.Size = new System.Drawing.Size(530, 189);
            this.spExchangeFilePathSelector1.TabIndex = 0;
            this.spExchangeFilePathSelector1.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
            // 
            // spExportOfDataMasterData1
            // 
            this.spExportOfDataMasterData1.AutoSize = true;
            this.spExportOfDataMasterData1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExportOfDataMasterData1.Description = "Af hensyn til NOX, skal stamdatafelt for [Ekstra områder i NOX med fuld rettighed] udfyldes med områdernes numre adskilt af mellemrum, som fx '2 6 11'.";
            this.spExportOfDataMasterData1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spExportOfDataMasterData1.DropDownWidth = 181;
            this.spExportOfDataMasterData1.HardCodedFieldsCount = 0;
            this.spExportOfDataMasterData1.HeadLine = "Indhold af eksportfil";
            this.spExportOfDataMasterData1.Location = new System.Drawing.Point(0, 1273);
            this.spExportOfDataMasterData1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.spExportOfDataMasterData1.MasterDataCount = 1;
            this.spExportOfDataMasterData1.Name = "spExportOfDataMasterData1";
            this.spExportOfDataMasterData1.ShowActive = false;
            this.spExportOfDataMasterData1.Size = new System.Drawing.Size(530, 115);
            this.spExportOfDataMasterData1.SubHeadline = "Eksportfilen til NOX kan indeholde brugerspecifik konfiguration, som vælges her..";
            this.spExportOfDataMasterData1.TabIndex = 5;
            // 
            // spExportInvertKeyCode1
            // 
            this.spExportInvertKeyCode1.AutoSize = true;
            this.spExportInvertKeyCode1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExportInvertKeyCode1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spExportInvertKeyCode1.Headline = "Korrigering af nøglekode";
            this.spExportInvertKeyCode1.InvertDescription = "Nogle producenters Mifare-læsere spejlvender nøglekoden. Når der anvendes RentaLio læsere på\r\nNOX-systemet, skal nøglekoden ikke vendes.";
            this.spExportInvertKeyCode1.InvertHeader = "Vend nøglekode";
            this.spExportInvertKeyCode1.InvertVisible = true;
            this.spExportInvertKeyCode1.Location = new System.Drawing.Point(0, 1097);
            this.spExportInvertKeyCode1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.spExportInvertKeyCode1.Name = "spExportInvertKeyCode1";
            this.spExportInvertKeyCode1.NullDescription = "På grund af en teknisk fejl i NOX CMI kortlæserinterface sender interfacet uheldigvis altid første bit som ”0”,\r\nså derfor skal RentaLio følgelig altid eksportere denne bit som ”0”.";
            this.spExportInvertKeyCode1.NullHeader = "CMI kortlæserinterface anvendes på NOX-systemet:";
            this.spExportInvertKeyCode1.NullVisible = true;
            this.spExportInvertKeyCode1.Size = new System.Drawing.Size(530, 162);
            this.spExportInvertKeyCode1.TabIndex = 4;
            // 
            // spNoxUserProfiles1
            // 
            this.spNoxUserProfiles1.AutoSize = true;
            this.spNoxUserProfiles1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spNoxUserProfiles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spNoxUserProfiles1.Location = new System.Drawing.Point(0, 712);
            this.spNoxUserProfiles1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.spNoxUserProfiles1.Name = "spNoxUserProfiles1";
            this.spNoxUserProfiles1.Size = new System.Drawing.Size(530, 371);
            this.spNoxUserProfiles1.TabIndex = 3;
            // 
            // spNoxOperatorProfiles1
            // 
            this.spNoxOperatorProfiles1.AutoSize = true;
            this.spNoxOperatorProfiles1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spNoxOperatorProfiles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spNoxOperatorProfiles1.Location = new System.Drawing.Point(0, 312);
            this.spNoxOperatorProfiles1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.spNoxOperatorProfiles1.Name = "spNoxOperatorProfiles1";
            this.spNoxOperatorProfiles1.Size = new System.Drawing.Size(530, 386);
            this.spNoxOperatorProfiles1.TabIndex = 2;
            // 
            // spSynchronize
            // 
            this.spSynchronize.AutoSize = true;
            this.spSynchronize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spSynchronize.ButtonText = "Manuel eksport";
            this.spSynchronize.Description = resources.GetString("spSynchronize.Description");
            this.spSynchronize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSynchronize.Headline = "Manuel eksport til NOX";
            this.spSynchronize.Information = "";
            this.spSynchronize.Location = new System.Drawing.Point(0, 1402);
            this.spSynchronize.Margin = new System.Windows.Forms.Padding(0);
            this.spSynchronize.Name = "spSynchronize";
            this.spSynchronize.Size = new System.Drawing.Size(530, 115);
            this.spSynchronize.SyncCompletedText = "Manuel eksport afsluttet.";
            this.spSynchronize.SyncStartedText = "Manuel eksport startet...";
            this.spSynchronize.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 203);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(9, 15, 9, 15);
            this.groupBox1.Size = new System.Drawing.Size(530, 95);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "NOX brugerprofil ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(9, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(472, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // SPExportChannelNox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPExportChannelNox";
            this.Size = new System.Drawing.Size(530, 1517);
            this.SizeChanged += new System.EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeFilePathSelector spExchangeFilePathSelector1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData spExportOfDataMasterData1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportInvertKeyCode spExportInvertKeyCode1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SPNoxUserProfiles spNoxUserProfiles1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SPNoxOperatorProfiles spNoxOperatorProfiles1;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPSynchronize spSynchronize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
    }
}
