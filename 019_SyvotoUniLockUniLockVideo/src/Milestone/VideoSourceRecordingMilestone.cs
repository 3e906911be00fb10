/*
 * Controls recorded Milestone playback by sending Smart Client playback command messages to a
 * playback controller created in the constructor. Frame times come back through a registered
 * receiver, which only acts on messages whose sender matches that controller. m_CurrentUtcTime is
 * set by GotoSequence and read by IsVideoCovered, so the coverage answer refers to the last time
 * requested. Dispose sends a final stop and clears PlaybackController; after that the receiver
 * ignores incoming messages.
 */
using System;
using System.Reactive.Linq;

using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;

using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance.Milestone;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.UniLockVideo.Milestone
{
    public class VideoSourceRecordingMilestone : VideoSourceBase, IVideoSourceRecording, IVideoSourceMilestone
    {
        // ReSharper disable once InconsistentNaming
        private DateTime m_CurrentUtcTime;

        public VideoSourceRecordingMilestone(IVideoCamera camera) : base(camera, VideoManufacturer.Milestone)
        {
            if (m_State.Result != VideoSourceCommunicationResult.Failure)
            {
                Config = new VideoPlaybackConfig(this, TimePrecision.Milliseconds, true, true, true, 0.25f,8);
                m_CurrentUtcTime = DateTime.MinValue.ToUniversalTime();


                PlaybackController = ClientControl.Instance.GeneratePlaybackController();

                // The receiver is filtered on the current-time indication message id.
                // PlaybackTimeChangedHandler still checks the sender, because other controllers
                // send the same message.
                EnvironmentManager.Instance.RegisterReceiver(PlaybackTimeChangedHandler, new MessageIdFilter("SmartClient.PlaybackCurrentTimeIndication"));


                m_State.Set(VideoSourceCommunicationResult.Success);
            }
        }

        public FQID PlaybackController { get; private set; }

        public override void Dispose()
        {
           EnvironmentManager.Instance.SendMessage(new VideoOS.Platform.Messaging.Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "PlayStop" }), PlaybackController);

            PlaybackController = null;
        }

        /// <summary>
        /// Determine if recorded video covers the current time
        /// </summary>
        public bool IsVideoCovered
        {
            get
            {
                // Sequences are fetched around m_CurrentUtcTime with a one-hour span and a limit
                // of 100 on each side, for every data type the source reports. The property
                // returns true at the first sequence whose start and end, both in UTC, include the
                // time. Both ends count: for 10:00 and a sequence from 09:58 to 10:00, the result
                // is true.
                TimeSpan span = TimeSpan.FromHours(1);

                SequenceDataSource dataSource = new SequenceDataSource(ItemMilestone.GetCameraItem( Camera.ManufacturID ));

                foreach (DataType df in dataSource.GetTypes())
                {
                    foreach (object data in dataSource.GetData(m_CurrentUtcTime, span, 100, span, 100, df.Id))
                    {
                        if (data is SequenceData)
                        {
                            SequenceData da = data as SequenceData;

                            if (da.EventSequence.StartDateTime.ToUniversalTime() <= m_CurrentUtcTime)
                                if (m_CurrentUtcTime <= da.EventSequence.EndDateTime.ToUniversalTime())
                                {
                                    return true;
                                }
                        }
                    }
                }

                return false;
            }
        }

        public void PlayReverseScaled(float scale)
        {
            EnvironmentManager.Instance.Mode = Mode.ClientPlayback;

            // The sign of scale is dropped, so the command alone sets the direction. For example,
            // a scale of -2 still plays in reverse at speed 2.
            PlaybackCommandData pcmd = new PlaybackCommandData() { Command = "PlayReverse", Speed = Math.Abs(Convert.ToDouble(scale)) };
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", pcmd), PlaybackController);

            NotifyNewMessage("Afspiller optagelse", VideoPlaybackMessagePosition.CenterRow );
        }

        public void PlayReverse()
        {
            EnvironmentManager.Instance.Mode = Mode.ClientPlayback;

            PlaybackCommandData pcmd = new PlaybackCommandData() { Command = "PlayReverse", Speed = 1 };
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", pcmd), PlaybackController);

            NotifyNewMessage( "Afspiller optagelse", VideoPlaybackMessagePosition.CenterRow );
        }

        public void PlayStop()
        {
            // Each play or stop call first switches the environment to client playback mode and
            // then posts a status message. The sequence and frame navigation methods below do
            // neither; they only send their command.
            EnvironmentManager.Instance.Mode = Mode.ClientPlayback;

            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "PlayStop" }), PlaybackController);

            NotifyNewMessage("Stoppet", VideoPlaybackMessagePosition.CenterRow);
        }

        public void PlayForward()
        {
            EnvironmentManager.Instance.Mode = Mode.ClientPlayback;

            PlaybackCommandData pcmd = new PlaybackCommandData() { Command = "PlayForward", Speed = 1 };
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", pcmd), PlaybackController);

            NotifyNewMessage( "Afspiller optagelse", VideoPlaybackMessagePosition.CenterRow );
        }

        public void PlayForwardScaled(float scale)
        {
            EnvironmentManager.Instance.Mode = Mode.ClientPlayback;

            PlaybackCommandData pcmd = new PlaybackCommandData() { Command = "PlayForward", Speed = Math.Abs(Convert.ToDouble(scale)) };
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", pcmd), PlaybackController);

            NotifyNewMessage( "Afspiller optagelse", VideoPlaybackMessagePosition.CenterRow );
        }

        public void FirstSequence()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "Begin" }), PlaybackController);
        }

        public void PrevSequence()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "PreviousSequence" }), PlaybackController);
        }

        public void NextSequence()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "NextSequence" }), PlaybackController);
        }

        public void LastSequence()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "End" }), PlaybackController);
        }

        public void PrevFrame()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "Previous" }), PlaybackController);
        }

        public void NextFrame()
        {
            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "Next" }), PlaybackController);
        }

        /// <summary>
        /// Sends Begin, waits 10 ms, sends Goto with the UTC time, then waits another 100 ms. This
        /// blocks the caller for about 110 ms. The method returns true whatever the controller does
        /// with the commands.
        /// </summary>
        public bool GotoSequence(DateTime time)
        {
            // ReSharper disable once InconsistentNaming
            m_CurrentUtcTime = time.ToUniversalTime();

            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "Begin" }), PlaybackController);

            System.Threading.Thread.Sleep(10);

            EnvironmentManager.Instance.SendMessage(new Message("SmartClient.PlaybackCommand", new PlaybackCommandData() { Command = "Goto", DateTime = m_CurrentUtcTime }), PlaybackController);

            System.Threading.Thread.Sleep(100);

            return true;
        }

        // ReSharper disable once InconsistentNaming
        private object PlaybackTimeChangedHandler(Message message, FQID dest, FQID sender)
        {
            // After Dispose, PlaybackController is null, so messages that still arrive are
            // ignored. Message data is cast straight to DateTime and passed on as the frame time.
            if (PlaybackController != null)
            {
                if (PlaybackController.EqualGuids(sender))
                {
                    DateTime timestamp = (DateTime)message.Data;

                    NotifyNewFrame(timestamp);
                }
            }

            return null;
        }
    }
}
