using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// First step of adding a video server: the operator picks the kind of server (a Milestone
    /// server, or Onvif cameras set up by hand or found by a search on the network). The video
    /// server window reads Manufacturer and CreatorOnvif after OK.
    /// </summary>
    public partial class AddNewVideoServer : Form
    {
        public AddNewVideoServer()
        {
            InitializeComponent();
        }

        public VideoManufacturer Manufacturer { get; private set; } = VideoManufacturer.None;

        /// <summary>How Onvif cameras are created; ManualOnvif is the search the video server window runs.</summary>
        public OnvifCreator CreatorOnvif { get; private set; } = OnvifCreator.CreateManually;

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (rbMilestone.Checked)
            {
                Manufacturer = VideoManufacturer.Milestone;
            }
            else
            {
                Manufacturer = VideoManufacturer.Onvif;
                CreatorOnvif = rbOnvifSearch.Checked ? OnvifCreator.ManualOnvif : OnvifCreator.CreateManually;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
