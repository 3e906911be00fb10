/*
 * Bridges a native player instance to managed code. Cdecl delegate types describe native-callable
 * callbacks for session lifecycle events and metadata packets. The matching instance methods
 * forward each lifecycle event to playbackController and each metadata packet to metadataReceiver.
 * Cleanup releases the native player, disposes the video buffer lock and drops the metadata
 * receiver. Both Dispose and Destroy reach Cleanup. Each release step nulls its field, so repeated
 * calls skip work already done.
 */
namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    using System;
    using System.Runtime.InteropServices;
    using Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib;
    using Syvoto.VideoSurveillance.RtspPlayer.Utils.Common;

    public class Live555 : IDisposable
    {
        /// <summary>
        /// The return value is marshalled as a single byte, so native code sees a one-byte true or
        /// false rather than a four-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe delegate bool PlaybackSessionInitialized_t(PlayerLib.IPlaybackSession* session, uint sessionTimeout);
        /// <summary>
        /// A delegate stored in a field stays reachable as long as this object does. This matters
        /// if a function pointer made from it is handed to native code.
        /// </summary>
        public PlaybackSessionInitialized_t playbackSessionInitialized;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionReady_t(int info);
        public PlaybackSessionReady_t playbackSessionReady;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionClosing_t(int info);
        public PlaybackSessionClosing_t playbackSessionClosing;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionClosed_t(int info);
        public PlaybackSessionClosed_t playbackSessionClosed;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionPlaybackStart_t(int info);
        public PlaybackSessionPlaybackStart_t playbackSessionPlaybackStart;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionPlaybackEnd_t(int info);
        public PlaybackSessionPlaybackEnd_t playbackSessionPlaybackEnd;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionPauseStart_t(int info);
        public PlaybackSessionPauseStart_t playbackSessionPauseStart;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionPauseEnd_t(int info);
        public PlaybackSessionPauseEnd_t playbackSessionPauseEnd;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PlaybackSessionLiveness_t(int info);
        public PlaybackSessionLiveness_t playbackSessionLiveness;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void MetadataCallback_t(void* buffer, int size, [MarshalAs(UnmanagedType.U1)] bool markerBit, int seqNum);
        public MetadataCallback_t metadataCallback;

        /// <summary>
        /// Raw native pointer. Null means no instance is held, and Cleanup uses that to decide
        /// whether to release it.
        /// </summary>
        protected unsafe PlayerLib.Live555* playerInstance;
        protected VideoBuffer videoBuffer;
        protected IMetadataReceiver metadataReceiver;
        protected IPlaybackController playbackController;
        /// <summary>
        /// Holds mapped video data until disposed. Cleanup disposes it and nulls it.
        /// </summary>
        protected IDisposable<MappedData> videoBufferLock;

        private void Destroy()
        {
            Cleanup();
        }

        unsafe public void Cleanup()
        {
            // The pointer is copied to a local before release. The field is nulled afterwards, so
            // a second Cleanup call skips this block instead of passing the same pointer to ks and
            // delete again.
            if (playerInstance != null)
            {
                PlayerLib.Live555* p = playerInstance;

                global::Module1.ks(p);
                global::Module1.delete(p);
                playerInstance = null;
            }

            if (videoBufferLock != null)
            {
                videoBufferLock.Dispose();
                videoBufferLock = null;
            }

            // Once this is null, MetadataCallback drops any packet that still arrives.
            metadataReceiver = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool PlaybackSessionInitialized(PlayerLib.IPlaybackSession* session, uint sessionTimeout)
        {
            // The native session pointer is wrapped in a ProxyPlaybackSession before the
            // controller sees it. The controller's verdict is returned to the native caller.
            return playbackController.Initialized(new ProxyPlaybackSession(session), sessionTimeout);
        }

        public void PlaybackSessionReady(int info)
        {
            playbackController.Ready(info);
        }

        public void PlaybackSessionClosing(int info)
        {
            playbackController.Closing(info);
        }

        public void PlaybackSessionClosed(int info)
        {
            playbackController.Closed(info);
        }

        public void PlaybackSessionPlaybackStart(int info)
        {
            playbackController.PlaybackStart(info);
        }

        public void PlaybackSessionPlaybackEnd(int info)
        {
            playbackController.PlaybackEnd(info);
        }

        public void PlaybackSessionPauseStart(int info)
        {
            playbackController.PauseStart(info);
        }

        public void PlaybackSessionPauseEnd(int info)
        {
            playbackController.PauseEnd(info);
        }

        public void PlaybackSessionLiveness(int info)
        {
            playbackController.Liveness(info);
        }

        unsafe public void MetadataCallback(void* buffer, int size, [MarshalAs(UnmanagedType.U1)] bool markerBit, int seqNum)
        {

            // Packets are silently discarded when no receiver is set, for example after Cleanup.
            if (metadataReceiver != null)
            {
                try
                {
                    // The pointer is wrapped without copying. The receiver must read the data
                    // during this call, before native code reuses the buffer.
                    IntPtr pBuffer = new IntPtr(buffer);
                    metadataReceiver.ProcessMetadata(pBuffer, size, markerBit, seqNum);
                }
                catch (Exception)
                {
                    // ignore
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Only an explicit Dispose (disposing true) runs Cleanup. With false, nothing is released
        /// here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Cleanup();
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Cleanup has already run, so the finalizer is skipped for this object.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
