namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// Commands to an open playback session. Each returns whether the session accepted it.
    /// </summary>
    public interface IPlaybackSession
    {
        bool Play();
        bool Play(PlaybackInfo playbackInfo);
        bool Pause();
        bool Close();
        bool Closed();
        void Liveness();
    }

    /// <summary>
    /// Receives the session events of a player.
    /// </summary>
    public interface IPlaybackController
    {
        bool Initialized(IPlaybackSession playbackSession, uint sessionTimeout);
        void Ready(int info);
        void Closing(int info);
        void Closed(int info);
        void PlaybackStart(int info);
        void PlaybackEnd(int info);
        void PauseStart(int info);
        void PauseEnd(int info);
        void Liveness(int info);
    }

    /// <summary>
    /// Receives the packets of the stream's metadata track.
    /// </summary>
    public interface IMetadataReceiver
    {
        void ProcessMetadata(System.IntPtr buffer, int size, bool markerBit, int seqNum);
    }
}
