/*
 * A user control that shows frames and text messages from an IVideoSource in a zoomed picture box,
 * with a top row of labels for frame time, camera name and message. Setting Source moves the
 * NewFrame and NewMessage subscriptions to the new source and gives it the picture size, which
 * OnResize keeps current. The frame and message handlers run through SafeInvoke to replace the
 * shown image and update the labels. The visibility setters and FrameTimePrecision rebuild the top
 * row's column widths through LayoutMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Imaging;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    public partial class VideoViewer : UserControl, IVideoViewer
    {
        /// <summary>
        /// The source whose NewFrame and NewMessage events this viewer is subscribed to, or null.
        /// </summary>
        IVideoSource        m_Source;
        TimePrecision       m_FrameTimePrecision;
        String              m_FrameTimeFormat;

        public VideoViewer()
        {
            InitializeComponent();
            // A click on the picture counts as a click on the viewer.
            pb_VideoViewer.Click += (sender, e) => OnClick(e);
            // This goes through the setter, which acts only when the value differs from the
            // field's current one.
            FrameTimePrecision = TimePrecision.NoTime;
        }

        public IVideoSource Source
        {
            get { return m_Source; }
            set
            {
                // Unsubscribing first means a replaced source no longer drives this viewer.
                // Assigning the same source again removes and re-adds the handlers, so they are
                // not attached twice.
                if (m_Source != null)
                {
                    m_Source.NewFrame   -= OnNewFrame;
                    m_Source.NewMessage -= OnNewMessage;
                }
                if (value != null)
                {
                    m_Source = value;
                    // The source learns the target size before any frame arrives; OnResize sends
                    // later sizes.
                    m_Source.FrameSize = pb_VideoViewer.Size;
                    m_Source.NewFrame  += OnNewFrame;
                    m_Source.NewMessage+= OnNewMessage;
                }
                else
                {
                    m_Source = null;
                }
                // Only the name text is refreshed here; the label's visibility is recomputed only
                // by the CameraNameVisible setter.
                SetCameraName();
            }
        }
        public bool CameraNameVisible
        {
            get { return l_CameraName.Visible; }
            set 
            {
                SetCameraName();
                // The name shows only when there is text and the caller asks for it. For example,
                // setting true with no source keeps it hidden, and the getter then returns false.
                l_CameraName.Visible = !string.IsNullOrEmpty(l_CameraName.Text) & value;
                LayoutMessage();
            }
        }
        public TimePrecision FrameTimePrecision
        {
            get { return m_FrameTimePrecision; }
            set
            {
                if (m_FrameTimePrecision != value)
                {
                    m_FrameTimePrecision = value;
                    // With NoTime the time label is hidden, but the switch below still falls to
                    // the minutes format.
                    l_FrameTime.Visible = m_FrameTimePrecision != TimePrecision.NoTime;
                    switch (m_FrameTimePrecision)
                    {
                        case TimePrecision.Milliseconds:
                            m_FrameTimeFormat = "yyyy-MM-dd  HH:mm:ss.fff";
                            break;
                        case TimePrecision.Seconds:
                            m_FrameTimeFormat = "yyyy-MM-dd  HH:mm:ss";
                            break;
                        case TimePrecision.Minutes:
                        // Any value not listed, NoTime included, gets the minutes pattern; all
                        // three patterns put two spaces between date and time.
                        default:
                            m_FrameTimeFormat = "yyyy-MM-dd  HH:mm";
                            break;
                    }
                    LayoutMessage();
                }
            }
        }
        public bool MessageVisible
        {
            get { return l_Message.Visible; }
            set
            {
                if (l_Message.Visible != value)
                {
                    l_Message.Visible = value;
                    LayoutMessage();
                }
            }
        }

        public Color TextColor
        {
            get { return l_Message.ForeColor; }
            set 
            { 
                l_Message.ForeColor     = value;
                l_CameraName.ForeColor  = value;
                l_FrameTime.ForeColor   = value;
            }
        }

        private void OnResize(Object sender, EventArgs e)
        {
            if (m_Source != null)
            {
                m_Source.FrameSize = pb_VideoViewer.Size;
            }
        }

        private void OnNewFrame(DateTime time, Image frame)
        {
            this.SafeInvoke(()=>
                {
                    // UTC stamps are converted to local time; Local and Unspecified stamps are
                    // shown unchanged.
                    DateTime timeLocal = ((time.Kind == DateTimeKind.Utc) ? time.ToLocalTime() : time);
                    l_FrameTime.Text = timeLocal.ToString(m_FrameTimeFormat);

                    // The viewer disposes whatever image it is showing before it shows the next
                    // one, including message bitmaps. Any dispose error is traced and skipped so
                    // the new frame is still set.
                    if (pb_VideoViewer.Image != null)
                    {
                        try { pb_VideoViewer.Image.Dispose(); }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceError("VideoViewer::OnNewFrame  Dispose  Exception  {0}", ex.ToString());
                        }
                    }
                    try { bool dummy = pb_VideoViewer.Faulted; pb_VideoViewer.Image = frame; }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("VideoViewer::OnNewFrame  Set  Exception  {0}", ex.ToString());
                    }
                });
        }
        private void OnNewMessage(String message, VideoPlaybackMessagePosition position)
        {
            this.SafeInvoke(() =>
                {
                    // TopLeft text goes to the label, Centered text is drawn on a black bitmap the
                    // size of the picture, and any other position picks the label only while
                    // MessageVisible is true.
                    if (position == VideoPlaybackMessagePosition.TopLeft)
                    {
                        l_Message.Text = message;
                    }
                    else if (position == VideoPlaybackMessagePosition.Centered)
                    {
                        // The image replaced here is not disposed; the next OnNewFrame disposes
                        // this message bitmap instead.
                        pb_VideoViewer.Image = BitmapTextWriter.WriteTextOnNewBitmap(pb_VideoViewer.Size, Color.Black, TextColor, message);
                    }
                    else
                    {
                        if (MessageVisible)
                        {
                            l_Message.Text = message;
                        }
                        else
                        {
                            pb_VideoViewer.Image = BitmapTextWriter.WriteTextOnNewBitmap(pb_VideoViewer.Size, Color.Black, TextColor, message);
                        }
                    }
                    // Repaints at once rather than waiting for the next paint cycle.
                    Refresh();
                });
        }

        private void SetCameraName()
        {
            l_CameraName.Text = ((m_Source != null && m_Source.Camera != null) ? m_Source.Camera.UniLockName : string.Empty);
        }
        /// <summary>
        /// The designer places the frame time in column 0, the camera name in column 1 and the
        /// message in column 2.
        /// </summary>
        private void LayoutMessage()
        {
            tlp_Message.ColumnStyles.Clear();
            // With the name shown, the time and message columns split the space left 50/50 around
            // the auto-sized name, which keeps it centred. Otherwise all three columns size to
            // their content.
            if (CameraNameVisible)
            {
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            }
            else
            {
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tlp_Message.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
        }
    }
}
