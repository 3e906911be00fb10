/*
 * Shows live Milestone video for one camera by running a JPEG live source and turning its decoded
 * frames into notifications. PlayForward always calls PlayStop before it builds a new source, so
 * at most one source is held in m_LiveSource. PlayStop detaches the handlers, clears the field and
 * closes the old source on a background task. FrameSize changes are pushed into a running source
 * by briefly pausing live mode. Dispose stops playback.
 */
using System;
using System.Drawing;
using System.IO;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using VideoOS.Platform.Live;

namespace Syvoto.UniLock.UniLockVideo.Milestone
{
    public class VideoSourceLiveMilestone : VideoSourceBase, IVideoSourceLive
    {
        private readonly VideoOS.Platform.Item m_VideoItem;

        private VideoOS.Platform.Live.JPEGLiveSource m_LiveSource;

        /// <summary>
        /// The base constructor may already have recorded Failure. In that case no config is set,
        /// m_VideoItem stays null and the state is left as it is.
        /// </summary>
        public VideoSourceLiveMilestone(IVideoCamera camera) : base(camera, VideoManufacturer.Milestone)
        {
            if (m_State.Result != VideoSourceCommunicationResult.Failure)
            {
                Config = new VideoPlaybackConfig(this, TimePrecision.Milliseconds, true, false, false, 1f, 1);

                m_LiveSource = null;
                m_VideoItem = ItemMilestone.GetCameraItem(Camera.ManufacturID);

                m_State.Set(VideoSourceCommunicationResult.Success);
            }
        }

        public override void Dispose()
        {
            PlayStop();
        }

        public override Size FrameSize
        {
            get
            {
                return m_FrameSize;
            }

            set
            {
                // Sizes with a zero or negative side, or equal to the current size, are ignored.
                // For example, 640x0 does nothing, while 640x480 replacing 320x240 is stored and
                // applied.
                if (value.Height > 0 && value.Width > 0 && m_FrameSize != value)
                {
                    m_FrameSize = value;

                    if (m_LiveSource != null)
                    {
                        // Live mode is switched off while the new width and height are applied,
                        // then switched back on.
                        m_LiveSource.LiveModeStart = false;
                        m_LiveSource.Width = m_FrameSize.Width;
                        m_LiveSource.Height = m_FrameSize.Height;
                        m_LiveSource.SetWidthHeight();
                        m_LiveSource.LiveModeStart = true;
                    }
                }
            }
        }
        public void NoLicense()
        {
            PlayStop();

            NotifyNewMessage("Der er ikke licens til video...", VideoPlaybackMessagePosition.BottomRight);
        }

        /// <summary>
        /// Handlers are removed and the field is cleared before Close runs. A following PlayForward
        /// can then start a new source while the old one closes on a pool thread. Any exception
        /// raised while stopping is caught here and not passed to the caller.
        /// </summary>
        public void PlayStop()
        {
            try
            {
                if (m_LiveSource != null)
                {
                    m_LiveSource.LiveModeStart = false;
                    m_LiveSource.LiveContentEvent -= OnLiveContentEvent;
                    m_LiveSource.LiveStatusEvent -= OnLiveStatusEvent;

                    JPEGLiveSource liveSource = m_LiveSource;
                    m_LiveSource = null;

                    System.Threading.Tasks.Task.Factory.StartNew((() =>
                    {
                        try
                        {
                            if (liveSource != null)
                            {
                                liveSource.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                        }
                    }));


                    NotifyNewMessage("Stoppet", VideoPlaybackMessagePosition.CenterRow);
                }
            }
            catch
            {

            }
        }

        public void PlayForward()
        {
            PlayStop();

            m_LiveSource = new VideoOS.Platform.Live.JPEGLiveSource(m_VideoItem);
            NotifyNewMessage("Afventer videostream fra kamera...", VideoPlaybackMessagePosition.TopLeft);


            #region Spawn the LiveSource
            try
            {
                // Width and height are set only when a positive FrameSize is already known;
                // otherwise the source keeps its own size. Handlers are attached after Init. Any
                // exception in this block triggers PlayStop, which releases the half-built source.
                m_LiveSource.LiveModeStart = true;

                m_LiveSource.SetKeepAspectRatio(true, true);


                if (m_FrameSize.Height > 0 && m_FrameSize.Width > 0)
                    {
                        m_LiveSource.Width = m_FrameSize.Width;
                        m_LiveSource.Height = m_FrameSize.Height;
                    }

                    m_LiveSource.KeyFramesOnly = false;

                    #region Live EventHandlers

                    m_LiveSource.Init();
                    m_LiveSource.LiveContentEvent += OnLiveContentEvent;
                    m_LiveSource.LiveStatusEvent += OnLiveStatusEvent;

                    #endregion
                
            }
            catch
            {
                PlayStop();
            }

            #endregion
        }

        private void OnLiveContentEvent(object sender, EventArgs e)
        {
            #region Trust that we got live content

            // The playing message is posted for every content event, including events that carry
            // only an exception.
            NotifyNewMessage("Afspiller live", VideoPlaybackMessagePosition.CenterRow );

            if (e is LiveContentEventArgs args)
            {
                if (args.LiveContent != null)
                {
                    int width = args.LiveContent.Width;
                    int height = args.LiveContent.Height;

                    // The JPEG bytes are decoded into a Bitmap stamped with the frame's begin
                    // time. The stream is closed only after NotifyNewFrame returns, and the Bitmap
                    // is passed on without being disposed here.
                    MemoryStream stream = new MemoryStream(args.LiveContent.Content);
                    Bitmap image = new Bitmap(stream);

                    NotifyNewFrame(args.LiveContent.BeginTime, image);

                    stream.Close();
                    stream.Dispose();

                    args.LiveContent.Dispose(true);
                }
                else if (args.Exception != null)
                {
                    PlayStop();
                }
            }

            #endregion
        }

        private void OnLiveStatusEvent(object sender, EventArgs e)
        {
        }
    }
}
