/*
 * Exposes the current playback time and raises GotoPlaybackTime carrying a requested time.
 */
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoPlaybackNavigator {
        event Action<DateTime> GotoPlaybackTime;
        bool Enabled { get; set; }
        DateTime CurrentPlaybackTime { get; set; }
    }

}
