/*
 * Describes a playback control surface that raises one event for each user command and takes no
 * action itself. The scaled play events carry a float speed factor. Its settable flags and scale
 * bounds mirror the read-only values on IVideoPlaybackConfig.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoPlaybackController {
        event Action<float> PlayReverseScaled;
        event Action PlayReverse;
        event Action PlayStop;
        event Action PlayForward;
        event Action<float> PlayForwardScaled;
        event Action FistSequence;
        event Action PrevSequence;
        event Action NextSequence;
        event Action LastSequence;
        event Action PrevFrame;
        event Action NextFrame;

        bool Enabled { get; set; }
        bool AdvancedNavigationEnabled { get; set; }
        bool AdvancedPlaybackEnabled { get; set; }
        float MinPlaybackScale { get; set; }
        int MaxPlaybackScale { get; set; }
        /// <summary>
        /// Without an argument, playback starts forward.
        /// </summary>
        void StartPlayback(bool reverse=false);
        void StopPlayback();

    }

}
