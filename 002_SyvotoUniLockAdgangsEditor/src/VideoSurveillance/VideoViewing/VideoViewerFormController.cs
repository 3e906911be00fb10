/*
 * Plays one camera in a viewer. CreateSource picks a live or recording source by the camera's
 * maker and the state. Start hands that source to the viewer and wires the transport panel's
 * events to it, and Stop removes that wiring, stops playback and disposes the source. Start calls
 * Stop first, so a controller can be started again without leaving handlers on the old transport.
 * The source must implement IVideoPlaybackHandler, because Start, Stop and the play handlers cast
 * to it. Recording controls are wired only when the source is an IVideoSourceRecording.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo.Milestone;
using Syvoto.UniLock.UniLockVideo.Onvif;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    /// <summary>
    /// Plays one camera in the video viewer window: its live picture, or its recording from the
    /// given time on, with the transport panel driving the recording.
    /// </summary>
    public class VideoViewerFormController : IDisposable
    {
        /// <summary>
        /// Null when stopped. Stop returns early on null, so repeated Stop or Dispose calls do
        /// nothing.
        /// </summary>
        private IVideoSource m_Source;
        /// <summary>
        /// The transport wired in Start, kept so that Stop can unhook the same handlers from it.
        /// </summary>
        private IVideoPlaybackController m_Transport;

        public VideoViewerFormController(IVideoCamera camera, DateTime playbackTime, VideoPlaybackState state)
        {
            Camera = camera;
            PlaybackTime = playbackTime;
            State = state;
        }

        public IVideoCamera Camera { get; private set; }

        public DateTime PlaybackTime { get; private set; }

        public VideoPlaybackState State { get; private set; }

        /// <summary>
        /// Opens the camera's source for the state in the viewer and starts it; a recording is
        /// first moved to the playback time.
        /// </summary>
        public void Start(IVideoViewer viewer, IVideoPlaybackController transport)
        {
            Stop();
            m_Transport = transport;
            m_Source = CreateSource();
            viewer.Source = m_Source;

            var recording = m_Source as IVideoSourceRecording;
            // Navigation and scaled playback buttons are enabled only for a recording; a live
            // source gets play and stop only.
            transport.AdvancedNavigationEnabled = transport.AdvancedPlaybackEnabled = recording != null;
            transport.PlayStop += OnPlayStop;
            transport.PlayForward += OnPlayForward;
            if (recording != null)
            {
                transport.PlayReverse += recording.PlayReverse;
                transport.PlayReverseScaled += recording.PlayReverseScaled;
                transport.PlayForwardScaled += recording.PlayForwardScaled;
                transport.FistSequence += recording.FirstSequence;
                transport.PrevSequence += recording.PrevSequence;
                transport.NextSequence += recording.NextSequence;
                transport.LastSequence += recording.LastSequence;
                transport.PrevFrame += recording.PrevFrame;
                transport.NextFrame += recording.NextFrame;
                // Moves the recording to PlaybackTime before playback starts, so the OnPlayForward
                // call below plays from that time.
                recording.GotoSequence(PlaybackTime);
            }
            ((IVideoPlaybackHandler)m_Source).StopPlayback += transport.StopPlayback;
            transport.Enabled = true;
            // Playback begins forward at once, both on the transport's display and in the source.
            transport.StartPlayback();
            OnPlayForward();
        }

        public void Stop()
        {
            if (m_Source == null)
                return;

            var handler = (IVideoPlaybackHandler)m_Source;
            // Playback is stopped before the handlers are removed and the source is disposed.
            handler.PlayStop();
            handler.StopPlayback -= m_Transport.StopPlayback;
            m_Transport.PlayStop -= OnPlayStop;
            m_Transport.PlayForward -= OnPlayForward;
            var recording = m_Source as IVideoSourceRecording;
            if (recording != null)
            {
                m_Transport.PlayReverse -= recording.PlayReverse;
                m_Transport.PlayReverseScaled -= recording.PlayReverseScaled;
                m_Transport.PlayForwardScaled -= recording.PlayForwardScaled;
                m_Transport.FistSequence -= recording.FirstSequence;
                m_Transport.PrevSequence -= recording.PrevSequence;
                m_Transport.NextSequence -= recording.NextSequence;
                m_Transport.LastSequence -= recording.LastSequence;
                m_Transport.PrevFrame -= recording.PrevFrame;
                m_Transport.NextFrame -= recording.NextFrame;
            }
            m_Transport.Enabled = false;
            m_Source.Dispose();
            m_Source = null;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Casting null gives null, so after Stop has cleared m_Source, a late transport event does
        /// nothing here.
        /// </summary>
        private void OnPlayStop()
        {
            ((IVideoPlaybackHandler)m_Source)?.PlayStop();
        }

        private void OnPlayForward()
        {
            ((IVideoPlaybackHandler)m_Source)?.PlayForward();
        }

        private IVideoSource CreateSource()
        {
            // Any state other than Recording, including NotSet, opens a live source.
            var live = State != VideoPlaybackState.Recording;
            switch (Camera.Manufacturer)
            {
                case VideoManufacturer.Milestone:
                    return live ? new VideoSourceLiveMilestone(Camera) : new VideoSourceRecordingMilestone(Camera);
                case VideoManufacturer.Onvif:
                    return live
                        ? new VideoSourceLiveOnvif(ULServiceClient.UniqueInstance.Data, Camera)
                        : new VideoSourceRecordingOnvif(ULServiceClient.UniqueInstance.Data, Camera);
                default:
                    // Any other maker, such as VideoManufacturer.None, throws here.
                    throw new ArgumentOutOfRangeException(string.Format("VideoViewerFormController::CreateSource  Manufacturer = {0}", Camera.Manufacturer));
            }
        }
    }
}
