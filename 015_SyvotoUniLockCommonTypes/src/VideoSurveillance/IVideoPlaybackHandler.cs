/*
 * Basic playback contract: stop, play forward, and an event raised when playback stops.
 */
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoPlaybackHandler {

        event System.Action StopPlayback;
        void PlayStop();
        void PlayForward();

    }

}
