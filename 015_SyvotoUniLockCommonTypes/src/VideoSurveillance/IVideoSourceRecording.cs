/*
 * Disposable recorded video source with the full advanced playback set and a flag saying whether
 * the video is covered.
 */
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoSourceRecording : IVideoSource, IDisposable, IVideoPlaybackHandlerAdvanced {
        bool IsVideoCovered { get; }
    }

}
