/*
 * Wraps a hosted RTSP player. Start builds the stream description, and InitProcess starts the
 * player instance with this object as its callback target, plus a background render task that
 * copies frames out of a shared video buffer. The player calls back into Initialized, Ready,
 * PlaybackStart, PauseStart, Closing and Closed, which set the playback session, CurrentAction and
 * the started and closed wait handles. Stop, Playback and Pause wait up to 15 seconds for startup,
 * then run one action thread at a time that reissues the session command every 50 ms until it
 * succeeds (unless acknowledgement is awaited), the session stops being ready, or the thread is
 * cancelled. The render task publishes frames only while CurrentAction is Playback, and Dispose
 * cancels that task and disposes the player instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.VideoSurveillance.RtspPlayer.Player;

namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    /// <summary>
    /// Serves both as the control API for callers and as the IPlaybackController whose callback
    /// methods the hosted player invokes once InitProcess passes this instance to StartInstance.
    /// </summary>
    public class RtspPlayer : IRtspPlayer, IPlaybackController
    {
        /// <summary>
        /// Rate passed to PlaybackInfo when the timed Playback overload is called without a scale.
        /// </summary>
        public const float SCALE_NORMAL_PLAYBACK = 1.0f;

        /// <summary>
        /// Tracks the command state: the render loop forwards frames only in Playback,
        /// AwaitPlayback arms a 15-second cancellation timer, and Pause or NoOperation leave the
        /// last image unchanged.
        /// </summary>
        public enum PlaybackAction
        {
            NoOperation,
            AwaitPlayback,
            Playback,
            Pause
        }

        /// <summary>
        /// Taken only by Dispose.
        /// </summary>
        private readonly object m_LockObject = new object();
        /// <summary>
        /// Creation time stamped into every trace line by CreatedTraceLog, so log lines from
        /// separate player instances can be told apart.
        /// </summary>
        private readonly DateTime m_Created = DateTime.Now;
        private readonly MediaStreamInfo.Transport m_MediaStreamTransport;
        private readonly string m_RtspUrl;
        private readonly Size m_FrameSize;
        private readonly float m_FrameRate;
        private readonly UserNameToken m_UserToken;
        /// <summary>
        /// When true, the render loop abandons playback after more than 15 seconds without a new
        /// frame, both while awaiting the first frame and during playback.
        /// </summary>
        private readonly bool m_PlaybackTimeout;
        /// <summary>
        /// Subtracted from local time to stamp live frames when the statistics carry no server
        /// time.
        /// </summary>
        private readonly TimeSpan m_ServerTimeOffset;
        private readonly CompositeDisposable m_Disposables;
        /// <summary>
        /// Set by Ready, or by Start when the URL is empty; Stop, Playback and Pause block up to 15
        /// seconds on it and do nothing if it stays unset.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnStarted = new ManualResetEvent(false);
        /// <summary>
        /// Reset when Stop launches a close thread; set by Closed once the stream is marked closed,
        /// or at once by Stop when the session is not ready.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnClosed = new ManualResetEvent(false);
        /// <summary>
        /// Supplied by the player through Initialized; null after Dispose or when Initialized
        /// arrives after disposal, which makes IsPlaybackSessionReady return false.
        /// </summary>
        private IPlaybackSession m_PlaybackSession;
        /// <summary>
        /// Liveness timer period in milliseconds; Initialized replaces the constructor's default.
        /// </summary>
        private uint m_SessionTimeout;
        /// <summary>
        /// True only after Ready with a live session; cleared by Stop and Dispose.
        /// </summary>
        private bool m_Started = false;
        private bool m_Disposed = false;
        /// <summary>
        /// DateTime.MinValue marks live playback; any later value makes the render loop stamp
        /// frames relative to this start.
        /// </summary>
        private DateTime m_StartTime;
        /// <summary>
        /// The thread only schedules the render task and then ends; Dispose joins it.
        /// </summary>
        private Thread m_PlaybackThread;
        /// <summary>
        /// Disposing it cancels the render task's token.
        /// </summary>
        private SerialDisposable m_RenderSubscription;
        /// <summary>
        /// At most one action thread is kept; StartActionThread replaces it, and PlaybackStart,
        /// PauseStart, Closing and Dispose stop it.
        /// </summary>
        private Thread m_ActionThread;
        /// <summary>
        /// Set by a retry loop once its command succeeds, or by AbortActionThread; cleared just
        /// before a new action thread starts.
        /// </summary>
        private bool m_ActionThreadCancel;
        /// <summary>
        /// Set when Closing reports EOF or Closed reports PLAY; Closed signals disposal only when
        /// it is true.
        /// </summary>
        private bool m_StreamClosed;
        private System.Threading.Timer m_Liveness;


        /// <summary>
        /// Stores the stream settings only; nothing connects until Start, which hands the
        /// credentials token to MediaStreamInfo.
        /// </summary>
        public RtspPlayer(MediaStreamInfo.Transport mediaStreamTransport, string rtspUrl, Size frameSize, float frameRate, string username, string password,
                          TimeSpan rtspServerTimeOffset = default, bool playbackTimeout = true)
        {
            CurrentAction     = PlaybackAction.NoOperation;
            m_MediaStreamTransport = mediaStreamTransport;
            m_RtspUrl      = rtspUrl;
            m_ServerTimeOffset = rtspServerTimeOffset;
            m_FrameSize    = frameSize;
            m_FrameRate    = frameRate;
            m_UserToken    = new UserNameToken(username, password);
            m_PlaybackTimeout = playbackTimeout;
            m_Disposables  = new CompositeDisposable();
            // Default liveness period in milliseconds, used until Initialized computes one from
            // the session timeout.
            m_SessionTimeout = 119 * 1000;
        }

        
        public PlaybackAction CurrentAction { get; private set; }     // Current states record, used to signal if a Play or Pause is issued


        /// <summary>
        /// Marks the player disposed, stops any action thread, cancels the render task, waits up to
        /// 15 seconds for the playback thread, and finally disposes the player instance added in
        /// InitProcess.
        /// </summary>
        public void Dispose()
        {
            lock (m_LockObject)
            {
                SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Dispose  {0}  disposing", CreatedTraceLog());
                m_Disposed = true;
                m_Started  = false;
                // Dropping the session makes IsPlaybackSessionReady false, which ends the retry
                // loops of the timed Playback and Pause commands and turns later commands and
                // liveness ticks into no-ops.
                m_PlaybackSession = null;
                AbortActionThread();
                if (m_RenderSubscription != null)
                {
                    try
                    {
                        // Cancels the render token, so DoPlayback leaves its loop, disposes its
                        // player reference and raises PlaybackTerminated.
                        m_RenderSubscription.Dispose();
                        if (m_PlaybackThread != null)
                        {
                            try
                            {
                                // Gives the thread 15 seconds to end before aborting it.
                                if (!m_PlaybackThread.Join(15000))
                                    m_PlaybackThread.Abort();
                            }
                            catch (Exception e1)
                            {
                                SyvotoTrace.Tracer.TraceWarning("RtspPlayer::Dispose  Exception 1  {0}  {1}", e1.Message, CreatedTraceLog());
                            }
                            finally
                            {
                                m_PlaybackThread = null;
                            }
                        }
                    }
                    catch (Exception e2)
                    {
                        SyvotoTrace.Tracer.TraceWarning("RtspPlayer::Dispose  Exception 2  {0}  {1}", e2.Message, CreatedTraceLog());
                    }
                    finally
                    {
                        m_RenderSubscription = null;
                    }
                }

                // Disposes the handle returned by StartInstance in InitProcess.
                m_Disposables.Dispose();
            }
        }

        public event Action Started;
        public event Action Disposed;
        public event Action<long> FrameDelayTicks;
        public event Action<DateTime, Image> NewFrame;
        public event Action PlaybackTerminated;
        public event Action PlaybackCancelled;
        public event Action PlaybackStarted;
        public event Action PauseStarted;

        public bool IsDisposed => m_Disposed;




        /// <summary>
        /// With no URL it sets m_WaitOnStarted at once so the command methods stop waiting; the
        /// session stays null, so they then return without acting.
        /// </summary>
        public void Start()
        {
            if (string.IsNullOrEmpty(m_RtspUrl))
            {
                SyvotoTrace.Tracer.TraceWarning("RtspPlayer::Start  {0}  m_RtspUrl null or empty", CreatedTraceLog());
                m_WaitOnStarted.Set();
                return;
            }
            
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Start  {0}", CreatedTraceLog());

            var streamInfo = new MediaStreamInfo(m_RtspUrl, m_MediaStreamTransport, m_UserToken);
            InitProcess(streamInfo);
        }


        /// <summary>
        /// Waits up to 15 seconds for startup, then closes the session on an action thread; if
        /// startup never signals, nothing happens.
        /// </summary>
        public void Stop(bool awaitAcknowledged = false)
        {
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Stop  {0}", CreatedTraceLog());

            if (m_WaitOnStarted.WaitOne(15000))
            {
                m_Started = false;
                if (!IsPlaybackSessionReady())
                {
                    m_WaitOnClosed.Set();
                    return;
                }

                // Captured so the close loop keeps working on this session even after Dispose sets
                // the field to null.
                var session = m_PlaybackSession;
                var actionThread = new ThreadStart(() =>
                {
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Stop  {0}  Thread start", CreatedTraceLog());
                    int count = 0;

                    // With awaitAcknowledged true, Close is reissued every 50 ms until the session
                    // reports closed or the thread is cancelled; otherwise the first successful
                    // Close ends the loop.
                    while (!session.Closed() && !m_ActionThreadCancel)
                    {
                        count++;
                        if (session.Close() && !awaitAcknowledged)
                        {
                            m_ActionThreadCancel = true;
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Stop  {0}  Thread end  {1}", CreatedTraceLog(), count);
                });

                // Reset before the thread starts, so the handle is set again only by Closed once
                // the stream is marked closed.
                m_WaitOnClosed.Reset();
                StartActionThread(actionThread);
            }
        }


        /// <summary>
        /// Starts or resumes live playback: clearing the start time makes frames carry server or
        /// local time, then Play is issued on an action thread. If the session is not ready after
        /// startup, PlaybackCancelled is raised instead.
        /// </summary>
        public void Playback(bool awaitAcknowledged = false)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback  {0}", CreatedTraceLog());

            if (m_WaitOnStarted.WaitOne(15000))
            {
                if (!IsPlaybackSessionReady())
                {
                    NotifyPlaybackCancelled();
                    return;
                }

                m_StartTime = DateTime.MinValue;
                var actionThread = new ThreadStart(() =>
                {
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback  {0}  Thread start", CreatedTraceLog());
                    int  count = 0;

                    // AwaitPlayback arms the render loop's 15-second timeout until PlaybackStart
                    // switches the state to Playback.
                    CurrentAction = PlaybackAction.AwaitPlayback;
                    while (IsPlaybackSessionReady() && !m_ActionThreadCancel)
                    {
                        count++;
                        // A true result ends the loop unless awaitAcknowledged is set, in which
                        // case Play is retried every 50 ms until PlaybackStart aborts this thread
                        // or the session closes.
                        if (m_PlaybackSession.Play() && !awaitAcknowledged)
                        {
                            m_ActionThreadCancel = true;
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback  {0}  Thread end  {1}", CreatedTraceLog(), count);
                });

                StartActionThread(actionThread);
            }
        }

        /// <summary>
        /// Plays recorded video from startTime at the given scale; the session receives the start
        /// in UTC, while m_StartTime keeps the caller's value as the base for frame timestamps,
        /// e.g. a start of 10:00:00 and a playback duration of 2.5 s stamps a frame 10:00:02.5.
        /// </summary>
        public void Playback(DateTime startTime, float scale = SCALE_NORMAL_PLAYBACK, bool awaitAcknowledged = false)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback(StartTime, Scale)  {0}", CreatedTraceLog());
            if (m_WaitOnStarted.WaitOne(15000))
            {
                if (!IsPlaybackSessionReady())
                {
                    NotifyPlaybackCancelled();
                    return;
                }

                m_StartTime = startTime;
                var pbi = new PlaybackInfo(startTime.ToUniversalTime(), scale);
                var actionThread = new ThreadStart(() =>
                {
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback(StartTime, Scale)  {0}  Thread start", CreatedTraceLog());
                    int  count = 0;

                    CurrentAction = PlaybackAction.AwaitPlayback;
                    while (IsPlaybackSessionReady() && !m_ActionThreadCancel)
                    {
                        count++;
                        if (m_PlaybackSession.Play(pbi) && !awaitAcknowledged)
                        {
                            m_ActionThreadCancel = true;
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Playback(StartTime, Scale)  {0}  Thread end  {1}", CreatedTraceLog(), count);
                });

                StartActionThread(actionThread);
            }
        }


        /// <summary>
        /// Issues Pause on an action thread; unlike Playback, it raises no cancellation event when
        /// the session is not ready.
        /// </summary>
        public void Pause(bool awaitAcknowledged = false)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Pause  {0}", CreatedTraceLog());

            if (m_WaitOnStarted.WaitOne(15000))
            {
                if (!IsPlaybackSessionReady())
                {
                    return;
                }

                var actionThread = new ThreadStart(() =>
                {
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Pause  {0}  Thread start", CreatedTraceLog());
                    int count = 0;

                    // Block any "Play()"
                    if (CurrentAction == PlaybackAction.AwaitPlayback)
                    {
                        // Only AwaitPlayback is cleared; a confirmed Playback state stays until
                        // PauseStart sets Pause, so frames keep flowing until the server
                        // acknowledges.
                        CurrentAction = PlaybackAction.NoOperation;
                    }

                    while (IsPlaybackSessionReady() && !m_ActionThreadCancel)
                    {
                        count++;
                        if (m_PlaybackSession.Pause() && !awaitAcknowledged)
                        {
                            m_ActionThreadCancel = true;
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }
                    SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Pause  {0}  Thread end  {1}", CreatedTraceLog(), count);
                });

                StartActionThread(actionThread);
            }
        }

        /// <summary>
        /// Replaces any running timer; the first tick and each later one come m_SessionTimeout ms
        /// apart, e.g. a 60-second session timeout gives a tick every 59 000 ms.
        /// </summary>
        private void StartLiveness()
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::StartLiveness  {0}  Start liveness timer", CreatedTraceLog());
            StopLiveness();

            m_Liveness = new System.Threading.Timer(OnLiveness, null, m_SessionTimeout, m_SessionTimeout);
        }

        private void StopLiveness()
        {
            if (m_Liveness != null)
            {
                SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::StopLiveness  {0}  Stop liveness timer", CreatedTraceLog());
                m_Liveness.Dispose();
                m_Liveness = null;
            }
        }

        /// <summary>
        /// Timer callback; sends a keep-alive only while the session is open.
        /// </summary>
        private void OnLiveness(object state)
        {
            if (IsPlaybackSessionReady())
            {
                SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::OnLiveness  {0}  Perform liveness action", CreatedTraceLog());
                m_PlaybackSession.Liveness();
            }
        }


        // ---------------------------------------------------------------------


        private string CreatedTraceLog()
        {
            // Millisecond precision lets two instances created within the same second still be
            // told apart in the log.
            return $"Created={m_Created.ToString(@"yyyy-MM-dd  HH:mm:ss.fff")}";
        }


        /// <summary>
        /// Creates a hosted player rooted in the configured player folder, gives it a BGR24 buffer
        /// sized to the requested frame, registers this object as its controller, and starts the
        /// render task. The render interval comes from the frame rate: 25 fps gives 40 ms, while a
        /// rate of 0, a negative one or one above 100 is set to 100, giving 10 ms.
        /// </summary>
        private void InitProcess(MediaStreamInfo streamInfo)
        {
            m_StreamClosed = false;
            // Reset so the command methods block until Ready signals the new session.
            m_WaitOnStarted.Reset();

            IPlayer player = new HostedPlayer(UnilockFolders.GetFolder(FolderType.OnvifPlayerFolder));
            var videoBuffer = new VideoBuffer(m_FrameSize.Width, m_FrameSize.Height, PixFrmt.bgr24);
            player.SetVideoBuffer(videoBuffer);

            // Receiving a Metadata frame
            var metadataFramer = new MetadataFramer(OnMetaDataReceived);
            player.SetMetadataReciever(metadataFramer);
            // StartInstance receives this object as the controller for the callbacks; Dispose
            // later disposes the handle it returns.
            m_Disposables.Add(player.StartInstance(streamInfo, this));


            TimeSpan renderInterval;

            try
            {
                // Fractional rates are truncated, e.g. 29.97 becomes 29 and gives about 34.48 ms.
                var framRatePerSecond = (int) m_FrameRate;
                framRatePerSecond = ((framRatePerSecond <= 0) || (framRatePerSecond > 100)) ? 100 : framRatePerSecond;
                renderInterval = TimeSpan.FromMilliseconds(1000f / framRatePerSecond);
            }
            catch
            {
                // Fallback interval used if the computation throws.
                renderInterval = TimeSpan.FromMilliseconds(33.33333206176758);
            }


            var cancellationTokenSource = new CancellationTokenSource();
            // Dispose triggers this cancel through the SerialDisposable; the same token gates the
            // task start and every loop iteration.
            m_RenderSubscription = new SerialDisposable { Disposable = Disposable.Create(() => { cancellationTokenSource.Cancel(); }), };
            var cancellationToken = cancellationTokenSource.Token;

            // The thread only schedules the render task and ends; the task itself runs DoPlayback.
            m_PlaybackThread = new Thread(() =>
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // DoPlayback returns null after disposing the player, so the captured
                        // variable stops referring to it.
                        player = DoPlayback(videoBuffer, cancellationToken, renderInterval, player);
                    }
                    catch (Exception eX)
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(eX.Message));
                    }
                }, cancellationToken);
            });

            m_PlaybackThread.Start();
        }


        /// <summary>
        /// Render loop: each renderInterval it refreshes statistics from the buffer and, in
        /// Playback, turns a newly counted frame into a timestamped image for NewFrame.
        /// timerAwaitPlayback measures the gap since the last delivered frame or since awaiting
        /// began, and feeds FrameDelayTicks and the 15-second timeout; timerPlayback measures time
        /// since the first frame of the current play run and feeds recorded timestamps. On exit it
        /// disposes the player and raises PlaybackTerminated.
        /// </summary>
        private IPlayer DoPlayback(VideoBuffer videoBuffer, CancellationToken cancellationToken, TimeSpan renderInterval, IPlayer player)
        {
            var playbackStat = PlaybackStatistics.Start();
            var timerPlayback = new System.Diagnostics.Stopwatch();
            var timerAwaitPlayback = new System.Diagnostics.Stopwatch();
            long lastFrameCount = 0;

            // The buffer lock taken here stays held until the loop ends; GetFrame takes a further
            // lock for each frame.
            using (videoBuffer.Lock())
            {
                try
                {
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        // Each iteration gets a fresh event that the inner Disposable sets when
                        // its scope ends, so the Wait below returns at once, or throws
                        // OperationCanceledException if the token has been cancelled, which ends
                        // the loop.
                        using (var processingEvent = new ManualResetEventSlim(false))
                        {
                            using (Disposable.Create(() => processingEvent.Set()))
                            {
                                if (!cancellationToken.IsCancellationRequested)
                                {
                                    try
                                    {
                                        playbackStat.Update(videoBuffer);

                                        // process the video image only if the player is in Playback action
                                        // in case of Pause action, the image shown is not updated
                                        if (CurrentAction != PlaybackAction.Playback)
                                        {
                                            // Outside Playback, frames counted meanwhile are
                                            // absorbed into lastFrameCount, so the first frame
                                            // delivered after PlaybackStart is a fresh one, and
                                            // the playback clock restarts.
                                            lastFrameCount = playbackStat.FrameCount;
                                            if (timerPlayback.IsRunning)
                                            {
                                                timerPlayback.Stop();
                                                timerPlayback.Reset();
                                            }

                                            // While awaiting acknowledgement the timer counts from
                                            // the first such iteration; past 15 s with the timeout
                                            // enabled, the state drops to NoOperation and
                                            // PlaybackCancelled is raised.
                                            if (CurrentAction == PlaybackAction.AwaitPlayback)
                                            {
                                                if (!timerAwaitPlayback.IsRunning)
                                                {
                                                    timerAwaitPlayback.Reset();
                                                    timerAwaitPlayback.Start();
                                                }

                                                if (m_PlaybackTimeout)
                                                {
                                                    if (timerAwaitPlayback.ElapsedMilliseconds > 15 * 1000)
                                                    {
                                                        CurrentAction = PlaybackAction.NoOperation;
                                                        timerAwaitPlayback.Reset();
                                                        NotifyPlaybackCancelled();
                                                    }
                                                }
                                            }
                                            else if (timerAwaitPlayback.IsRunning)
                                            {
                                                // Leaving AwaitPlayback for Pause or NoOperation
                                                // clears the timer so a later Play starts a fresh
                                                // 15-second window.
                                                timerAwaitPlayback.Stop();
                                                timerAwaitPlayback.Reset();
                                            }

                                            // Idle iterations wait these 10 ms plus the render
                                            // interval.
                                            Thread.Sleep(10);
                                        }
                                        else
                                        {
                                            // Restarts the gap timer if idle handling stopped it,
                                            // so the first delay is measured from entering
                                            // Playback.
                                            if (!timerAwaitPlayback.IsRunning)
                                            {
                                                timerAwaitPlayback.Reset();
                                                timerAwaitPlayback.Start();
                                            }

                                            var frame = GetFrame(videoBuffer);
                                            bool isFrameExist;

                                            // isFrameExist is false when the frame count rose,
                                            // meaning the buffer holds a new frame; when it is
                                            // true, the same image is still there and the time
                                            // since the last frame counts toward the timeout.
                                            if (lastFrameCount < playbackStat.FrameCount)
                                            {
                                                isFrameExist = false;
                                            }
                                            else
                                            {
                                                isFrameExist = true;
                                                // Cancellation timeout
                                                if (m_PlaybackTimeout)
                                                {
                                                    // Here the stopwatch holds the time since the last
                                                    // delivered frame, e.g. a stream stalled for 16 s in
                                                    // Playback resets CurrentAction to NoOperation and
                                                    // raises PlaybackCancelled.
                                                    if (timerAwaitPlayback.ElapsedMilliseconds > 15 * 1000)
                                                    {
                                                        CurrentAction = PlaybackAction.NoOperation;
                                                        timerAwaitPlayback.Reset();
                                                        NotifyPlaybackCancelled();
                                                    }
                                                }
                                            }

                                            if (!isFrameExist)
                                            {
                                                if (!timerPlayback.IsRunning)
                                                {
                                                    timerPlayback.Reset();
                                                    timerPlayback.Start();
                                                }

                                                lastFrameCount = playbackStat.FrameCount;
                                                
                                                // Reports the gap since the previous frame in ticks,
                                                // then restarts the gap timer for the next frame.
                                                NotifyFrameDelayTicks(timerAwaitPlayback.Elapsed.Ticks);
                                                timerAwaitPlayback.Reset();
                                                timerAwaitPlayback.Start();

                                                DateTime frameTime;
                                                // Live playback prefers the server time from the
                                                // statistics, else local time minus the configured
                                                // offset, e.g. 12:00:05 local with a 5 s offset
                                                // stamps 12:00:00.
                                                if (m_StartTime <= DateTime.MinValue)
                                                {
                                                    frameTime = playbackStat.ServerTime > DateTime.MinValue
                                                                            ? playbackStat.ServerTime
                                                                            : DateTime.Now.Subtract(m_ServerTimeOffset);
                                                }
                                                else
                                                {
                                                    // Recorded playback offsets the start time by the
                                                    // stream's playback duration, or by the local
                                                    // playback stopwatch when that duration is zero.
                                                    var timeSpan = playbackStat.PlaybackDuration.Ticks > 0
                                                                       ? playbackStat.PlaybackDuration
                                                                       : timerPlayback.Elapsed;
                                                    frameTime = m_StartTime.Add(timeSpan);
                                                }

                                                // Handlers get a separate Bitmap built from the
                                                // frame, as the frame itself rests on buffer memory
                                                // and is disposed right after.
                                                NotifyNewFrame(frameTime, new Bitmap(frame));
                                                frame.Dispose();
                                            }
                                        }
                                    }
                                    catch (Exception eX)
                                    {
                                        // Errors in one iteration are logged and the loop goes on
                                        // with the next.
                                        SyvotoTrace.Tracer.TraceWarning("RtspPlayer::InitPlayback  Exception  {0}  loop  {1}",
                                                                        eX.Message, CreatedTraceLog());
                                    }
                                }
                            }
                            processingEvent.Wait(cancellationToken);
                        }

                        // Waits one render interval but wakes early when the token is cancelled.
                        cancellationToken.WaitHandle.WaitOne(renderInterval);
                    }
                }
                catch (OperationCanceledException eX)
                {
                    // Expected exit path when Dispose cancels the token before the Wait above.
                    SyvotoTrace.Tracer.TraceWarning("RtspPlayer::InitPlayback  OperationCanceledException  {0}  {1}  (This is OK!!)",
                                                    eX.Message, CreatedTraceLog());
                }
                catch (Exception eX)
                {
                    SyvotoTrace.Tracer.TraceError("RtspPlayer::InitPlayback  Exception  {0}  {1}", eX.ToString(), CreatedTraceLog());
                }
                finally
                {
                    try
                    {
                        // Disposal errors are ignored so PlaybackTerminated is still raised.
                        player.Dispose();
                    }
                    catch
                    {
                        // Ignore
                    }
                    finally
                    {
                        player = null;
                    }

                    NotifyPlaybackTerminated();
                }
            }
            // Returns null, as the finally block clears the reference.
            return player;
        }

        /// <summary>
        /// Builds a Bitmap over the buffer's mapped memory with the buffer's size, stride and pixel
        /// format; the pixels stay in that memory, so DoPlayback copies the image before passing it
        /// on.
        /// </summary>
        private Bitmap GetFrame(VideoBuffer videoBuffer)
        {
            Bitmap bitmap;
            using(var mappedData = videoBuffer.Lock())
            {
                var pxlFmt = PixFrmt.WinFormPixelFormat(videoBuffer.pixelFormat);
                bitmap = new Bitmap(videoBuffer.width, videoBuffer.height, videoBuffer.stride, pxlFmt, mappedData.value.scan0Ptr);
            }
            return bitmap;
        }


        // ----------------
        // Action Threads


        private void StartActionThread(ThreadStart start)
        {
            // Stops the previous action thread first, so a new Play, Pause or Close replaces any
            // pending one; the cancel flag is cleared only after that stop has set it.
            AbortActionThread();
            try
            {
                if(m_ActionThread == null)
                {
                    m_ActionThreadCancel = false;
                    m_ActionThread = new Thread(start);
                    m_ActionThread.Start();
                }
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::StartActionThread  Exception  {0}  {1}", eX.ToString(), CreatedTraceLog());
            }
        }

        /// <summary>
        /// Sets the cancel flag the retry loops poll, gives the thread 500 ms to notice it before
        /// aborting, and clears the reference whether or not that succeeds.
        /// </summary>
        private void AbortActionThread()
        {
            try
            {
                m_ActionThreadCancel = true;
                if(m_ActionThread != null && m_ActionThread.IsAlive)
                {
                    if (!m_ActionThread.Join(500))
                        m_ActionThread.Abort();
                }
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::AbortActionThread  Exception  {0}  {1}", eX.ToString(), CreatedTraceLog());
            }
            finally
            {
                m_ActionThread = null;
            }
        }


        // ----------------



        public bool Initialized(IPlaybackSession playbackSession, uint sessionTimeout)
        {
            // Called by the player with its session and a timeout in seconds; the liveness period
            // becomes one second less than the timeout, e.g. 60 gives 59 000 ms.
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Initialized  {0}  sessionTimeout={1}", CreatedTraceLog(), sessionTimeout);

            m_PlaybackSession = m_Disposed ? null : playbackSession;
            m_SessionTimeout = (sessionTimeout - 1) * 1000;
            return true;
        }


        /// <summary>
        /// Startup completion: releases the waiters on m_WaitOnStarted, resets CurrentAction and
        /// starts the liveness timer even without a session, but raises Started only when a session
        /// exists and the player is not disposed.
        /// </summary>
        public void Ready(int info)
        {
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Started  {0}  {1}  info={2}", CreatedTraceLog(), m_Started, info);

            m_Started = !m_Disposed && (m_PlaybackSession != null);
            CurrentAction = PlaybackAction.NoOperation;
            m_WaitOnStarted.Set();
            StartLiveness();

            if (m_Started)
            {
                NotifyStarted();
            }
        }


        /// <summary>
        /// Stops commands and keep-alives as the session winds down; an EOF state marks the stream
        /// closed so the following Closed call completes the closing signals.
        /// </summary>
        public void Closing(int info)
        {
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Closing  {0}  info={1}", CreatedTraceLog(), info);

            CurrentAction = PlaybackAction.NoOperation;
            AbortActionThread();
            StopLiveness();
            if (info == (int) PlaybackState.EOF)
            {
                m_StreamClosed = true;
            }
        }


        /// <summary>
        /// Sets m_WaitOnClosed and raises Disposed only when the stream was marked closed, by an
        /// earlier EOF in Closing or by a PLAY state here.
        /// </summary>
        public void Closed(int info)
        {
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::Closed  {0}  info={1}", CreatedTraceLog(), info);

            if (info == (int) PlaybackState.PLAY)
                m_StreamClosed = true;

            if (m_StreamClosed)
            {
                m_WaitOnClosed.Set();
                NotifyDisposed();
            }
        }


        /// <summary>
        /// Server acknowledged Play: switching to Playback lets the render loop deliver frames, and
        /// aborting the action thread ends any loop still reissuing Play.
        /// </summary>
        public void PlaybackStart(int info)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::PlaybackStart  {0}  info={1}", CreatedTraceLog(), info);

            CurrentAction = PlaybackAction.Playback;
            AbortActionThread();
            NotifyPlaybackStarted();
        }


        /// <summary>
        /// Returning to NoOperation stops frame delivery without arming the await timeout.
        /// </summary>
        public void PlaybackEnd(int info)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::PlaybackEnd  {0}  info={1}", CreatedTraceLog(), info);

            CurrentAction = PlaybackAction.NoOperation;
        }


        /// <summary>
        /// Server acknowledged Pause: the render loop stops updating the image, and any loop still
        /// reissuing Pause is ended.
        /// </summary>
        public void PauseStart(int info)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::PauseStart  {0}  info={1}", CreatedTraceLog(), info);

            CurrentAction = PlaybackAction.Pause;
            AbortActionThread();
            NotifyPauseStarted();
        }

        public void PauseEnd(int info)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::PauseEnd  {0}  info={1}", CreatedTraceLog(), info);

            CurrentAction = PlaybackAction.NoOperation;
        }


        /// <summary>
        /// Keep-alive acknowledgement; it is only traced.
        /// </summary>
        public void Liveness(int info)
        {
            SyvotoTrace.Tracer.TraceVerbose("RtspPlayer::Liveness  {0}  info={1}", CreatedTraceLog(), info);
        }


        /// <summary>
        /// Metadata frames are only traced with their length.
        /// </summary>
        private void OnMetaDataReceived(Stream metaData)
        {
            SyvotoTrace.Tracer.TraceInformation("RtspPlayer::OnMetaDataReceived  {0}  {1}", CreatedTraceLog(), metaData.Length);
        }



        /// <summary>
        /// Returns false when no session is set, when the session reports closed, or when that
        /// check throws; every command, retry loop and liveness tick checks it before using the
        /// session.
        /// </summary>
        private bool IsPlaybackSessionReady()
        {
            try
            {
                if (m_PlaybackSession == null)
                {
                    SyvotoTrace.Tracer.TraceWarning("RtspPlayer::IsPlaybackSessionReady  {0}  m_PlaybackSession null", CreatedTraceLog());
                    return false;
                }

                if (m_PlaybackSession.Closed())
                {
                    SyvotoTrace.Tracer.TraceInformation("RtspPlayer::IsPlaybackSessionReady  {0}  m_PlaybackSession closed", CreatedTraceLog());
                    return false;
                }
            }
            catch (Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::IsPlaybackSessionReady  Exception  {0}  {1}",
                                eX.ToString(), CreatedTraceLog());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Each Notify method raises its event and logs handler exceptions so they do not reach the
        /// player callbacks or the render loop.
        /// </summary>
        private void NotifyStarted()
        {
            try
            {
                Started?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyStarted  Exception  {0}", eX.ToString());
            }
        }

        private void NotifyDisposed()
        {
            try
            {
                Disposed?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyDisposed  Exception  {0}", eX.ToString());
            }
        }

        private void NotifyFrameDelayTicks(long frameDelay)
        {
            try
            {
                FrameDelayTicks?.Invoke(frameDelay);
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyFrameDelayTicks  Exception  {0}", eX.ToString());
            }
        }

        /// <summary>
        /// Called on the render task, so a slow handler delays the next frame by its own running
        /// time.
        /// </summary>
        private void NotifyNewFrame(DateTime time, Image frame)
        {
            try
            {
                NewFrame?.Invoke(time, frame);
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyNewFrame  Exception  {0}", eX.ToString());
            }
        }

        private void NotifyPlaybackTerminated()
        {
            try
            {
                PlaybackTerminated?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyPlaybackTerminated  Exception  {0}", eX.ToString());
            }
        }

        /// <summary>
        /// Raised on the caller's thread by the Playback overloads when no session is ready, and on
        /// the render task when the 15-second timeout expires.
        /// </summary>
        private void NotifyPlaybackCancelled()
        {
            try
            {
                PlaybackCancelled?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyPlaybackCancelled  Exception  {0}", eX.ToString());
            }
        }

        private void NotifyPlaybackStarted()
        {
            try
            {
                PlaybackStarted?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyPlaybackStarted  Exception  {0}", eX.ToString());
            }
        }

        private void NotifyPauseStarted()
        {
            try
            {
                PauseStarted?.Invoke();
            }
            catch(Exception eX)
            {
                SyvotoTrace.Tracer.TraceError("RtspPlayer::NotifyPauseStarted  Exception  {0}", eX.ToString());
            }
        }
    }
}
