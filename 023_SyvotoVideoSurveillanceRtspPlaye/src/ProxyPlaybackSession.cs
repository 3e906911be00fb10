using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib
{
    /// <summary>
    /// Wraps a native playback session for its controller. It stays in the player's process and
    /// is called from the controller's process by remoting.
    /// </summary>
    public unsafe class ProxyPlaybackSession : MarshalByRefObject, Syvoto.VideoSurveillance.RtspPlayer.Player.IPlaybackSession
    {
        private readonly IPlaybackSession* m_Session;

        public ProxyPlaybackSession(IPlaybackSession* session)
        {
            m_Session = session;
        }

        public bool Play()
        {
            // Zero ticks: play from the live position at normal speed.
            return global::Module1.play(m_Session, 0, 1.0f);
        }

        public bool Play(PlaybackInfo playbackInfo)
        {
            return global::Module1.play(m_Session, playbackInfo.startTime.ToUniversalTime().Ticks, playbackInfo.scale);
        }

        public bool Pause()
        {
            return global::Module1.pause(m_Session);
        }

        public bool Close()
        {
            return global::Module1.close(m_Session);
        }

        public bool Closed()
        {
            return global::Module1.closed(m_Session);
        }

        public void Liveness()
        {
            global::Module1.liveness(m_Session);
        }

        /// <summary>
        /// Lives as long as the session: the controller holds it for the whole stream.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
