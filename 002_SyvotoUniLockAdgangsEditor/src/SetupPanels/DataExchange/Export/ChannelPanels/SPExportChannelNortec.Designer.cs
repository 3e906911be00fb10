namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    partial class SPExportChannelNortec
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPExportChannelNortec));
            this.p_MasterData = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData();
            this.p_LoginInfo = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPLoginInfo();
            this.p_Synchronize = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPSynchronize();
            this.p_InvertKeyCode = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportInvertKeyCode();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_MasterData
            // 
            this.p_MasterData.Description = "";
            this.p_MasterData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_MasterData.DropDownWidth = 181;
            this.p_MasterData.HardCodedFieldsCount = 0;
            this.p_MasterData.HeadLine = "";
            this.p_MasterData.Location = new System.Drawing.Point(0, 0);
            this.p_MasterData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_MasterData.MasterDataCount = 1;
            this.p_MasterData.Name = "p_MasterData";
            this.p_MasterData.ShowActive = false;
            this.p_MasterData.Size = new System.Drawing.Size(530, 170);
            this.p_MasterData.SubHeadline = "";
            this.p_MasterData.TabIndex = 0;
            // 
            // p_LoginInfo
            // 
            this.p_LoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_LoginInfo.HeadLine = "Login oplysninger";
            this.p_LoginInfo.Location = new System.Drawing.Point(0, 184);
            this.p_LoginInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_LoginInfo.Name = "p_LoginInfo";
            this.p_LoginInfo.ShowHostname = false;
            this.p_LoginInfo.Size = new System.Drawing.Size(530, 172);
            this.p_LoginInfo.TabIndex = 1;
            // 
            // p_Synchronize
            // 
            this.p_Synchronize.AutoSize = true;
            this.p_Synchronize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_Synchronize.ButtonText = "Synkroniser";
            this.p_Synchronize.Description = resources.GetString("p_Synchronize.Description");
            this.p_Synchronize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Synchronize.Headline = "Synkroniser til Nortec";
            this.p_Synchronize.Information = "";
            this.p_Synchronize.Location = new System.Drawing.Point(0, 476);
            this.p_Synchronize.Margin = new System.Windows.Forms.Padding(0);
            this.p_Synchronize.Name = "p_Synchronize";
            this.p_Synchronize.Size = new System.Drawing.Size(530, 115);
            this.p_Synchronize.SyncCompletedText = "Synkronisering afsluttet. Status kan ses under de respektive personer.";
            this.p_Synchronize.SyncStartedText = "Synkronisering startet...";
            this.p_Synchronize.TabIndex = 3;
            // 
            // p_InvertKeyCode
            // 
            this.p_InvertKeyCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.p_InvertKeyCode.AutoSize = true;
            this.p_InvertKeyCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_InvertKeyCode.Headline = "";
            this.p_InvertKeyCode.InvertDescription = "Nogle Mifare læsere, læser nøglekoden fra den modsatte retning end UniLock gør. Hvis Nortec anvender\r\ndenne type læsere, er det nødvendigt at vende nøglekoden inden eksport.";
            this.p_InvertKeyCode.InvertHeader = "Invert header:";
            this.p_InvertKeyCode.InvertVisible = true;
            this.p_InvertKeyCode.Location = new System.Drawing.Point(0, 370);
            this.p_InvertKeyCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.p_InvertKeyCode.Name = "p_InvertKeyCode";
            this.p_InvertKeyCode.NullDescription = "Null description";
            this.p_InvertKeyCode.NullHeader = "Null header";
            this.p_InvertKeyCode.NullVisible = false;
            this.p_InvertKeyCode.Size = new System.Drawing.Size(530, 92);
            this.p_InvertKeyCode.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.p_MasterData, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.p_Synchronize, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.p_InvertKeyCode, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.p_LoginInfo, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 591);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // SPExportChannelNortec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Location = new System.Drawing.Point(3, 3);
            this.Name = "SPExportChannelNortec";
            this.Size = new System.Drawing.Size(530, 591);
            this.SizeChanged += new System.EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportOfDataMasterData p_MasterData;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPLoginInfo p_LoginInfo;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExportInvertKeyCode p_InvertKeyCode;
        private Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPSynchronize p_Synchronize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
