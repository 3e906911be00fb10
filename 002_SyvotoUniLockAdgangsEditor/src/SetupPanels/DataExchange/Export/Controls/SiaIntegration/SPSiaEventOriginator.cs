using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SiaIntegration
{
    /// <summary>
    /// What the SIA events name as their originator: nothing, the person's search name or the
    /// control point.
    /// </summary>
    public class SPSiaEventOriginator : ChildSetupPanel, ISetupPanelUserControl
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private Label laHeadline;
        private RadioButton rbExclude;
        private RadioButton rbSearchName;
        private RadioButton rbControlpoint;
        private bool m_HasEventOriginator;

        public SPSiaEventOriginator()
        {
            InitializeComponent();
        }

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;
                var originator = driverSetup as IExportDriverSetupSiaEventOriginator;
                m_HasEventOriginator = originator != null;
                if (originator == null)
                {
                    Clear();
                    return;
                }

                rbExclude.Populate(originator.EventOriginator == SiaEventOriginator.Exclude);
                rbSearchName.Populate(originator.EventOriginator == SiaEventOriginator.IncludeSearchName);
                rbControlpoint.Populate(originator.EventOriginator == SiaEventOriginator.Controlpoint);
            }
            finally
            {
                IsPopulating = false;
            }
            DirtyCheck();
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var originator = driverSetup as IExportDriverSetupSiaEventOriginator;
            if (originator != null)
            {
                if (rbExclude.Checked)
                    originator.EventOriginator = SiaEventOriginator.Exclude;
                if (rbSearchName.Checked)
                    originator.EventOriginator = SiaEventOriginator.IncludeSearchName;
                if (rbControlpoint.Checked)
                    originator.EventOriginator = SiaEventOriginator.Controlpoint;
            }
            return UniLockDBResult.OK;
        }

        public void ControlsEnabling(bool enabled)
        {
            rbExclude.Enabled = rbSearchName.Enabled = rbControlpoint.Enabled = enabled;
        }

        public void Clear()
        {
            rbExclude.Populate(true);
            rbSearchName.Populate(false);
            rbControlpoint.Populate(false);
        }

        protected override void DirtyCheck()
        {
            if (!m_HasEventOriginator || IsPopulating)
                return;

            IsDirty = rbExclude.IsDirty();
            IsDirty |= rbSearchName.IsDirty();
            IsDirty |= rbControlpoint.IsDirty();
            base.DirtyCheck();
        }

        private void UiOnChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void InitializeComponent()
        {
            flowLayoutPanel1 = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
            laHeadline = new Label { AutoSize = true, Text = "Hændelsens ophav", Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
            rbExclude = new RadioButton { AutoSize = true, Text = "Udelad ophav" };
            rbSearchName = new RadioButton { AutoSize = true, Text = "Medtag personens søgenavn" };
            rbControlpoint = new RadioButton { AutoSize = true, Text = "Medtag K-punktet" };
            flowLayoutPanel1.Controls.Add(laHeadline);
            flowLayoutPanel1.Controls.Add(rbExclude);
            flowLayoutPanel1.Controls.Add(rbSearchName);
            flowLayoutPanel1.Controls.Add(rbControlpoint);
            rbExclude.CheckedChanged += UiOnChanged;
            rbSearchName.CheckedChanged += UiOnChanged;
            rbControlpoint.CheckedChanged += UiOnChanged;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(flowLayoutPanel1);
            Name = "SPSiaEventOriginator";
        }
    }
}
