/*
 * Plays a live ONVIF camera stream: PlayForward and PlayStop return at once and do their work on
 * thread-pool tasks that create, pause or dispose an RTSP player. Progress is reported through
 * in-frame messages. Starting asks the video server for the stream setup, waits for any earlier
 * player to finish disposing, builds a new player over TCP and waits for its Started event. It
 * then begins playback unless a stop arrived meanwhile. The m_StartingPlayback flag and the
 * inherited started, pause and disposed events coordinate these tasks.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.DalvaZo.Onvif;
using Syvoto.UniLock.Common.UnilockCommonResources;
using static Syvoto.VideoSurveillance.RtspPlayer.Player.MediaStreamInfo;

namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    public class VideoSourceLiveOnvif : VideoSourceBaseOnvif, IVideoSourceLive
    {
        /// <summary>
        /// Set to RTSP only when the base constructor found a usable server; its enum name is
        /// passed as a string to GetVideoSetupLive.
        /// </summary>
        private readonly VideoSurveillance.Onvif.Media.TransportProtocol m_TransportProtocol;

        public VideoSourceLiveOnvif(IDataService dataProvider, IVideoCamera camera)
            : base(dataProvider, camera)
        {
            if (m_State.Result != VideoSourceCommunicationResult.Unknown)
            {
                Config = new VideoPlaybackConfig(this);
                m_TransportProtocol = VideoSurveillance.Onvif.Media.TransportProtocol.RTSP;
            }
        }

        public override void Dispose()
        {
            try
            {
                // The state is marked Disposed before teardown, which runs on a background task
                // with disposeCompletely set so the player reference is also cleared; exceptions
                // are logged, not rethrown.
                m_State.Set(VideoSourceCommunicationResult.Disposed);
                DisposeRtspPlayer(true);
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("VideoSourceLiveOnvif::Dispose  Exception  {0}", exc.ToString());
            }
        }

        public void NoLicense()
        {
            // Stops playback, then waits up to 15 seconds for the pause signal; the no-license
            // message is shown whether or not the wait times out.
            PlayStop();
            if (!m_WaitOnPause.WaitOne(15000))
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::NoLicense  m_WaitOnPause timeout");
            }

            NotifyNewMessage(UnilockResources.VideoSurveillanceNoLicense, VideoPlaybackMessagePosition.BottomLeft);
        }

        public void PlayStop()
        {
            // Clearing the flag makes a DoStartPlayback still in progress skip its call to
            // Playback.
            m_StartingPlayback = false;
            // Signaled here so that waiters are released when DoPlayStop finds no player to pause;
            // DoPlayStop resets it only when it actually pauses.
            m_WaitOnPause.Set();
            Task.Factory.StartNew(() =>
            {
                try
                {
                    DoPlayStop();
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exc.Message));
                }
            });
        }

        private void DoPlayStop()
        {
            // Waits up to 15 seconds for StartRtspPlayer to finish; on timeout it returns without
            // the STOPPED message. If the player is already paused or gone, no pause is sent but
            // STOPPED is still shown.
            if (m_WaitOnStarted.WaitOne(15000))
            {
                if (!IsRtspPlayerDisposed() && m_RtspPlayer.CurrentAction != RtspPlayer.PlaybackAction.Pause)
                {
                    // Reset before Pause so that the Set in OnPauseStart marks when the player
                    // reports the pause.
                    m_WaitOnPause.Reset();
                    m_RtspPlayer.Pause(false);
                }
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::PlayStop  m_WaitOnStarted timeout");
                return;
            }

            NotifyNewMessage(UnilockResources.STOPPED, VideoPlaybackMessagePosition.Left);
        }

        public void PlayForward()
        {
            StartPlayback();
        }

        private void OnNewFrame(DateTime time, Image frame)
        {
            // Frames that arrive while the player is in any other action, such as Pause, are
            // dropped; the live message is refreshed with each forwarded frame.
            if (m_RtspPlayer.CurrentAction == RtspPlayer.PlaybackAction.Playback)
            {
                NotifyNewMessage(UnilockResources.VideoSurveillanceVideoStreamLive, VideoPlaybackMessagePosition.Left);
                NotifyNewFrame(time, frame);
            }
        }

        private void OnPauseStart()
        {
            m_WaitOnPause.Set();
            NotifyNewMessage(UnilockResources.STOPPED, VideoPlaybackMessagePosition.Left);
        }

        private void OnPlaybackStart()
        {
        }

        /// <summary>
        /// When the stream is cancelled, the player is disposed without clearing its reference and
        /// listeners are told playback stopped. A modal error box is shown only while still
        /// connected.
        /// </summary>
        private void OnPlaybackCancelled()
        {
            NotifyNewMessage(UnilockResources.VideoSurveillanceNoVideoStream, VideoPlaybackMessagePosition.BottomLeft);
            DisposeRtspPlayer();
            NotifyStopPlayback();
            if (Connected)
            {
                UMessageBox.Show(UnilockResources.VideoSurveillanceNoVideoStreamError, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnPlaybackTerminated()
        {
        }

        private bool VerifyState()
        {
            // Messages are taken from the state only when not connected. False is returned only
            // for a non-empty in-frame message, so a disconnected state with an empty in-frame
            // message still returns true.
            string message = null;
            string popupmessage = null;
            if (!Connected)
            {
                message = m_State.InframeMessage;
                popupmessage = m_State.PopupMessage;
            }

            if (!string.IsNullOrEmpty(message))
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::VerifyState  {0}", message);
                NotifyNewMessage(message, VideoPlaybackMessagePosition.BottomLeft);
                if (!string.IsNullOrEmpty(popupmessage))
                {
                    UMessageBox.Show(popupmessage, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                return false;
            }

            return true;
        }

        private void StartRtspPlayer()
        {
            try
            {
                SyvotoTrace.Tracer.TraceVerbose("VideoSourceLiveOnvif::StartRtspPlayer");
                // Does nothing when not connected or when a live player exists, so a repeated
                // PlayForward reuses the running player.
                if (Connected && IsRtspPlayerDisposed())
                {
                    bool unicast = false;
                    float metadatarate;
                    string uri;
                    TimeSpan msgtimeout;
                    // m_FrameSize is filled by this call. A non-Ok result is stored in the state,
                    // and Connected is checked again below after that change.
                    VideoSourceCommunicationResult result = m_VideoServer.GetVideoSetupLive(Enum.GetName(typeof(VideoSurveillance.Onvif.Media.TransportProtocol), m_TransportProtocol), ref unicast, out m_FrameSize, out metadatarate, out uri, out msgtimeout);
                    if (result != VideoSourceCommunicationResult.Ok)
                    {
                        m_State.Set(result);
                    }

                    if (Connected)
                    {
                        m_WaitOnStarted.Reset();
                        // Waits up to 16 seconds for an earlier DisposeRtspPlayer task to finish;
                        // on timeout no new player is created.
                        if (!m_WaitOnDisposed.WaitOne(16000))
                        {
                            SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::StartRtspPlayer  m_WaitOnDisposed timeout");
                        }
                        else
                        {
                            if (m_RtspPlayer != null)
                            {
                                // A player disposed without disposeCompletely keeps its Disposed
                                // handler and its reference; both are dropped here before the
                                // player is replaced.
                                m_RtspPlayer.Disposed -= OnDisposed;
                                m_RtspPlayer = null;
                            }

                            NotifyNewMessage(UnilockResources.VideoSurveillanceCreatingVideoStreamClient, VideoPlaybackMessagePosition.Left);
                            m_RtspPlayer = new RtspPlayer(Transport.Tcp, uri, m_FrameSize, metadatarate, m_VideoServer.LoginInfo.Username, m_VideoServer.LoginInfo.Password, msgtimeout, true);
                            m_RtspPlayer.Disposed += OnDisposed;
                            m_RtspPlayer.NewFrame += OnNewFrame;
                            m_RtspPlayer.PauseStarted += OnPauseStart;
                            m_RtspPlayer.PlaybackTerminated += OnPlaybackTerminated;
                            m_RtspPlayer.PlaybackCancelled += OnPlaybackCancelled;
                            m_RtspPlayer.PlaybackStarted += OnPlaybackStart;
                            m_RtspPlayer.Started += OnStarted;
                            // The disposed flag is cleared only after Start. Up to 15 seconds are
                            // then spent waiting for the Started event, which runs OnStarted.
                            m_RtspPlayer.Start();
                            m_RtspPlayerDisposed = false;
                            if (!m_WaitOnStarted.WaitOne(15000))
                            {
                                SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::StartRtspPlayer  m_WaitOnStarted timeout");
                            }
                            else
                            {
                                NotifyNewMessage(UnilockResources.VideoSurveillanceVideoStreamClientCreated, VideoPlaybackMessagePosition.Left);
                            }
                        }
                    }
                }

                // Signaled on every path that reaches here, including when no player was created,
                // so the wait in DoPlayStop does not run to its timeout.
                m_WaitOnStarted.Set();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("VideoSourceLiveOnvif::StartRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, exc.ToString());
            }
        }

        private void DisposeRtspPlayer(bool disposeCompletely = false)
        {
            // With no live player, only the disposed event is signaled, which releases a waiter in
            // StartRtspPlayer.
            if (IsRtspPlayerDisposed())
            {
                m_WaitOnDisposed.Set();
                return;
            }

            m_WaitOnDisposed.Reset();
            // Set before the task is queued so IsRtspPlayerDisposed returns true at once, and
            // StartRtspPlayer and DoStartPlayback do not use a player that is being torn down.
            m_RtspPlayerDisposed = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    SyvotoTrace.Tracer.TraceVerbose("VideoSourceLiveOnvif::DisposeRtspPlayer");
                    lock (m_LockObject)
                    {
                        if (m_RtspPlayer != null)
                        {
                            try
                            {
                                NotifyNewMessage(UnilockResources.VideoSurveillanceClosingVideoStreamClient, VideoPlaybackMessagePosition.Left);
                                // The Disposed handler is left attached so the player's Disposed
                                // event can run OnDisposed and signal m_WaitOnDisposed, which the
                                // finally block waits on for up to 15 seconds.
                                m_RtspPlayer.Dispose();
                                m_RtspPlayer.NewFrame -= OnNewFrame;
                                m_RtspPlayer.PauseStarted -= OnPauseStart;
                                m_RtspPlayer.PlaybackTerminated -= OnPlaybackTerminated;
                                m_RtspPlayer.PlaybackCancelled -= OnPlaybackCancelled;
                                m_RtspPlayer.PlaybackStarted -= OnPlaybackStart;
                                m_RtspPlayer.Started -= OnStarted;
                            }
                            catch (Exception exc)
                            {
                                SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::DisposeRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, exc.ToString());
                            }
                            finally
                            {
                                if (!m_WaitOnDisposed.WaitOne(15000))
                                {
                                    SyvotoTrace.Tracer.TraceWarning("VideoSourceLiveOnvif::DisposeRtspPlayer  m_WaitOnDisposed timeout");
                                }

                                if (disposeCompletely)
                                {
                                    m_RtspPlayer.Disposed -= OnDisposed;
                                    m_RtspPlayer = null;
                                }
                            }

                            NotifyNewMessage(UnilockResources.VideoSurveillanceVideoStreamClientClosed, VideoPlaybackMessagePosition.Left);
                        }
                    }

                    // Signaled again after the lock so that waiters are released even if
                    // OnDisposed never fired and the wait timed out.
                    m_WaitOnDisposed.Set();
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError("VideoSourceLiveOnvif::DisposeRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, exc.ToString());
                }
            });
        }

        private void StartPlayback()
        {
            // Set before the task is queued so that a PlayStop issued right afterwards can cancel
            // the pending playback.
            m_StartingPlayback = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    DoStartPlayback();
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exc.Message));
                }
            });
        }

        private void DoStartPlayback()
        {
            SyvotoTrace.Tracer.TraceVerbose("VideoSourceLiveOnvif::StartPlayback");
            NotifyNewMessage(string.Empty, VideoPlaybackMessagePosition.BottomLeft);
            StartRtspPlayer();
            // Checking m_StartingPlayback both here and before Playback lets a PlayStop that
            // arrives during StartRtspPlayer or VerifyState keep Playback from being sent.
            if (m_StartingPlayback)
            {
                if (!VerifyState())
                {
                    DisposeRtspPlayer();
                    NotifyStopPlayback();
                }
                else
                {
                    if (m_StartingPlayback && !IsRtspPlayerDisposed())
                    {
                        NotifyNewMessage(UnilockResources.VideoSurveillanceAwaitingVideoStream, VideoPlaybackMessagePosition.Left);
                        m_RtspPlayer.Playback(false);
                    }
                }
            }

            m_StartingPlayback = false;
        }
    }
}
