using System;
using System.Drawing;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.UniLockVideo
{
    /// <summary>
    /// What the sources share: the camera, the communication state, the frame size and the events
    /// a viewer listens to. A source without advanced navigation answers the sequence and frame
    /// steps with a trace only.
    /// </summary>
    public abstract class VideoSourceBase : IVideoSource
    {
        protected readonly VideoSourceState m_State = new VideoSourceState();
        protected Size m_FrameSize;

        /// <summary>
        /// A source without a camera is left in the Unknown state.
        /// </summary>
        protected VideoSourceBase(IVideoCamera camera, VideoManufacturer manufacturer)
        {
            Camera = camera;
            Manufacturer = manufacturer;
            if (camera == null)
            {
                m_State.Set(VideoSourceCommunicationResult.Unknown);
            }
        }

        public event Action<DateTime, Image> NewFrame;
        public event Action<string, VideoPlaybackMessagePosition> NewMessage;
        public event Action StopPlayback;

        public VideoManufacturer Manufacturer { get; private set; }

        public IVideoPlaybackConfig Config { get; protected set; }

        public IVideoCamera Camera { get; private set; }

        public bool Connected
        {
            get { return m_State.Result == VideoSourceCommunicationResult.Connected; }
        }

        public virtual Size FrameSize
        {
            get { return m_FrameSize; }
            set { m_FrameSize = value; }
        }

        public abstract void Dispose();

        public void FirstSequence()
        {
            TraceNotSupported("FirstSequence");
        }

        public void PrevSequence()
        {
            TraceNotSupported("PrevSequence");
        }

        public void NextSequence()
        {
            TraceNotSupported("NextSequence");
        }

        public void LastSequence()
        {
            TraceNotSupported("LastSequence");
        }

        public void PrevFrame()
        {
            TraceNotSupported("PrevFrame");
        }

        public void NextFrame()
        {
            TraceNotSupported("NextFrame");
        }

        /// <summary>
        /// A frame may come without an image when the manufacturer's own control shows it; the
        /// viewer then only gets the time.
        /// </summary>
        protected void NotifyNewFrame(DateTime time, Image frame = null)
        {
            NewFrame?.Invoke(time, frame);
        }

        protected void NotifyNewMessage(string message, VideoPlaybackMessagePosition position)
        {
            NewMessage?.Invoke(message, position);
        }

        protected void NotifyStopPlayback()
        {
            StopPlayback?.Invoke();
        }

        private void TraceNotSupported(string operation)
        {
            SyvotoTrace.Tracer.TraceInformation("{0}::{1}  Navigation not supported", GetType().Name, operation);
        }
    }

    /// <summary>
    /// The communication state of a source and the messages that tell the user about it.
    /// </summary>
    public class VideoSourceState
    {
        public VideoSourceCommunicationResult Result { get; private set; }

        public void Set(VideoSourceCommunicationResult result)
        {
            Result = result;
        }

        /// <summary>
        /// Shown in the picture when the source cannot play; empty while connected or disconnected.
        /// </summary>
        public string InframeMessage
        {
            get
            {
                return Result == VideoSourceCommunicationResult.Connected || Result == VideoSourceCommunicationResult.Disconnected
                    ? string.Empty
                    : UnilockResources.VideoSurveillanceNoVideoStream;
            }
        }

        /// <summary>
        /// Shown in a message box for a failure the user must act on: a server that could not be
        /// set up, or a device that failed to deliver the stream.
        /// </summary>
        public string PopupMessage
        {
            get
            {
                switch (Result)
                {
                    case VideoSourceCommunicationResult.Connected:
                    case VideoSourceCommunicationResult.Disconnected:
                    case VideoSourceCommunicationResult.ErrorDisabled:
                        return string.Empty;
                    case VideoSourceCommunicationResult.Unknown:
                        return string.Format(UnilockResources.VideoSurveillanceLoginError, UnilockResources.VideoSurveillanceErrorUnspecified);
                    default:
                        return UnilockResources.VideoSurveillanceNoVideoStreamError;
                }
            }
        }
    }
}
