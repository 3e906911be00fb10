using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    /// <summary>
    /// The video viewer window (ChildFormKind.VideoViewer): the camera picture with the transport
    /// panel under it. The window that opens it hands it the camera through SetController; the
    /// tool bar opens it as an object window (UniLockObjectType.VideoViewer), and the windows that
    /// show a camera then find it open and play in it.
    /// </summary>
    public class VideoViewerForm : Form, IPositionedForm
    {
        private readonly VideoViewer m_Viewer;
        private readonly VideoPlaybackController m_Transport;
        private VideoViewerFormController m_Controller;

        public VideoViewerForm()
        {
            m_Viewer = new VideoViewer { Dock = DockStyle.Fill, CameraNameVisible = true, FrameTimePrecision = TimePrecision.Seconds };
            m_Transport = new VideoPlaybackController { Dock = DockStyle.Bottom };
            Controls.Add(m_Viewer);
            Controls.Add(m_Transport);
            ClientSize = new System.Drawing.Size(660, 560);
            Text = "Video";
        }

        public int WindowNumber { get; set; } = (int)UniLockObjectType.VideoViewer;

        public void ForceClose()
        {
            Close();
        }

        /// <summary>
        /// Shows the controller's camera, stopping the one shown before.
        /// </summary>
        public void SetController(VideoViewerFormController controller)
        {
            m_Controller?.Dispose();
            m_Controller = controller;
            Text = controller.Camera.UniLockName;
            m_Controller.Start(m_Viewer, m_Transport);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_Controller?.Dispose();
            m_Controller = null;
            base.OnFormClosed(e);
        }
    }
}
