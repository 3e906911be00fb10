/*
 * Builds a top-down column of labels: the header, then a bold title and a wrapped description for
 * each driver info. It reports the column's preferred height through HeightChanged so the holder
 * can size its space for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    /// <summary>
    /// The info page of the data exchange setup: a header and, for each channel type, its title
    /// and a short description.
    /// </summary>
    public class SPExchangeChannelInfos : UserControl
    {
        private readonly FlowLayoutPanel flpInfos;
        private readonly Label lblHeader;

        public SPExchangeChannelInfos()
        {
            // Auto-sizing without wrapping keeps one column, just tall enough for all labels; that
            // is the height UpdateSize reports.
            flpInfos = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Top
            };
            // The bottom margin spaces the header from the first title.
            lblHeader = new Label { AutoSize = true, Margin = new Padding(3, 3, 3, 12) };
            flpInfos.Controls.Add(lblHeader);
            Controls.Add(flpInfos);
        }

        public event EventHandler<HeightChangedEventArgs> HeightChanged;

        public string Header
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        public void Init(IEnumerable<IExchangeDriverInfo> driverInfos)
        {
            foreach (IExchangeDriverInfo driverInfo in driverInfos)
            {
                flpInfos.Controls.Add(new Label { Text = driverInfo.Title, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                // Width is capped at 600 with no height limit, so a long description wraps onto
                // more lines instead of widening the page.
                flpInfos.Controls.Add(new Label { Text = driverInfo.Description, AutoSize = true, MaximumSize = new Size(600, 0), Margin = new Padding(3, 0, 3, 12) });
            }
            // Raised once after all labels are added, not once per label.
            UpdateSize();
        }

        /// <summary>
        /// Tells the page holding the infos how high they are now.
        /// </summary>
        public void UpdateSize()
        {
            HeightChanged?.Invoke(this, new HeightChangedEventArgs(flpInfos.PreferredSize.Height));
        }
    }
}
