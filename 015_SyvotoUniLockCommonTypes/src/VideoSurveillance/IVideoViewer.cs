/*
 * Shows one video source and lets callers set the frame-time precision, the visibility of the
 * camera name and of messages, and the text color.
 */
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Drawing;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoViewer {
        IVideoSource Source { get; set; }
        bool CameraNameVisible { get; set; }
        TimePrecision FrameTimePrecision { get; set; }
        bool MessageVisible { get; set; }
        Color TextColor { get; set; }
    }

}
