/*
 * Adds reverse and scaled playback, stepping by sequence and by frame, and a jump to a sequence by
 * time that returns a bool result.
 */
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoPlaybackHandlerAdvanced : IVideoPlaybackHandler {
        void PlayReverseScaled(float scale);
        void PlayReverse();
        void PlayForwardScaled(float scale);
        void FirstSequence();
        void PrevSequence();
        void NextSequence();
        void LastSequence();
        void PrevFrame();
        void NextFrame();
        bool GotoSequence(DateTime time);

    }

}
