/*
 * Contract for an RTSP player with lifecycle, frame and playback-state events and commands to
 * start, stop, play back from a time and scale, and pause. Each playback command takes an
 * awaitAcknowledged flag, false by default.
 */
using System;
using System.Drawing;
using System.Reactive.Linq;


namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    public interface IRtspPlayer : IDisposable
    {
        // ReSharper disable once UnusedMemberInSuper.Global
        // ReSharper disable once UnusedMember.Global
        RtspPlayer.PlaybackAction CurrentAction { get; }

        // ReSharper disable once UnusedMemberInSuper.Global
        // ReSharper disable once UnusedMember.Global
        bool IsDisposed { get; }

        #region Events
        event Action Started;
        event Action Disposed;
        event Action<long> FrameDelayTicks;
        event Action<DateTime, Image> NewFrame;
        event Action PlaybackTerminated;
        event Action PlaybackCancelled;
        event Action PlaybackStarted;
        event Action PauseStarted;
        #endregion

        #region Methods
        void Start();
        void Stop(bool awaitAcknowledged = false);
        void Playback(bool awaitAcknowledged = false);
        /// <summary>
        /// A scale of 1.0 is used when none is given.
        /// </summary>
        void Playback(DateTime startTime, float scale = 1.0f, bool awaitAcknowledged = false);
        void Pause(bool awaitAcknowledged = false);
        #endregion
    }
}
