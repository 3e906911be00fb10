/*
 * A user control for picking a camera from a combo box and switching between live and recorded
 * playback with two button-style radio buttons. The combo holds VideoServerCamera items shown by
 * UnilockName. Changing the selection raises SelectedCameraChanged. Radio changes feed back into
 * CurrentPlaybackState, which keeps its field and the buttons in step and raises
 * PlaybackStateChanged. Both events fire only while EventsEnabled is true, and it starts false, so
 * callers can fill and preset the control without raising them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    public partial class PlaybackStateController : UserControl
    {
        /// <summary>
        /// An item type for the camera combo; the constructor binds DisplayMember and ValueMember
        /// to two of its property names.
        /// </summary>
        public class VideoServerCamera
        {
            public Int64 ServerOID { get; set; }
            public string ManufacturID { get; set; }
            public string UnilockName { get; set; }
            public VideoServerCamera(Int64 serverOid, string manufacturId, string unilockName)
            {
                ServerOID = serverOid;
                ManufacturID = manufacturId;
                UnilockName = unilockName;
            }
        }

        private VideoPlaybackState  m_CurrentPlaybackState;
        public event Action<VideoServerCamera>  SelectedCameraChanged;
        public event Action<VideoPlaybackState> PlaybackStateChanged;

        /// <summary>
        /// When false, the control still updates its selection and state but raises neither public
        /// event.
        /// </summary>
        public bool EventsEnabled { get; set; }
        /// <summary>
        /// This is the combo's live item list, so adding or removing here changes the choices at
        /// once; items that are not VideoServerCamera are never returned by SelectedCamera.
        /// </summary>
        public ComboBox.ObjectCollection Cameras
        {
            get { return cb_Camera.Items; }
        }
        public VideoServerCamera SelectedCamera
        {
            get
            {
                if (cb_Camera.SelectedItem != null && cb_Camera.SelectedItem is VideoServerCamera)
                {
                    return cb_Camera.SelectedItem as VideoServerCamera;
                }
                return null;
            }
            set
            {
                this.SafeInvoke(() =>
                {
                    // Null, a camera not in the list and the camera already selected all leave the
                    // combo untouched, so assigning null does not clear the selection.
                    if (value != null && cb_Camera.Items.Contains(value) && cb_Camera.SelectedItem != value)
                    {
                        cb_Camera.SelectedItem = value;
                    }
                });
            }
        }
        public string SelectedCameraManufacturID
        {
            get
            {
                if (SelectedCamera != null)
                {
                    return SelectedCamera.ManufacturID;
                }
                return null;
            }
            set
            {
                // Null or empty ends up as SelectedCamera = null, which that setter ignores, so
                // the current selection stays.
                if (string.IsNullOrEmpty(value))
                {
                    SelectedCamera = null;
                }
                else
                {
                    // The first camera whose ManufacturID matches wins; if none matches, the
                    // selection is left as it was.
                    foreach (var item in Cameras)
                    {
                        if (item is VideoServerCamera)
                        {
                            VideoServerCamera camera = item as VideoServerCamera;
                            if (camera.ManufacturID == value)
                            {
                                SelectedCamera = camera;
                                break;
                            }
                        }
                    }
                }
            }
        }
        public VideoPlaybackState CurrentPlaybackState 
        {
            get { return m_CurrentPlaybackState; }
            set
            {
                this.SafeInvoke(()=>
                {
                    // The field is stored before the radio button is checked. Checking it raises
                    // CheckedChanged and re-enters this setter with the same value, and this guard
                    // then makes that call a no-op. Switching buttons raises CheckedChanged on
                    // both; whichever arrives first sets the state and the second finds it equal.
                    if (m_CurrentPlaybackState != value)
                    {
                        m_CurrentPlaybackState = value;
                        // NotSet, or any other value, is only stored and touches neither button.
                        switch (m_CurrentPlaybackState)
                        {
                            case VideoPlaybackState.Live:
                                if (!rb_Live.Checked)
                                {
                                    rb_Live.Checked = true;
                                }
                                break;
                            case VideoPlaybackState.Recording:
                                if (!rb_Recording.Checked)
                                {
                                    rb_Recording.Checked = true;
                                }
                                break;
                        }
                        if (EventsEnabled && PlaybackStateChanged != null)
                        {
                            PlaybackStateChanged(m_CurrentPlaybackState);
                        }
                    }
                });
            } 
        }

        public PlaybackStateController()
        {
            InitializeComponent();
            // The designer checks neither button, so starting at NotSet makes the first Live or
            // Recording value always count as a change.
            m_CurrentPlaybackState = VideoPlaybackState.NotSet;
            cb_Camera.DisplayMember = "UnilockName";
            cb_Camera.ValueMember = "ManufacturID";
        }

        private void OnSelectedCameraChanged(Object sender, EventArgs e)
        {
            if (EventsEnabled && SelectedCameraChanged != null)
            {
                SelectedCameraChanged(SelectedCamera);
            }
            // The red camera hint is hidden after any selection change, even with events off, and
            // nothing here shows it again.
            l_SelectCamera.Visible = false;
        }
        private void OnPlaybackStateChanged(Object sender, EventArgs e)
        {
            // Whenever the Live button is not checked, the state is taken as Recording.
            CurrentPlaybackState = rb_Live.Checked ? VideoPlaybackState.Live : VideoPlaybackState.Recording;
        }
    }
}
