/*
 * Plays back recorded video for one camera from an ONVIF device. It searches the device's
 * recordings for one that covers or borders a requested time, asks the replay service for that
 * recording's RTSP URI, and drives an RtspPlayer that delivers the frames. The public play, stop
 * and goto calls set the shared scale and start time. Background tasks then build or tear down the
 * player, and its events feed frames, pause points and failures back through the private handlers.
 * Speeds other than normal forward are emulated: show one frame, pause, jump the start time by the
 * scaled frame delay, and play again. When playback leaves the current recording, the next
 * recording in the direction of travel is searched; playback restarts there, or a start or end
 * message is shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.DalvaZo.Onvif;

using Syvoto.VideoSurveillance.RtspPlayer.Player;

using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources;


namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    #region IVideoSource
    /// <summary>
    /// Shared state is touched both from caller threads and from background tasks and player
    /// events. The order between them comes from the m_StartingPlayback flag and the started,
    /// paused and disposed wait handles, not from locks; only the dispose task takes m_LockObject.
    /// </summary>
    public class VideoSourceRecordingOnvif : VideoSourceBaseOnvif, IVideoSourceRecording
    {
        // Number of seconds before the end of a recording at which forward playback is started
        private const int SECONDS_BEFORE_END = 10;


        #region Construction

        /// <summary>
        /// The current recording starts as an empty result with a None hit, so IsVideoCovered is
        /// false and VerifyState reports that no sequence was found until GotoSequence runs a
        /// search. When the base state is ErrorDisabled, the playback config, times and transport
        /// are left at their defaults.
        /// </summary>
        public VideoSourceRecordingOnvif(IDataService dataProvider, IVideoCamera camera)
            : base(dataProvider, camera)
        {
            m_CurrentRecording = new RecordingSearchResult();
            if (m_State.Result != VideoSourceCommunicationResult.ErrorDisabled)
            {
                // AdvancedPlaybackEnabled on this config is what PlayReverse and PlayReverseScaled
                // check before allowing reverse playback.
                Config = new VideoPlaybackConfig(this, TimePrecision.Seconds, true, false, true, 1.0f, 16);
                // Both times start at the earliest DateTime until GotoSequence sets a real
                // position.
                m_StartTime = m_PlaybackTime = DateTime.MinValue.ToUniversalTime();
                m_TransportProtocol = Syvoto.VideoSurveillance.Onvif.Replay.TransportProtocol.RTSP;
            }
        }
        /// <summary>
        /// Sets the state to None first, then disposes the player completely, which drops the
        /// player reference and its Disposed subscription. The disposal itself runs on a background
        /// task, so this returns before the player is gone. Exceptions are traced, not rethrown.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                m_State.Set(VideoSourceCommunicationResult.None);
                DisposeRtspPlayer(true);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::Dispose  Exception  {0}", e.ToString());
            }
        }


        #endregion


        #region Properties

        /// <summary>
        /// Returns true if we have found a video that matches the time exactly.
        /// </summary>
        public bool IsVideoCovered
        {
            get
            {
                if (m_CurrentRecording == null)
                {
                    return false;
                }

                // Only a recording that covers the requested time counts; a Before or After hit
                // means the nearest recording lies beside the time, so this returns false.
                return m_CurrentRecording.SearchHit == RecordSearchHit.Exact;
            }
        }


        #endregion


        #region IVideoSourceRecording

        /// <summary>
        /// Negating the absolute value makes any input sign mean reverse: both 2 and -2 give a
        /// scale of -2. When advanced playback is off, only a trace is written and the scale and
        /// player are left as they were.
        /// </summary>
        public void PlayReverseScaled(float scale)
        {
            if(!Config.AdvancedPlaybackEnabled)
            {
                SyvotoTrace.Tracer.TraceInformation("VideoSourceRecordingOnvif::PlayReverseScaled  Reverse playback not supported");
                return;
            }

            m_Scale = -Math.Abs(scale);
            StartPlayback();
        }
        /// <summary>
        /// A scale of -1 is not 1, so OnNewFrame pauses after each frame and OnPauseStart steps
        /// backwards by one frame delay, giving frame-by-frame reverse playback.
        /// </summary>
        public void PlayReverse()
        {
            if (!Config.AdvancedPlaybackEnabled)
            {
                SyvotoTrace.Tracer.TraceInformation("VideoSourceRecordingOnvif::PlayReverse  Reverse playback not supported");
                return;
            }

            m_Scale = -1.0f;
            StartPlayback();
        }
        /// <summary>
        /// Clearing m_StartingPlayback makes a StartPlayback task that is still running skip its
        /// Playback call. Setting the pause handle releases any waiter. A scale of 0 makes
        /// OnPlaybackStart pause at once and sends OnPauseStart into its stop branch. Freezing the
        /// start time at the last shown frame makes the next play resume there. The rest runs on a
        /// background task, so the caller is not blocked for up to 15 seconds.
        /// </summary>
        public void PlayStop()
        {
            m_StartingPlayback = false;
            m_WaitOnPause.Set();

            m_Scale = 0.0f;
            m_StartTime = m_PlaybackTime;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Need to wait for the player to be started before pausing it
                    if (!m_WaitOnStarted.WaitOne(15000))
                    {
                        SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::PlayStop  m_WaitOnStarted timeout");
                        return;
                    }

                    // Pauses only a live player that is not already paused. The pause handle is
                    // reset first so that the Set in OnPauseStart marks when the pause has
                    // happened.
                    if (!IsRtspPlayerDisposed() && m_RtspPlayer.CurrentAction != RtspPlayer.PlaybackAction.Pause)
                    {
                        m_WaitOnPause.Reset();
                        m_RtspPlayer.Pause(false);
                    }

                    // Shown even when no pause was needed because the player was already paused or
                    // disposed; only the timeout path returns without a message.
                    NotifyNewMessage(UnilockCommonResources.UnilockResources.STOPPED, VideoPlaybackMessagePosition.Middle);
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message, false, 2));
                }
            });
        }
        /// <summary>
        /// A scale of exactly 1 is the only case in which OnNewFrame does not pause after every
        /// frame, so the stream plays continuously.
        /// </summary>
        public void PlayForward()
        {
            m_Scale = 1.0f;
            StartPlayback();
        }
        /// <summary>
        /// The absolute value makes any input sign mean forward. For example, -2 gives 2, which is
        /// emulated by pause-and-jump steps of twice the frame delay.
        /// </summary>
        public void PlayForwardScaled(float scale)
        {
            m_Scale = Math.Abs(scale);
            StartPlayback();
        }

        /// <summary>
        /// Converts the time to UTC and searches with an Exact preference, which falls back to the
        /// nearest recording when none covers the time. The result is stored even when its hit is
        /// None. The current player is torn down (not completely), so the next Play call builds a
        /// new player with the new recording's URI. Always returns true; a failed search only shows
        /// up later, when VerifyState rejects playback.
        /// </summary>
        public bool GotoSequence(DateTime time)
        {
            NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, string.Empty), VideoPlaybackMessagePosition.Bottom);
            m_PlaybackTime = m_StartTime = time.ToUniversalTime();

            RecordingSearchResult recording;
            SearchRecordings(out recording, m_StartTime);
            m_CurrentRecording = recording;
            DisposeRtspPlayer();

            return true;
        }


        #endregion


        #region Private event handlers (operation)

        /// <summary>
        /// Scales the frame delay reported by the player by the current speed, giving the signed
        /// jump that OnPauseStart applies. For example, 400,000 ticks (40 ms) at a scale of -2
        /// gives -800,000 ticks, a step 80 ms back. At a scale of 0 the step is 0.
        /// </summary>
        private void OnFrameDelayTicks(long ticks)
        {
            m_DeltaTicks = (long)(ticks * m_Scale);
        }
        /// <summary>
        /// Frames that arrive while the player is not in its playback action are neither shown nor
        /// used to move the playback time. The recording limits are still checked against the last
        /// shown time.
        /// </summary>
        private void OnNewFrame(DateTime time, Image frame)
        {
            // Only chew frames in playback mode
            if (m_RtspPlayer.CurrentAction == RtspPlayer.PlaybackAction.Playback)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoStreamRecording, VideoPlaybackMessagePosition.Middle);
                NotifyNewFrame(time, frame);
                m_PlaybackTime = time;
            }

            // Leaving the current recording's earliest-to-latest range hands over to
            // GotoNextRecording. Otherwise, for any scale other than 1 (reverse, scaled or
            // stopped), each shown frame is followed by a pause, and OnPauseStart picks the next
            // position.
            if (!InsideRecordingLimits(m_CurrentRecording.RecordingInformation, m_PlaybackTime))
            {
                // Playback is stopped once we have reached this frame, start a new sequence
                GotoNextRecording();
            }
            else if(m_Scale != 1.0F)
            {
                // Go to pause start state
                m_RtspPlayer.Pause(true);
            }
        }
        /// <summary>
        /// Serves two roles. For a stepping scale (not 0 and not 1), it jumps to the next frame
        /// position and restarts playback there at normal speed. For 0 or 1 it is a real stop: it
        /// records where playback stopped, releases the pause handle and shows the stop message.
        /// </summary>
        private void OnPauseStart()
        {
            if (m_Scale != 0.0F && m_Scale != 1.0F)
            {
                // For example, with a scale of -1, a last frame at 12:00:05.000 and a delta of
                // -400,000 ticks, the next start is 12:00:04.960.
                m_StartTime = m_PlaybackTime.AddTicks(m_DeltaTicks);
                // A step that lands outside the recording moves on to the neighbouring recording
                // rather than asking the player for a time it does not have.
                if (!InsideRecordingLimits(m_CurrentRecording.RecordingInformation, m_StartTime))
                {
                    // Playback is stopped once we have reached this frame, start a new sequence
                    GotoNextRecording();
                    return;
                }

                // Go back to playback state
                m_RtspPlayer.Playback(m_StartTime, 1.0F, true);
            }
            else
            {
                // Keeps the resume point at the last shown frame, so the next play continues from
                // there.
                m_StartTime = m_PlaybackTime;

                // Releases whoever waits on the pause handle; PlayStop resets it just before
                // asking the player to pause.
                m_WaitOnPause.Set();
                // The special message set by GotoNextRecording, such as reaching the start or end
                // of the sequences, is used once and then cleared, so later stops show the plain
                // stopped text.
                if (m_SpecialStopMessage == null)
                {
                    NotifyNewMessage(UnilockCommonResources.UnilockResources.STOPPED, VideoPlaybackMessagePosition.Middle);
                }
                else
                {
                    NotifyNewMessage(m_SpecialStopMessage.Message, m_SpecialStopMessage.Position);
                    m_SpecialStopMessage = null;
                }
            }
        }
        /// <summary>
        /// A stop requested while the stream was still starting only sets the scale to 0. Pausing
        /// here, once the stream has started, is what makes that stop take effect.
        /// </summary>
        private void OnPlaybackStart()
        {
            // If we are setup in paused state after playback start then trigger it
            if (m_Scale == 0.0F)
            {
                m_RtspPlayer.Pause(false);
            }
        }
        /// <summary>
        /// Shows the no-stream message, tears the player down without a complete disposal, and
        /// tells listeners that playback stopped. A modal error box follows only while the source
        /// still counts as connected.
        /// </summary>
        private void OnPlaybackCancelled()
        {
            NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceNoVideoStream, VideoPlaybackMessagePosition.Bottom);
            DisposeRtspPlayer();
            NotifyStopPlayback();

            if (Connected)
            {
                UMessageBox.Show(UnilockCommonResources.UnilockResources.VideoSurveillanceNoVideoStreamError, UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void OnPlaybackTerminated()
        {
        }


        #endregion


        #region Private operation

        // Find a defined recording that covers the time requested (if preferedHit==Exact) if that fails find one that 
        // is closest to the time and bewteen the starttime and endtime of the recording.
        // preferedHit needs to be Exact, Before or After in this method
        private void SearchRecordings(out RecordingSearchResult searchResult, DateTime time, RecordSearchHit preferedHit = RecordSearchHit.Exact)
        {
            // The result starts as an empty None hit, so every early exit (not connected, no
            // service address, nothing found) hands back a None result.
            searchResult = new RecordingSearchResult();
            if (Connected)
            {
                NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, string.Empty), VideoPlaybackMessagePosition.Middle);

                string searchPortServiceAddress;
                // A device that exposes no recording search service sets the ErrorIP state; the
                // search result stays None.
                if (!m_VideoServer.GetServiceAddress(out searchPortServiceAddress, typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort)))
                {
                    m_State.Set(VideoSourceCommunicationResult.ErrorIP);
                    return;
                }

                VideoSourceCommunicationResult result = VideoSourceCommunicationResult.Ok;
                // The camera time offset is passed with the credentials when the search channel is
                // created.
                TimeSpan timeOffset = m_VideoServer.GetCameraTimeOffset();
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo = null;
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel = HandlerOnvif<Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort>.GetChannelWithCredentials(searchPortServiceAddress, m_VideoServer.LoginInfo.Username, m_VideoServer.LoginInfo.Password, timeOffset);
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope = new Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope();

                // First try the new FindEvents() search which should only return relevant recordings,
                // and only fallback to FindRecordings() for backwards compatibility with servers that doesn't implement FindEvents().
                SearchRecordingsUsingFindEvents(out result, ref recordingInfo, time, preferedHit, searchPortServiceAddress, searchPortChannel, searchScope);
                // The FindRecordings fallback runs only when FindEvents failed with a timeout or
                // another error. A FindEvents search that succeeds but matches nothing does not
                // trigger the fallback.
                if (result != VideoSourceCommunicationResult.Ok)
                    SearchRecordingsUsingFindRecordings(out result, ref recordingInfo, time, preferedHit, searchPortServiceAddress, searchPortChannel, searchScope);

                // Only the last attempt's result is stored. If FindEvents fails but the fallback
                // succeeds, the state is left untouched.
                if (result != VideoSourceCommunicationResult.Ok)
                {
                    m_State.Set(result);
                }

                if (recordingInfo != null)
                {
                    // A gap of 0 means the recording covers the time (Exact). A negative gap means
                    // the time is after the recording's end, so the recording lies Before it. A
                    // positive gap means After. For example, a recording from 10:00 to 10:30 and a
                    // time of 10:45 give a gap of -15 minutes, so the hit is Before.
                    RecordSearchHit searchHit = GetGap(recordingInfo, time) == 0 ? RecordSearchHit.Exact : (GetGap(recordingInfo, time) < 0 ? RecordSearchHit.Before : RecordSearchHit.After);
                    // With a Before or After preference, a hit on the wrong side becomes None,
                    // which GotoNextRecording treats as no further recording. With an Exact
                    // preference, a hit on either side is kept as the nearest recording.
                    if (preferedHit == RecordSearchHit.Before || preferedHit == RecordSearchHit.After)
                    {
                        if (searchHit != preferedHit)
                        {
                            searchHit = RecordSearchHit.None;
                        }
                    }

                    searchResult = new RecordingSearchResult(recordingInfo, searchHit);
                }
            }
        }
        /// <summary>
        /// Runs the FindEvents search and the selection. Timeouts map to ErrorTimeout with a
        /// timeout message, and any other exception maps to ErrorCommunication with an error
        /// message. The selection is cleared first, so each search starts with no choice.
        /// </summary>
        private void SearchRecordingsUsingFindEvents(out VideoSourceCommunicationResult result,
                                                     ref Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation selectedRecordingInfo,
                                                     DateTime time,
                                                     RecordSearchHit preferedHit,
                                                     string searchPortServiceAddress,
                                                     Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel,
                                                     Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope)
        {
            try
            {
                result = VideoSourceCommunicationResult.Ok;
                selectedRecordingInfo = null;

                Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsResponse findEventsRsp;
                FindEventsWithRetry(out findEventsRsp, searchPortServiceAddress, searchPortChannel, searchScope, time);
                ProcessFindEventsResponse(ref selectedRecordingInfo, searchPortChannel, preferedHit, time, findEventsRsp);
            }
            catch (TimeoutException e)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearchTimeout, VideoPlaybackMessagePosition.Middle);
                result = VideoSourceCommunicationResult.ErrorTimeout;
                SyvotoTrace.Tracer.TraceCritical("VideoSourceRecordingOnvif::SearchRecordingsUsingFindEvents  searchPortServiceAddress='{0}'  TimeoutException  {1}", searchPortServiceAddress, e.ToString());
            }
            catch (Exception e)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearchError, VideoPlaybackMessagePosition.Middle);
                result = VideoSourceCommunicationResult.ErrorCommunication;
                SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::SearchRecordingsUsingFindEvents  searchPortServiceAddress='{0}'  Exception  {1}", searchPortServiceAddress, e.ToString());
            }
        }
        /// <summary>
        /// Retries once, after 1.5 seconds, and only on a WCF CommunicationException.
        /// System.TimeoutException does not derive from it, so timeouts are not retried. A second
        /// failure propagates to the caller's catch blocks.
        /// </summary>
        private void FindEventsWithRetry(out Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsResponse findEventsRsp, string searchPortServiceAddress, Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel, Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope, DateTime time)
        {
            findEventsRsp = null;
            Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsRequest request = GetFindEventsRequest(searchScope, time);

            try
            {
                findEventsRsp = searchPortChannel.FindEvents(request);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::FindEventsWithRetry  searchPortServiceAddress='{0}'  Wait a bit and retry  CommunicationException  {1}", searchPortServiceAddress, e.Message);

                Thread.Sleep(1500);
                findEventsRsp = searchPortChannel.FindEvents(request);
            }
        }
        /// <summary>
        /// Searches a window one year either side of the requested time, converted to UTC, with an
        /// empty event filter. The keep-alive is the ISO 8601 duration of 10 seconds, and
        /// IncludeStartState is set.
        /// </summary>
        private static Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsRequest GetFindEventsRequest(Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope, DateTime time)
        {
            Syvoto.VideoSurveillance.Onvif.RecordingSearch.EventFilter eventFilter = new Syvoto.VideoSurveillance.Onvif.RecordingSearch.EventFilter();
            return
                new Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsRequest
                {
                    StartPoint = time.AddYears(-1).ToUniversalTime(),
                    EndPoint = time.AddYears(1).ToUniversalTime(),
                    Scope = searchScope,
                    SearchFilter = eventFilter,
                    KeepAliveTime = "PT10S",
                    IncludeStartState = true,
                    MaxMatches = SECONDS_BEFORE_END
                };
        }
        /// <summary>
        /// Fetches the results of the event search with a minimum of 0, a maximum of 15 and a
        /// 10-second wait. For each event it asks for the full information of that event's
        /// recording, one request per event, and offers it to SelectRecording. It stops at the
        /// first exact cover. A null response, or one with no results, leaves the selection null.
        /// </summary>
        private void ProcessFindEventsResponse(ref Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation selectedRecordingInfo,
                                               Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel,
                                               RecordSearchHit preferedHit,
                                               DateTime time,
                                               Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsResponse findEventsRsp)
        {
            if (findEventsRsp != null)
            {
                NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, "+"), VideoPlaybackMessagePosition.Middle);
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsRequest request = new Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsRequest(findEventsRsp.SearchToken, 0, 15, "PT10S");
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsResponse response = searchPortChannel.GetEventSearchResults(request);
                if (response != null && response.ResultList.Result != null && response.ResultList.Result.Any())
                {
                    int progressCharCount = 2;
                    foreach (Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventResult findEventResult in response.ResultList.Result)
                    {
                        // The progress text cycles because progressCharCount starts at 2 and is
                        // taken modulo 4. Successive results show "++", "+++", "" and "+", then
                        // "++" again.
                        NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, new string('+', progressCharCount++ % 4), VideoPlaybackMessagePosition.Middle), VideoPlaybackMessagePosition.Top);

                        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationRequest recordingInfoRequest = new Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationRequest(findEventResult.RecordingToken);
                        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationResponse recordingInfoResponse = searchPortChannel.GetRecordingInformation(recordingInfoRequest);

                        if (recordingInfoResponse != null)
                        {
                            if (SelectRecording(ref selectedRecordingInfo, time, preferedHit, recordingInfoResponse.RecordingInformation))
                            {
                                // We found an exact match, so no need to keep looking.
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same shape as the FindEvents variant, but the request has no time window, so
        /// every recording in the search scope is offered to SelectRecording.
        /// </summary>
        private void SearchRecordingsUsingFindRecordings(out VideoSourceCommunicationResult result,
                                                         ref Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation selectedRecordingInfo,
                                                         DateTime time,
                                                         RecordSearchHit preferedHit,
                                                         string searchPortServiceAddress,
                                                         Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel,
                                                         Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope)
        {
            try
            {
                result = VideoSourceCommunicationResult.Ok;
                selectedRecordingInfo = null;
            
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsResponse findRecordingsRsp;
                FindRecordingsWithRetry(out findRecordingsRsp, searchPortServiceAddress, searchPortChannel, searchScope);
                ProcessFindRecordingsResponse(ref selectedRecordingInfo, searchPortChannel, preferedHit, time, findRecordingsRsp);
            }
            catch (TimeoutException e)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearchTimeout, VideoPlaybackMessagePosition.Middle);
                result = VideoSourceCommunicationResult.ErrorTimeout;
                SyvotoTrace.Tracer.TraceCritical("VideoSourceRecordingOnvif::SearchRecordingsUsingFindRecordings  searchPortServiceAddress='{0}'  TimeoutException  {1}", searchPortServiceAddress, e.ToString());
            }
            catch (Exception e)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearchError, VideoPlaybackMessagePosition.Middle);
                result = VideoSourceCommunicationResult.ErrorCommunication;
                SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::SearchRecordingsUsingFindRecordings  searchPortServiceAddress='{0}'  Exception  {1}", searchPortServiceAddress, e.ToString());
            }
        }
        /// <summary>
        /// Uses the same single 1.5-second retry on a CommunicationException as
        /// FindEventsWithRetry; other failures go to the caller.
        /// </summary>
        private void FindRecordingsWithRetry(out Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsResponse findRecordingsRsp, string searchPortServiceAddress, Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel, Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope)
        {
            findRecordingsRsp = null;
            Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsRequest request = GetFindRecordingsRequest(searchScope);

            try
            {
                findRecordingsRsp = searchPortChannel.FindRecordings(request);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::FindRecordingsWithRetry  searchPortServiceAddress='{0}'  Wait a bit and retry  CommunicationException  {1}", searchPortServiceAddress, e.Message);

                Thread.Sleep(1500);
                findRecordingsRsp = searchPortChannel.FindRecordings(request);
            }
        }
        /// <summary>
        /// Searches the whole scope with a maximum of 15 matches and a 10-second keep-alive, both
        /// of which are ONVIF FindRecordings parameters.
        /// </summary>
        private static Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsRequest GetFindRecordingsRequest(Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchScope searchScope)
        {
            return new Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsRequest(searchScope, 15, "PT10S");
        }
        /// <summary>
        /// Fetches the recording search results for the token and offers each recording to
        /// SelectRecording, stopping at the first exact cover. Progress feedback works as in the
        /// events variant.
        /// </summary>
        private void ProcessFindRecordingsResponse(ref Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation selectedRecordingInfo,
                                                   Syvoto.VideoSurveillance.Onvif.RecordingSearch.SearchPort searchPortChannel,
                                                   RecordSearchHit preferedHit,
                                                   DateTime time,
                                                   Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsResponse findRecordingsRsp)
        {
            if (findRecordingsRsp != null)
            {
                NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, "+"), VideoPlaybackMessagePosition.Middle);
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsRequest request = new Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsRequest(findRecordingsRsp.SearchToken, 0, SECONDS_BEFORE_END, "PT10S");
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsResponse response = searchPortChannel.GetRecordingSearchResults(request);
                if (response.ResultList.RecordingInformation.Any())
                {
                    int progressCharCount = 2;
                    foreach (Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInformation in response.ResultList.RecordingInformation)
                    {
                        NotifyNewMessage(string.Format(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoSequenceSearch, new string('+', progressCharCount++ % 4), VideoPlaybackMessagePosition.Middle), VideoPlaybackMessagePosition.Top);
                        if (SelectRecording(ref selectedRecordingInfo, time, preferedHit, recordingInformation))
                        {
                            // We found an exact match, so no need to keep looking.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a recording covers the time and Exact is preferred; that
        /// recording becomes the selection. Otherwise it keeps whichever candidate has the smallest
        /// absolute gap, subject to a side filter. After needs the recording to start after the
        /// time, and Before needs it to end before the time. Ties keep the earlier selection. Under
        /// a Before or After preference, a covering recording is never selected.
        /// </summary>
        private bool SelectRecording(ref Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation selectedRecordingInfo,
                                     DateTime time,
                                     RecordSearchHit preferedHit,
                                     Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo)
        {
            if (recordingInfo != null)
            {
                // For example, with a time of 10:00 and candidates 08:00–09:00 (gap -1 h) and
                // 10:20–11:00 (gap +20 min), an Exact preference ends on the second candidate. A
                // Before preference keeps the first, because the second does not end before 10:00.
                if (GetGap(recordingInfo, time) == 0)
                {
                    if (preferedHit == RecordSearchHit.Exact)
                    {
                        selectedRecordingInfo = recordingInfo;
                        return true;   // Exact match, so we have found what we wanted.
                    }
                }
                else if (selectedRecordingInfo == null || Math.Abs(GetGap(selectedRecordingInfo, time)) > Math.Abs(GetGap(recordingInfo, time)))
                {
                    switch (preferedHit)
                    {
                        case RecordSearchHit.After:
                            if (time < GetEarliestRecordingTime(recordingInfo))
                            {
                                selectedRecordingInfo = recordingInfo;
                            }
                            break;
                        case RecordSearchHit.Before:
                            if (GetLatestRecordingTime(recordingInfo) < time)
                            {
                                selectedRecordingInfo = recordingInfo;
                            }
                            break;
                        default:
                            selectedRecordingInfo = recordingInfo;
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the signed distance in ticks from a recording to a time: 0 inside the range,
        /// negative when the time is past the end, and positive when the time is before the start.
        /// For a recording from 10:00 to 10:30, a time of 10:40 gives -6,000,000,000 ticks (10
        /// minutes) and a time of 09:50 gives +6,000,000,000.
        /// </summary>
        private long GetGap(Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo, DateTime time)
        {
            if(InsideRecordingLimits(recordingInfo, time))
            {
                return 0;
            }
            else if(time > GetLatestRecordingTime(recordingInfo))
            {
                return -(time.Subtract(GetLatestRecordingTime(recordingInfo)).Ticks);
            }
            else if(GetEarliestRecordingTime(recordingInfo) > time)
            {
                return GetEarliestRecordingTime(recordingInfo).Subtract(time).Ticks;
            }
            else
            {
                return long.MaxValue;
            }
        }

        /// <summary>
        /// Leaves the URI empty when the source is not connected, when there is no replay service
        /// address (which sets ErrorIP), when the hit is None, or when the recording token is
        /// empty. Timeouts and other errors set the matching state and show a message, and the URI
        /// stays empty.
        /// </summary>
        private void GetRecordingUri(out string recordingUri, RecordingSearchResult recording)
        {
            recordingUri = string.Empty;
            string replayPortServiceAddress = string.Empty;
            
            if(Connected)
            {
                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceGetVideoSequenceUri, VideoPlaybackMessagePosition.Middle);

                try
                {
                    if(!m_VideoServer.GetServiceAddress(out replayPortServiceAddress, typeof(Syvoto.VideoSurveillance.Onvif.Replay.ReplayPort)))
                    {
                        m_State.Set(VideoSourceCommunicationResult.ErrorIP);
                        return;
                    }

                    TimeSpan timeOffset = m_VideoServer.GetCameraTimeOffset();
                    Syvoto.VideoSurveillance.Onvif.Replay.ReplayPort replayPortChannel = HandlerOnvif<Syvoto.VideoSurveillance.Onvif.Replay.ReplayPort>.GetChannelWithCredentials
                        (
                            replayPortServiceAddress,
                            m_VideoServer.LoginInfo.Username,
                            m_VideoServer.LoginInfo.Password, 
                            timeOffset
                        );
                    // A None hit has no recording information, so this check keeps the token
                    // lookup from running on it.
                    if(recording.SearchHit == RecordSearchHit.Before || recording.SearchHit == RecordSearchHit.Exact || recording.SearchHit == RecordSearchHit.After)
                    {
                        if(!string.IsNullOrEmpty(recording.RecordingInformation.RecordingToken))
                        {
                            // Setup transport
                            Syvoto.VideoSurveillance.Onvif.Replay.Transport transport = new Syvoto.VideoSurveillance.Onvif.Replay.Transport
                            {
                                Protocol = m_TransportProtocol
                            };

                            // Requests an RTP unicast stream using the transport protocol chosen
                            // in the constructor.
                            Syvoto.VideoSurveillance.Onvif.Replay.GetReplayUriRequest getReplayUriRequest = new Syvoto.VideoSurveillance.Onvif.Replay.GetReplayUriRequest
                                (
                                    new Syvoto.VideoSurveillance.Onvif.Replay.StreamSetup
                                    {
                                        Stream = Syvoto.VideoSurveillance.Onvif.Replay.StreamType.RTPUnicast,
                                        Transport = transport
                                    },
                                    recording.RecordingInformation.RecordingToken
                                );

                            Syvoto.VideoSurveillance.Onvif.Replay.GetReplayUriResponse getReplayUriResponse = replayPortChannel.GetReplayUri(getReplayUriRequest);
                            recordingUri = getReplayUriResponse.Uri;
                        }
                    }
                }
                catch (TimeoutException e)
                {
                    NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceGetVideoSequenceUriTimeout, VideoPlaybackMessagePosition.Middle);
                    m_State.Set(VideoSourceCommunicationResult.ErrorTimeout);
                    SyvotoTrace.Tracer.TraceCritical("VideoSourceRecordingOnvif::GetRecordingUri  replayPortServiceAddress='{0}'  TimeoutException  {1}", replayPortServiceAddress, e.ToString());
                }
                catch (Exception e)
                {
                    NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceGetVideoSequenceUriError, VideoPlaybackMessagePosition.Middle);
                    m_State.Set(VideoSourceCommunicationResult.ErrorCommunication);
                    SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::GetRecordingUri  replayPortServiceAddress='{0}'  Exception  {1}", replayPortServiceAddress, e.ToString());
                }
            }
        }

        /// <summary>
        /// Returns false, with a bottom message, in two cases: the source is connected but no
        /// usable recording was found, or it is disconnected and its state supplies an in-frame
        /// message. The optional popup comes from the state too. A disconnected source with an
        /// empty in-frame message still passes.
        /// </summary>
        private bool VerifyState()
        {
            string message = null;
            string popupMessage = null;

            if (Connected && (m_CurrentRecording == null || m_CurrentRecording.SearchHit == RecordSearchHit.None))
            {
                message = UnilockCommonResources.UnilockResources.VideoSurveillanceNoVideoSequenceFound;
            }
            else if (!Connected)
            {
                message = m_State.InframeMessage;
                popupMessage = m_State.PopupMessage;
            }

            if (!string.IsNullOrEmpty(message))
            {
                SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::VerifyState  {0}", message);
                NotifyNewMessage(message, VideoPlaybackMessagePosition.Bottom);

                if (!string.IsNullOrEmpty(popupMessage))
                {
                    UMessageBox.Show(popupMessage, UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                return false;
            }

            return true;
        }


        #region RTSP player

        /// <summary>
        /// Builds a new player only when the source is connected and the previous player is marked
        /// disposed. A failure to get the recording's frame size and time scale is recorded in the
        /// state, and the second Connected check decides whether to go on. At the end, the started
        /// handle is set on every path without an exception, so PlayStop waiters are released even
        /// when no player was started.
        /// </summary>
        private void StartRtspPlayer()
        {
            try
            {
                SyvotoTrace.Tracer.TraceVerbose("VideoSourceRecordingOnvif::StartRtspPlayer");
                if (Connected && IsRtspPlayerDisposed())
                {
                    float timeScale;
                    VideoSourceCommunicationResult result = m_VideoServer.GetVideoSetupRecording(out m_FrameSize, out timeScale);
                    if (result != VideoSourceCommunicationResult.Ok)
                    {
                        m_State.Set(result);
                    }

                    if (Connected)
                    {
                        // Reset first so that PlayStop's wait blocks until this start attempt has
                        // finished.
                        m_WaitOnStarted.Reset();

                        // Need to wait for the player to be disposed otherwise it can trigger events after being set
                        // to null here..., however don't wait forever as the "disposed" event might never be triggered
                        if (!m_WaitOnDisposed.WaitOne(16000))
                        {
                            SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::StartRtspPlayer  m_WaitOnDisposed timeout");
                        }
                        else
                        {
                            // A disposal that was not complete leaves the old player reference and
                            // its Disposed subscription behind; both are dropped here once the
                            // disposal has signalled.
                            if (m_RtspPlayer != null)
                            {
                                m_RtspPlayer.Disposed -= OnDisposed;
                                m_RtspPlayer = null;
                            }

                            // The start time is moved into the chosen recording before the URI is
                            // fetched, and both times are updated, so the first playback and the
                            // limit checks use the same position.
                            m_PlaybackTime = m_StartTime = AdjustStartTime(m_CurrentRecording, m_StartTime);
                            string uri;
                            GetRecordingUri(out uri, m_CurrentRecording);
                            NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceCreatingVideoStreamClient, VideoPlaybackMessagePosition.Middle);
                            // The player connects with RTSP over HTTP and the device credentials.
                            // The URI may be empty when GetRecordingUri could not get one.
                            m_RtspPlayer = new RtspPlayer
                            (
                                MediaStreamInfo.Transport.RtspOverHttp, 
                                uri, 
                                m_FrameSize, 
                                timeScale,
                                m_VideoServer.LoginInfo.Username,
                                m_VideoServer.LoginInfo.Password,
                                TimeSpan.Zero,
                                true
                            );

                            // All handlers are attached before Start, so events raised while the
                            // player starts reach this class.
                            m_RtspPlayer.Disposed += OnDisposed;
                            m_RtspPlayer.FrameDelayTicks += OnFrameDelayTicks;
                            m_RtspPlayer.NewFrame += OnNewFrame;
                            m_RtspPlayer.PauseStarted += OnPauseStart;
                            m_RtspPlayer.PlaybackTerminated += OnPlaybackTerminated;      // Remote client went away
                            m_RtspPlayer.PlaybackCancelled += OnPlaybackCancelled;       // No video from server
                            m_RtspPlayer.PlaybackStarted += OnPlaybackStart;
                            m_RtspPlayer.Started += OnStarted;
                            m_RtspPlayer.Start();
                            // Clears the flag that DisposeRtspPlayer sets, so later calls treat
                            // this player as live.
                            m_RtspPlayerDisposed = false;

                            // Need to wait for the player to be started otherwise subsequent calls (Play() and/or Pause()) can fail
                            if (!m_WaitOnStarted.WaitOne(15000))
                            {
                                SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::StartRtspPlayer  m_WaitOnStarted timeout");
                            }
                            else
                            {
                                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoStreamClientCreated, VideoPlaybackMessagePosition.Middle);
                            }
                        }
                    }
                }

                // If we failed to start...
                m_WaitOnStarted.Set();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::StartRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, e.ToString());
            }
        }
        /// <summary>
        /// If the player is already marked disposed, the disposed handle is only signalled, so
        /// StartRtspPlayer's wait passes at once. Otherwise the handle is reset and the flag is set
        /// right away, before the background work, so callers see the player as gone immediately.
        /// The real disposal runs under m_LockObject on a task.
        /// </summary>
        private void DisposeRtspPlayer(bool disposeCompletely=false)
        {
            if (IsRtspPlayerDisposed())
            {
                m_WaitOnDisposed.Set();
                return;
            }

            m_WaitOnDisposed.Reset();
            m_RtspPlayerDisposed = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    SyvotoTrace.Tracer.TraceVerbose("VideoSourceRecordingOnvif::DisposeRtspPlayer");
                    lock (m_LockObject)
                    {
                        if (m_RtspPlayer != null)
                        {
                            try
                            {
                                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceClosingVideoStreamClient, VideoPlaybackMessagePosition.Middle);
                                m_RtspPlayer.Dispose();

                                m_RtspPlayer.FrameDelayTicks -= OnFrameDelayTicks;
                                m_RtspPlayer.NewFrame -= OnNewFrame;
                                m_RtspPlayer.PauseStarted -= OnPauseStart;
                                m_RtspPlayer.PlaybackStarted -= OnPlaybackStart;
                                m_RtspPlayer.PlaybackCancelled -= OnPlaybackCancelled;
                                m_RtspPlayer.PlaybackTerminated -= OnPlaybackTerminated;
                                m_RtspPlayer.Started -= OnStarted;
                            }
                            catch (Exception e)
                            {
                                SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::DisposeRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, e.ToString());
                            }
                            finally
                            {
                                // Need to wait for the player to be disposed properly otherwise it can cause dead-lock on destruction or 
                                // trigger events after being set to null below..., however don't wait forever as the "disposed" event might never be triggered
                                if(!m_WaitOnDisposed.WaitOne(15000))
                                {
                                    SyvotoTrace.Tracer.TraceWarning("VideoSourceRecordingOnvif::DisposeRtspPlayer  m_WaitOnDisposed timeout");
                                }

                                // Only a complete disposal drops the reference. Otherwise
                                // StartRtspPlayer detaches and nulls the player before creating
                                // the next one.
                                if(disposeCompletely)
                                {
                                    m_RtspPlayer.Disposed -= OnDisposed;
                                    m_RtspPlayer = null;
                                }

                                NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceVideoStreamClientClosed, VideoPlaybackMessagePosition.Middle);
                            }
                        }
                    }

                    // Signalled after the lock whether or not the inner wait timed out, so
                    // StartRtspPlayer can go ahead with a new player.
                    m_WaitOnDisposed.Set();
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError("VideoSourceRecordingOnvif::DisposeRtspPlayer  Camera='{0}'  Exception  {1}", Camera.UniLockName, e.ToString());
                }
            });
        }

        #endregion


        #region Start / Stop playback

        /// <summary>
        /// The starting flag is set on the caller's thread, so a PlayStop that follows at once can
        /// cancel this attempt. The task clears the bottom message and makes sure a player exists.
        /// It then either rejects playback through VerifyState, disposing the player and notifying
        /// a stop, or starts playback at the start time. Playback always runs at speed 1, since
        /// other speeds are emulated by pause-and-jump steps.
        /// </summary>
        private void StartPlayback()
        {
            m_StartingPlayback = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    SyvotoTrace.Tracer.TraceVerbose("VideoSourceRecordingOnvif::StartPlayback");
                    NotifyNewMessage(string.Empty, VideoPlaybackMessagePosition.Bottom);
                    StartRtspPlayer();
                    if (m_StartingPlayback)
                    {
                        if (!VerifyState())
                        {
                            DisposeRtspPlayer();
                            NotifyStopPlayback();
                        }
                        else if (m_StartingPlayback && !IsRtspPlayerDisposed())
                        {
                            NotifyNewMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceAwaitingVideoStream, VideoPlaybackMessagePosition.Middle);
                            m_RtspPlayer.Playback(m_StartTime, 1.0f, true);
                        }
                    }

                    m_StartingPlayback = false;
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message, false, 2));
                }
            });
        }
        /// <summary>
        /// Picks where playback begins inside the chosen recording. Exact and None hits keep the
        /// requested time. An After hit keeps the time if it lies inside the recording, and
        /// otherwise uses the recording's start.
        /// </summary>
        private DateTime AdjustStartTime(RecordingSearchResult recording, DateTime time)
        {
            switch(recording.SearchHit)
            {
                case RecordSearchHit.Before:
                    // If we are going forwards in time then we will start at the end of the recording (go minus 10s so that it is not so sudden),
                    // otherwise, if we are going backwards, start at the current time if it is inside the recording or else at its end
                    if (m_Scale >= 0)
                    {
                        // For example, a recording ending at 10:30:00 gives a forward start of
                        // 10:29:50. An end within 10 seconds of DateTime.MinValue gives MinValue
                        // instead of a time before it.
                        if (GetLatestRecordingTime(recording.RecordingInformation).Subtract(DateTime.MinValue) > TimeSpan.FromSeconds(SECONDS_BEFORE_END))
                        {
                            return GetLatestRecordingTime(recording.RecordingInformation).AddSeconds(-SECONDS_BEFORE_END);
                        }
                        else
                        {
                            return DateTime.MinValue;
                        }
                    }
                    else if (InsideRecordingLimits(recording.RecordingInformation, time))
                    {
                        return time;
                    }
                    else
                    {
                        return GetLatestRecordingTime(recording.RecordingInformation);
                    }
                case RecordSearchHit.After:
                    // Start at the requested time if it is inside the limits of the recording, otherwise start at the beginning of the recording
                    if (InsideRecordingLimits(recording.RecordingInformation, time))
                    {
                        return time;
                    }
                    else
                    {
                        return GetEarliestRecordingTime(recording.RecordingInformation);
                    }
                default:
                    return time;
            }
        }


        #endregion


        /// <summary>
        /// Reverse playback searches from the current recording's start for one Before it, and
        /// forward playback searches from its end for one After it. The current recording covers
        /// its own boundary (gap 0), so SelectRecording never picks it again. At a scale of 0 no
        /// search runs, the result stays None, and the end message is used.
        /// </summary>
        private void GotoNextRecording()
        {
            if (Connected)
            {
                RecordingSearchResult nextRecording = new RecordingSearchResult();
                if (m_Scale < 0)
                {
                    SearchRecordings(out nextRecording, GetEarliestRecordingTime(m_CurrentRecording.RecordingInformation), RecordSearchHit.Before);
                }
                else if (m_Scale > 0)
                {
                    SearchRecordings(out nextRecording, GetLatestRecordingTime(m_CurrentRecording.RecordingInformation), RecordSearchHit.After);
                }

                // With nothing further in that direction, the one-shot message is stored for
                // OnPauseStart's stop branch and listeners are told that playback stopped.
                if (nextRecording.SearchHit == RecordSearchHit.None)
                {
                    if (m_Scale < 0)
                    {
                        m_SpecialStopMessage = new VideoPlaybackMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceReachedVideoSequencesStart, VideoPlaybackMessagePosition.Middle);
                    }
                    else
                    {
                        m_SpecialStopMessage = new VideoPlaybackMessage(UnilockCommonResources.UnilockResources.VideoSurveillanceReachedVideoSequencesEnd, VideoPlaybackMessagePosition.Middle);
                    }
                    NotifyStopPlayback();
                }
                else
                {
                    // Switches recording, then tears the player down and restarts. StartRtspPlayer
                    // waits for that disposal before it builds the player for the new recording.
                    m_CurrentRecording = nextRecording;
                    DisposeRtspPlayer();
                    StartPlayback();
                }
            }
        }

        #endregion


        #region Utility

        /// <summary>
        /// Check that a time is within the limits of the recording
        /// </summary>
        /// <param name="recordingInfo"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private bool InsideRecordingLimits(Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo, DateTime time)
        {
            // Both ends are inclusive. For a recording from 10:00 to 10:30, times of 10:00 and
            // 10:30 are inside and 10:30:01 is not.
            if (GetEarliestRecordingTime(recordingInfo) <= time && time <= GetLatestRecordingTime(recordingInfo))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Retrieves the earliest recording time of the recording.
        /// </summary>
        /// <param name="recordingInfo"></param>
        /// <returns></returns>
        private DateTime GetEarliestRecordingTime(Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo)
        {
            // DateTime.MinValue is treated as no earliest time reported. The first video track's
            // DataFrom is then used if it is later than MinValue; otherwise MinValue is returned.
            if (recordingInfo.EarliestRecording == DateTime.MinValue)
            {
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.TrackInformation track = recordingInfo.Track.FirstOrDefault(i => i.TrackType == Syvoto.VideoSurveillance.Onvif.RecordingSearch.TrackType.Video);
                if(track != null && track.DataFrom > DateTime.MinValue)
                {
                    return track.DataFrom;
                }
            }
            return recordingInfo.EarliestRecording;
        }
        /// <summary>
        /// Retrieves the latest recording time of the recording.
        /// </summary>
        /// <param name="recordingInfo"></param>
        /// <returns></returns>
        private DateTime GetLatestRecordingTime(Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInfo)
        {
            // Works the same way for the end: an unreported latest time falls back to the first
            // video track's DataTo when that is later than MinValue.
            if (recordingInfo.LatestRecording == DateTime.MinValue)
            {
                Syvoto.VideoSurveillance.Onvif.RecordingSearch.TrackInformation track = recordingInfo.Track.FirstOrDefault(i => i.TrackType == Syvoto.VideoSurveillance.Onvif.RecordingSearch.TrackType.Video);
                if (track != null && track.DataTo > DateTime.MinValue)
                {
                    return track.DataTo;
                }
            }
            return recordingInfo.LatestRecording;
        }


        #endregion


        #region Private

        /// <summary>
        /// Before means the recording lies wholly before the requested time, After means wholly
        /// after it, Exact means it covers the time, and None means no usable recording.
        /// </summary>
        private enum RecordSearchHit
        {
            None,
            Before,
            Exact,
            After
        }
        /// <summary>
        /// An immutable pair of a recording and its hit. The default form has no recording and a
        /// None hit, which callers treat as nothing found.
        /// </summary>
        private class RecordingSearchResult
        {
            public RecordingSearchResult()
            {
                RecordingInformation = null;
                SearchHit = RecordSearchHit.None;
            }
            public RecordingSearchResult(Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation recordingInformation, RecordSearchHit searchHit)
            {
                RecordingInformation = recordingInformation;
                SearchHit = searchHit;
            }

            public Syvoto.VideoSurveillance.Onvif.RecordingSearch.RecordingInformation RecordingInformation
            {
                get;
                private set;
            }
            public RecordSearchHit SearchHit
            {
                get;
                private set;
            }
        }

        #endregion


        #region Private fields

        private readonly Syvoto.VideoSurveillance.Onvif.Replay.TransportProtocol           m_TransportProtocol;        // Type of transport that RTSP should use: Http, Udp, etc...
        private RecordingSearchResult                                                       m_CurrentRecording;         // The recording currently streaming video
        private DateTime                                                                    m_StartTime;                // The requested start time
        private DateTime                                                                    m_PlaybackTime;             // The time of the frame that was last submitted for playback
        /// <summary>
        /// The sign also selects the search direction in GotoNextRecording. Any value other than 0
        /// or 1 turns on the frame-step emulation in OnNewFrame and OnPauseStart.
        /// </summary>
        private float                                                                       m_Scale;                    // 1.0=forward, -1.0=reverse, 0.0=pause
        /// <summary>
        /// Already multiplied by m_Scale, so it is negative in reverse and is added directly to the
        /// playback time.
        /// </summary>
        private long                                                                        m_DeltaTicks;               // Time between two frames
        /// <summary>
        /// Set only by GotoNextRecording and cleared by OnPauseStart after it has been shown once.
        /// </summary>
        private VideoPlaybackMessage                                                        m_SpecialStopMessage;       // Stop message and position to use after the special event of "normal" stop

        #endregion
    }

    #endregion
}
