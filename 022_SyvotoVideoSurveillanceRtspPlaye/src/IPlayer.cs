/*
 * Player contract that takes a video buffer and a metadata receiver, then starts playback
 * instances that callers dispose.
 */
using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    public interface IPlayer : IDisposable
    {
        void SetVideoBuffer(VideoBuffer videoBuffer);
        void SetMetadataReciever(IMetadataReceiver metadataReceiver);
        IDisposable StartInstance(MediaStreamInfo mediaStreamInfo, IPlaybackController playbackController);
    }
}
