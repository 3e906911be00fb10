using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export
{
    partial class SPExportMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPExportMain));
            this.gb_Export = new System.Windows.Forms.GroupBox();
            this.tlp_Export = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_Header = new System.Windows.Forms.TableLayoutPanel();
            this.pb_Export = new System.Windows.Forms.PictureBox();
            this.l_Header = new System.Windows.Forms.Label();
            this.tlp_License = new System.Windows.Forms.TableLayoutPanel();
            this.l_NoLicense = new System.Windows.Forms.Label();
            this.b_JumpLicense = new System.Windows.Forms.Button();
            this.tc_Channels = new System.Windows.Forms.TabControl();
            this.tp_Info = new System.Windows.Forms.TabPage();
            this.spExchangeChannelInfos1 = new Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls.SPExchangeChannelInfos();
            this.tp_Channel1 = new System.Windows.Forms.TabPage();
            this.tp_Channel2 = new System.Windows.Forms.TabPage();
            this.tp_Channel3 = new System.Windows.Forms.TabPage();
            this.tp_Channel4 = new System.Windows.Forms.TabPage();
            this.tlp_ExportMain = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gb_Export.SuspendLayout();
            this.tlp_Export.SuspendLayout();
            this.tlp_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Export)).BeginInit();
            this.tlp_License.SuspendLayout();
            this.tc_Channels.SuspendLayout();
            this.tp_Info.SuspendLayout();
            this.tlp_ExportMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_Export
            // 
            this.gb_Export.AutoSize = true;
            this.gb_Export.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_Export.Controls.Add(this.tlp_Export);
            this.gb_Export.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Export.Location = new System.Drawing.Point(17, 0);
            this.gb_Export.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.gb_Export.Name = "gb_Export";
            this.gb_Export.Padding = new System.Windows.Forms.Padding(10, 13, 3, 18);
            this.gb_Export.Size = new System.Drawing.Size(555, 119);
            this.gb_Export.TabIndex = 0;
            this.gb_Export.TabStop = false;
            this.gb_Export.Text = "Eksport af data";
            // 
            // tlp_Export
            // 
            this.tlp_Export.AutoSize = true;
            this.tlp_Export.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Export.ColumnCount = 1;
            this.tlp_Export.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Export.Controls.Add(this.tlp_Header, 0, 0);
            this.tlp_Export.Controls.Add(this.tlp_License, 0, 1);
            this.tlp_Export.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Export.Location = new System.Drawing.Point(10, 26);
            this.tlp_Export.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Export.Name = "tlp_Export";
            this.tlp_Export.RowCount = 2;
            this.tlp_Export.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Export.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Export.Size = new System.Drawing.Size(542, 75);
            this.tlp_Export.TabIndex = 0;
            // 
            // tlp_Header
            // 
            this.tlp_Header.AutoSize = true;
            this.tlp_Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Header.ColumnCount = 2;
            this.tlp_Header.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Header.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Header.Controls.Add(this.pb_Export, 0, 0);
            this.tlp_Header.Controls.Add(this.l_Header, 1, 0);
            this.tlp_Header.Location = new System.Drawing.Point(0, 0);
            this.tlp_Header.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Header.Name = "tlp_Header";
            this.tlp_Header.RowCount = 1;
            this.tlp_Header.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Header.Size = new System.Drawing.Size(533, 39);
            this.tlp_Header.TabIndex = 0;
            // 
            // pb_Export
            // 
            this.pb_Export.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Database_Check_Out_32_n_p;
            this.pb_Export.Location = new System.Drawing.Point(0, 0);
            this.pb_Export.Margin = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this.pb_Export.Name = "pb_Export";
            this.pb_Export.Size = new System.Drawing.Size(32, 32);
            this.pb_Export.TabIndex = 30;
            this.pb_Export.TabStop = false;
            // 
            // l_Header
            // 
            this.l_Header.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_Header.AutoSize = true;
            this.l_Header.BackColor = System.Drawing.Color.Transparent;
            this.l_Header.Location = new System.Drawing.Point(50, 0);
            this.l_Header.Margin = new System.Windows.Forms.Padding(0);
            this.l_Header.Name = "l_Header";
            this.l_Header.Size = new System.Drawing.Size(483, 39);
            this.l_Header.TabIndex = 0;
            this.l_Header.Text = resources.GetString("l_Header.Text");
            // 
            // tlp_License
            // 
            this.tlp_License.AutoSize = true;
            this.tlp_License.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_License.ColumnCount = 2;
            this.tlp_License.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_License.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_License.Controls.Add(this.l_NoLicense, 0, 0);
            this.tlp_License.Controls.Add(this.b_JumpLicense, 1, 0);
            this.tlp_License.Location = new System.Drawing.Point(0, 51);
            this.tlp_License.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tlp_License.Name = "tlp_License";
            this.tlp_License.RowCount = 1;
            this.tlp_License.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_License.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp_License.Size = new System.Drawing.Size(210, 24);
            this.tlp_License.TabIndex = 1;
            this.tlp_License.Visible = false;
            // 
            // l_NoLicense
            // 
            this.l_NoLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_NoLicense.AutoSize = true;
            this.l_NoLicense.ForeColor = System.Drawing.Color.Red;
            this.l_NoLicense.Location = new System.Drawing.Point(0, 5);
            this.l_NoLicense.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.l_NoLicense.Name = "l_NoLicense";
            this.l_NoLicense.Size = new System.Drawing.Size(174, 13);
            this.l_NoLicense.TabIndex = 32;
            this.l_NoLicense.Text = "Der er ikke licens til Eksport af data";
            this.l_NoLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // b_JumpLicense
            // 
            this.b_JumpLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_JumpLicense.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_License_16;
            this.b_JumpLicense.Location = new System.Drawing.Point(186, 0);
            this.b_JumpLicense.Margin = new System.Windows.Forms.Padding(0);
            this.b_JumpLicense.Name = "b_JumpLicense";
            this.b_JumpLicense.Size = new System.Drawing.Size(24, 24);
            this.b_JumpLicense.TabIndex = 33;
            this.b_JumpLicense.UseVisualStyleBackColor = true;
            this.b_JumpLicense.Click += new System.EventHandler(this.ButtonJumpLicense_Click);
            // 
            // tc_Channels
            // 
            this.tc_Channels.Controls.Add(this.tp_Info);
            this.tc_Channels.Controls.Add(this.tp_Channel1);
            this.tc_Channels.Controls.Add(this.tp_Channel2);
            this.tc_Channels.Controls.Add(this.tp_Channel3);
            this.tc_Channels.Controls.Add(this.tp_Channel4);
            this.tc_Channels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_Channels.ItemSize = new System.Drawing.Size(96, 18);
            this.tc_Channels.Location = new System.Drawing.Point(17, 137);
            this.tc_Channels.Margin = new System.Windows.Forms.Padding(0);
            this.tc_Channels.Multiline = true;
            this.tc_Channels.Name = "tc_Channels";
            this.tc_Channels.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tc_Channels.SelectedIndex = 0;
            this.tc_Channels.Size = new System.Drawing.Size(555, 612);
            this.tc_Channels.TabIndex = 1;
            this.tc_Channels.SelectedIndexChanged += new System.EventHandler(this.UiOnSelectedChannelChanged);
            // 
            // tp_Info
            // 
            this.tp_Info.BackColor = System.Drawing.Color.Transparent;
            this.tp_Info.Controls.Add(this.spExchangeChannelInfos1);
            this.tp_Info.Location = new System.Drawing.Point(4, 22);
            this.tp_Info.Name = "tp_Info";
            this.tp_Info.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Info.Size = new System.Drawing.Size(547, 586);
            this.tp_Info.TabIndex = 4;
            this.tp_Info.Text = "Info";
            // 
            // spExchangeChannelInfos1
            // 
            this.spExchangeChannelInfos1.AutoSize = true;
            this.spExchangeChannelInfos1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spExchangeChannelInfos1.Header = "Nedenfor er der en kort beskrivelse af UniLock eksporttyperne.";
            this.spExchangeChannelInfos1.Location = new System.Drawing.Point(0, 0);
            this.spExchangeChannelInfos1.Margin = new System.Windows.Forms.Padding(0);
            this.spExchangeChannelInfos1.Name = "spExchangeChannelInfos1";
            this.spExchangeChannelInfos1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.spExchangeChannelInfos1.Size = new System.Drawing.Size(365, 72);
            this.spExchangeChannelInfos1.TabIndex = 0;
            this.spExchangeChannelInfos1.HeightChanged += new System.EventHandler<Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments.HeightChangedEventArgs>(this.UiOnHeightChanged);
            // 
            // tp_Channel1
            // 
            this.tp_Channel1.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tp_Channel1.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel1.Name = "tp_Channel1";
            this.tp_Channel1.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel1.Size = new System.Drawing.Size(547, 586);
            this.tp_Channel1.TabIndex = 0;
            this.tp_Channel1.Text = "Kanal 1";
            // 
            // tp_Channel2
            // 
            this.tp_Channel2.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel2.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel2.Name = "tp_Channel2";
            this.tp_Channel2.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel2.Size = new System.Drawing.Size(547, 586);
            this.tp_Channel2.TabIndex = 1;
            this.tp_Channel2.Text = "Kanal 2";
            // 
            // tp_Channel3
            // 
            this.tp_Channel3.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel3.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel3.Name = "tp_Channel3";
            this.tp_Channel3.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel3.Size = new System.Drawing.Size(547, 586);
            this.tp_Channel3.TabIndex = 2;
            this.tp_Channel3.Text = "Kanal 3";
            // 
            // tp_Channel4
            // 
            this.tp_Channel4.BackColor = System.Drawing.Color.Transparent;
            this.tp_Channel4.Location = new System.Drawing.Point(4, 22);
            this.tp_Channel4.Name = "tp_Channel4";
            this.tp_Channel4.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Channel4.Size = new System.Drawing.Size(547, 586);
            this.tp_Channel4.TabIndex = 3;
            this.tp_Channel4.Text = "Kanal 4";
            // 
            // tlp_ExportMain
            // 
            this.tlp_ExportMain.AutoSize = true;
            this.tlp_ExportMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_ExportMain.ColumnCount = 1;
            this.tlp_ExportMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_ExportMain.Controls.Add(this.gb_Export, 0, 0);
            this.tlp_ExportMain.Controls.Add(this.tc_Channels, 0, 1);
            this.tlp_ExportMain.Location = new System.Drawing.Point(0, 35);
            this.tlp_ExportMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_ExportMain.Name = "tlp_ExportMain";
            this.tlp_ExportMain.Padding = new System.Windows.Forms.Padding(17, 0, 14, 15);
            this.tlp_ExportMain.RowCount = 2;
            this.tlp_ExportMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_ExportMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_ExportMain.Size = new System.Drawing.Size(586, 764);
            this.tlp_ExportMain.TabIndex = 0;
            // 
            // SPExportMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_ExportMain);
            this.DoubleBuffered = true;
            this.Name = "SPExportMain";
            this.Size = new System.Drawing.Size(586, 799);
            this.gb_Export.ResumeLayout(false);
            this.gb_Export.PerformLayout();
            this.tlp_Export.ResumeLayout(false);
            this.tlp_Export.PerformLayout();
            this.tlp_Header.ResumeLayout(false);
            this.tlp_Header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Export)).EndInit();
            this.tlp_License.ResumeLayout(false);
            this.tlp_License.PerformLayout();
            this.tc_Channels.ResumeLayout(false);
            this.tp_Info.ResumeLayout(false);
            this.tp_Info.PerformLayout();
            this.tlp_ExportMain.ResumeLayout(false);
            this.tlp_ExportMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox pb_Export;
        protected Label l_Header;
        private GroupBox gb_Export;
        private TableLayoutPanel tlp_License;
        private Label l_NoLicense;
        private Button b_JumpLicense;
        private TableLayoutPanel tlp_Export;
        private TabControl tc_Channels;
        private TabPage tp_Channel1;
        private TabPage tp_Channel2;
        private TabPage tp_Channel3;
        private TabPage tp_Channel4;
        private TableLayoutPanel tlp_ExportMain;
        private TableLayoutPanel tlp_Header;
        private TabPage tp_Info;
        private Common.Controls.SPExchangeChannelInfos spExchangeChannelInfos1;
        private ToolTip toolTip1;
    }
}
