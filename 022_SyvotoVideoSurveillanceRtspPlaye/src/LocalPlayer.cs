using System;
using System.Runtime.InteropServices;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// The player that runs in the host process: a native live555 player that writes decoded
    /// frames into the shared video buffer and reports through the Live555 callbacks.
    /// </summary>
    internal class LocalPlayer : Live555, IPlayer
    {
        public void SetVideoBuffer(VideoBuffer videoBuffer)
        {
            this.videoBuffer = videoBuffer;
        }

        public void SetMetadataReciever(IMetadataReceiver metadataReceiver)
        {
            this.metadataReceiver = metadataReceiver;
        }

        /// <summary>
        /// The returned handle stops and frees the native player.
        /// </summary>
        public unsafe IDisposable StartInstance(MediaStreamInfo mediaStreamInfo, IPlaybackController playbackController)
        {
            this.playbackController = playbackController;

            playbackSessionInitialized   = PlaybackSessionInitialized;
            playbackSessionReady         = PlaybackSessionReady;
            playbackSessionClosing       = PlaybackSessionClosing;
            playbackSessionClosed        = PlaybackSessionClosed;
            playbackSessionPlaybackStart = PlaybackSessionPlaybackStart;
            playbackSessionPlaybackEnd   = PlaybackSessionPlaybackEnd;
            playbackSessionPauseStart    = PlaybackSessionPauseStart;
            playbackSessionPauseEnd      = PlaybackSessionPauseEnd;
            playbackSessionLiveness      = PlaybackSessionLiveness;
            metadataCallback             = MetadataCallback;

            IntPtr[] callbacks =
            {
                Marshal.GetFunctionPointerForDelegate(playbackSessionInitialized),
                Marshal.GetFunctionPointerForDelegate(playbackSessionReady),
                Marshal.GetFunctionPointerForDelegate(playbackSessionClosing),
                Marshal.GetFunctionPointerForDelegate(playbackSessionClosed),
                Marshal.GetFunctionPointerForDelegate(playbackSessionPlaybackStart),
                Marshal.GetFunctionPointerForDelegate(playbackSessionPlaybackEnd),
                Marshal.GetFunctionPointerForDelegate(playbackSessionPauseStart),
                Marshal.GetFunctionPointerForDelegate(playbackSessionPauseEnd),
                Marshal.GetFunctionPointerForDelegate(playbackSessionLiveness),
                Marshal.GetFunctionPointerForDelegate(metadataCallback)
            };

            // The native player writes into the buffer for as long as it runs; Cleanup unlocks it.
            videoBufferLock = videoBuffer.Lock();
            UserNameToken user = mediaStreamInfo.userNameToken;
            playerInstance = global::Module1.create(mediaStreamInfo.url, (int) mediaStreamInfo.transport, user?.userName, user?.password,
                                                    videoBufferLock.value.headerPtr, videoBuffer.width, videoBuffer.height, videoBuffer.stride,
                                                    videoBuffer.pixelFormat, callbacks);
            if (playerInstance == null)
            {
                // No player could be made for the stream: report ready without a session, so the
                // controller's waiting calls go on and find no session.
                playbackController.Ready(0);
            }

            return this;
        }
    }
}
