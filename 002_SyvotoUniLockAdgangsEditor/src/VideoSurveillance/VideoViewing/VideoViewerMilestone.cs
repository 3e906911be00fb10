using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    /// <summary>
    /// The viewer of a Milestone camera's recordings: the recorded frame's time is shown to the
    /// second with the camera name, as recordings are browsed by time.
    /// </summary>
    public class VideoViewerMilestone : VideoViewer
    {
        public VideoViewerMilestone()
        {
            FrameTimePrecision = TimePrecision.Seconds;
            CameraNameVisible = true;
        }
    }
}
