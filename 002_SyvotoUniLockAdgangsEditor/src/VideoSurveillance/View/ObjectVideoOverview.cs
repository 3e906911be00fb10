/*
 * Plays live video from up to five video servers side by side and enlarges one of them on demand.
 * When the form is shown, every video server from the data service is added to all five combo
 * boxes and the first ones are preselected. Each selection loads that server, builds a live ONVIF
 * source from its first camera in use and plays it in the paired small viewer. A click on a small
 * viewer does the same for the large viewer, and the shared m_Population flag mutes both handlers
 * while the boxes fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo;
using Syvoto.UniLock.UniLockVideo.Onvif;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public partial class ObjectVideoOverview : Form
    {
        public ObjectVideoOverview()
        {
            InitializeComponent();
        }

        private void ObjectVideoOverviewLoad(object sender, EventArgs e)
        {
        }

        private void ObjectVideoOverviewShown(object sender, EventArgs e)
        {
            // The boxes are filled on Shown rather than on Load, whose handler does nothing.
            PopulateComboBoxes();
        }

        private void ShowVideoInLargeView(object sender, EventArgs e)
        {
            if (m_Population)
                return;

            VideoViewer viewer = sender as VideoViewer;

            if (viewer != null)
            {
                Common.Types.DataContracts.DAO.dbVideoServer vs = null;

                // Each small viewer pairs with the combo box beneath it, and the item's Key is the
                // server id; success is judged only by vs coming back non-null.
                if (viewer == vvOverview1 && cbOverview1.SelectedItem != null)
                    ULServiceClient.UniqueInstance.Data.LoadVideoServer((cbOverview1.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs);
                else if (viewer == vvOverview2 && cbOverview2.SelectedItem != null)
                    ULServiceClient.UniqueInstance.Data.LoadVideoServer((cbOverview2.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs);
                else if (viewer == vvOverview3 && cbOverview3.SelectedItem != null)
                    ULServiceClient.UniqueInstance.Data.LoadVideoServer((cbOverview3.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs);
                else if (viewer == vvOverview4 && cbOverview4.SelectedItem != null)
                    ULServiceClient.UniqueInstance.Data.LoadVideoServer((cbOverview4.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs);
                else if (viewer == vvOverview5 && cbOverview5.SelectedItem != null)
                    ULServiceClient.UniqueInstance.Data.LoadVideoServer((cbOverview5.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs);

                // Stays null when the sender is none of the five small viewers or its combo box
                // has no server chosen, so the large viewer keeps its source.
                if (vs != null)
                {
                    IVideoServer vsFromData = VideoSurveillanceFactory.GetVideoServerFromdbServer(vs);

                    var dummy = ULServiceClient.UniqueInstance.Data;

                    // A new source is built rather than reusing the small viewer's, so the large
                    // viewer plays its own stream of the server's first camera in use.
                    IVideoSourceLive source = new VideoSourceLiveOnvif(ULServiceClient.UniqueInstance.Data, vsFromData.CamerasInUse.FirstOrDefault());

                    vvSelectedOverview.Source = source;
                    source.PlayForward();
                }
            }
        }

        private void ChangeVideoSource(object sender, EventArgs e)
        {
            if (m_Population)
                return;

            ComboBox cb = sender as ComboBox;

            if (cb != null)
            {
                Common.Types.DataContracts.DAO.dbVideoServer vs;
                // The item is read as a nullable KeyValuePair<long, string>; no viewer changes
                // unless the load reports IsOk.
                if (ULServiceClient.UniqueInstance.Data.LoadVideoServer((cb.SelectedItem as KeyValuePair<long, string>?).Value.Key, out vs).IsOk)
                {
                    IVideoServer vsFromData = VideoSurveillanceFactory.GetVideoServerFromdbServer(vs);

                    IVideoSourceLive source = new VideoSourceLiveOnvif(ULServiceClient.UniqueInstance.Data, vsFromData.CamerasInUse.FirstOrDefault());

                    // The source goes to the viewer paired with the box that raised the event and
                    // plays only after that viewer holds it.
                    if (cb == cbOverview1)
                        vvOverview1.Source = source;

                    else if (cb == cbOverview2)
                        vvOverview2.Source = source;

                    else if (cb == cbOverview3)
                        vvOverview3.Source = source;

                    else if (cb == cbOverview4)
                        vvOverview4.Source = source;

                    else if (cb == cbOverview5)
                        vvOverview5.Source = source;

                    source.PlayForward();
                }
            }
        }

        private void CloseFormClick(object sender, EventArgs e)
        {
            Close();
        }

        private void PopulateComboBoxes()
        {
            Common.Types.DataContracts.DAO.dbOIDDictionary videoServerOIDs;

            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out videoServerOIDs, Common.Types.DataContracts.Enums.UniLockObjectType.VideoServer);

            // Set before items are added so both handlers return at once for any event raised
            // meanwhile.
            m_Population = true;

            // Every server is added to every ComboBox on the form, so all five list the same
            // servers in the same order, showing Value and keeping Key as the id.
            foreach (var videoServerOID in videoServerOIDs.Elements)
            {
                foreach (var controls in Controls)
                {
                    ComboBox cb = controls as ComboBox;

                    if (cb != null)
                    {
                        cb.Items.Add(videoServerOID);

                        cb.DisplayMember = "Value";
                        cb.ValueMember = "Key";
                    }
                }
            }

            m_Population = false;

            // Boxes get distinct indices in Controls order: with 3 servers, cbOverview1 to
            // cbOverview3 get 0, 1 and 2, and cbOverview4 and cbOverview5 stay unselected. Only
            // the first outer pass assigns, since i reaches count there. The flag is off by now,
            // so each assignment runs ChangeVideoSource and starts that viewer.
            int i = 0;
            int count = Math.Min(videoServerOIDs.Elements.Count, 5);

            for (int j = 0; j < 5; j++)
            {
                foreach (var controls in Controls)
                {
                    ComboBox cb = controls as ComboBox;

                    if (cb != null && i < count)
                    {
                        cb.SelectedIndex = i;
                        i++;
                    }
                }
            }
        }

        private bool m_Population;
    }
}
