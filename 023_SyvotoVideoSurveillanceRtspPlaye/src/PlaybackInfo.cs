using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// Where recorded playback starts (UTC) and at what speed; 1.0 is normal speed.
    /// </summary>
    [Serializable]
    public class PlaybackInfo
    {
        public PlaybackInfo(DateTime startTime, float scale)
        {
            this.startTime = startTime;
            this.scale = scale;
        }

        public DateTime startTime { get; }
        public float scale { get; }
    }

    /// <summary>
    /// Session state reported as the info of the session callbacks.
    /// </summary>
    public enum PlaybackState
    {
        PLAY,
        EOF
    }
}
