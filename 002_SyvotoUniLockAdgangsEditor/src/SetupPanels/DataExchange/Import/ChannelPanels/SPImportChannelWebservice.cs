using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel fed through the web service: the other system delivers its data to the
    /// server, so the channel has nothing to set up beyond being active. The panel tells how.
    /// </summary>
    public class SPImportChannelWebservice : SPExchangeChannelPanelBase, ISPImportChannel
    {
        private GroupBox gbWebservice;
        private Label laDescription;

        private SPImportChannelWebservice()
        {
            InitializeComponent();
        }

        public SPImportChannelWebservice(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();
        }

        public ImportChannelType ChannelType => (m_DriverSetup as ImportDriverSetup)?.ChannelType ?? ImportChannelType.None;

        private void InitializeComponent()
        {
            this.gbWebservice = new GroupBox();
            this.laDescription = new Label();
            this.gbWebservice.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbWebservice
            // 
            this.gbWebservice.AutoSize = true;
            this.gbWebservice.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbWebservice.Controls.Add(this.laDescription);
            this.gbWebservice.Dock = DockStyle.Fill;
            this.gbWebservice.Name = "gbWebservice";
            this.gbWebservice.Text = "Web service";
            // 
            // laDescription
            // 
            this.laDescription.AutoSize = true;
            this.laDescription.Location = new System.Drawing.Point(10, 20);
            this.laDescription.MaximumSize = new System.Drawing.Size(500, 0);
            this.laDescription.Name = "laDescription";
            this.laDescription.Text = "Data importeres gennem systemets web service. Det andet system sender sine data direkte til PollerService, "
                                      + "så kanalen skal blot være aktiv. Importerede data kan ses i kanalens log.";
            // 
            // SPImportChannelWebservice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbWebservice);
            this.Name = "SPImportChannelWebservice";
            this.Size = new System.Drawing.Size(530, 100);
            this.gbWebservice.ResumeLayout(false);
            this.gbWebservice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
