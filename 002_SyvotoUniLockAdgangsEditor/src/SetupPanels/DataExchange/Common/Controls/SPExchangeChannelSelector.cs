/*
 * Offers the driver infos in a drop-down by title and reports the operator's choice of channel
 * type. Populate selects the saved type without raising SelectedChannelChanged and keeps it as the
 * baseline IsDirty compares with. Init must come first, since Populate only finds types among the
 * items already added. The manual button is enabled only when ShowUserManualEnabled is set and the
 * chosen driver info names a manual; its click starts that file from the documentation folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    /// <summary>
    /// Chooses the channel type of an import or export channel, and opens the user manual of the
    /// chosen type from the documentation folder.
    /// </summary>
    public class SPExchangeChannelSelector : UserControl
    {
        private readonly Label lblHeader;
        private readonly ComboBox cbChannelType;
        private readonly Button btnUserManual;
        /// <summary>
        /// Type read back after Populate; 0 until then, or when the saved type was not among the
        /// items.
        /// </summary>
        private int m_PopulatedChannelType;
        /// <summary>
        /// Set during Populate so the programmatic selection is not reported as the operator's.
        /// </summary>
        private bool m_Populating;
        private bool m_ShowUserManualEnabled;

        public SPExchangeChannelSelector()
        {
            lblHeader = new Label { AutoSize = true, Location = new Point(0, 4) };
            cbChannelType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Title", Location = new Point(100, 0), Width = 250 };
            btnUserManual = new Button { Text = "Brugervejledning", AutoSize = true, Location = new Point(360, 0), Enabled = false };

            cbChannelType.SelectedIndexChanged += UiOnSelectedIndexChanged;
            btnUserManual.Click += UiOnUserManualClick;

            Controls.Add(lblHeader);
            Controls.Add(cbChannelType);
            Controls.Add(btnUserManual);
        }

        public event Action<int> SelectedChannelChanged;

        public event Action ShowHeights;

        public string HeaderText
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        public bool ChannelSelectorEnabled
        {
            get { return cbChannelType.Enabled; }
            set { cbChannelType.Enabled = value; }
        }

        /// <summary>
        /// The button is usable only when allowed and the chosen type has a user manual.
        /// </summary>
        public bool ShowUserManualEnabled
        {
            get { return m_ShowUserManualEnabled; }
            set
            {
                m_ShowUserManualEnabled = value;
                UpdateUserManualButton();
            }
        }

        /// <summary>
        /// The channel type of the chosen item; 0 when nothing is chosen.
        /// </summary>
        public int SelectedChannelType
        {
            get { return (cbChannelType.SelectedItem as IExchangeDriverInfo)?.Type ?? 0; }
        }

        /// <summary>
        /// Example: populated with 3, choosing 5 makes it dirty, and choosing 3 again clears it.
        /// </summary>
        public bool IsDirty
        {
            get { return SelectedChannelType != m_PopulatedChannelType; }
        }

        public void Init(IEnumerable<IExchangeDriverInfo> driverInfos)
        {
            cbChannelType.Items.Clear();
            foreach (IExchangeDriverInfo driverInfo in driverInfos)
            {
                cbChannelType.Items.Add(driverInfo);
            }
        }

        /// <summary>
        /// Chooses the saved channel type without raising SelectedChannelChanged.
        /// </summary>
        public void Populate(int channelType)
        {
            try
            {
                m_Populating = true;
                // A type not among the items gives null and so no selection.
                cbChannelType.SelectedItem = cbChannelType.Items.OfType<IExchangeDriverInfo>().FirstOrDefault(i => i.Type == channelType);
                // Read back rather than copied from channelType, so an unknown type leaves a
                // baseline of 0 and the selector is not dirty.
                m_PopulatedChannelType = SelectedChannelType;
                UpdateUserManualButton();
            }
            finally
            {
                m_Populating = false;
            }
        }

        private void UiOnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUserManualButton();
            // The button follows every selection, but only the operator's changes are passed on.
            if (!m_Populating)
            {
                SelectedChannelChanged?.Invoke(SelectedChannelType);
            }
        }

        private void UiOnUserManualClick(object sender, EventArgs e)
        {
            string userManual = (cbChannelType.SelectedItem as IExchangeDriverInfo)?.UserManual;
            if (!string.IsNullOrEmpty(userManual))
            {
                // The manual name is taken relative to the documentation folder; Path.Combine
                // returns a rooted name unchanged.
                Process.Start(Path.Combine(UnilockFolders.GetFolder(FolderType.AppFilesDoc), userManual));
            }
        }

        private void UpdateUserManualButton()
        {
            // Both conditions must hold: with the flag set but nothing chosen, or a chosen type
            // without a manual, the button stays disabled.
            btnUserManual.Enabled = m_ShowUserManualEnabled && !string.IsNullOrEmpty((cbChannelType.SelectedItem as IExchangeDriverInfo)?.UserManual);
        }
    }
}
