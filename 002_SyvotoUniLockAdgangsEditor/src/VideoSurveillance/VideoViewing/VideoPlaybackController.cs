/*
 * Turns a row of buttons and a speed trackbar into events for a separate video player. The
 * trackbar value is the only playback state. It counts steps of the minimum scale, so value
 * divided by m_ScaleFactor is the speed multiplier, 0 is stopped and negative is reverse. The
 * playback buttons, StartPlayback and StopPlayback only move that value; its ValueChanged handler
 * then refreshes the label and buttons and raises the stop, normal-speed or scaled event. Held
 * frame buttons drive a repeat timer, while the Advanced flags and scale limits decide which
 * controls are usable and rebuild the trackbar range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    /// <summary>
    /// The interface's Enabled is mapped explicitly near the end of the class onto the control's
    /// own Enabled.
    /// </summary>
    public class VideoPlaybackController : UserControl, IVideoPlaybackController
    {
        /// <summary>
        /// Sequence and frame events are raised after the handler has reset the trackbar to 0; the
        /// subscriber does the navigation, and with no subscriber nothing happens.
        /// </summary>
        public event Action FistSequence;
        public event Action PrevSequence;
        public event Action NextSequence;
        public event Action LastSequence;
        public event Action PrevFrame;
        public event Action NextFrame;
        public event Action PlayReverse;
        /// <summary>
        /// Raised by SetPlaybackScale: PlayStop for value 0, PlayReverse and PlayForward for
        /// exactly minus or plus m_ScaleFactor, which is 1x.
        /// </summary>
        public event Action PlayStop;
        public event Action PlayForward;
        /// <summary>
        /// Carry the signed multiplier from GetScale, so reverse speeds arrive negative: with
        /// m_ScaleFactor 4, a trackbar value of -2 gives -0.5.
        /// </summary>
        public event Action<float> PlayReverseScaled;
        public event Action<float> PlayForwardScaled;

        /// <summary>
        /// Trackbar steps per 1x speed, kept equal to 1/m_MinimumPlaybackScale by MinPlaybackScale,
        /// so a minimum of 0.25 makes it 4.
        /// </summary>
        private int m_ScaleFactor = 1;
        private float m_MinimumPlaybackScale = 1.0F;
        private int m_MaximumPlaybackScale = 1;
        /// <summary>
        /// True while the mouse is down on the trackbar, so a drag only updates the label and the
        /// events wait for MouseUp.
        /// </summary>
        private bool m_PlaybackScale_MouseDown = false;
        private bool m_AdvancedNavigationEnabled = false;
        private bool m_AdvancedPlaybackEnabled = false;

        public VideoPlaybackController()
        {
            // InitializeComponent must run first because every Set helper below reads or writes
            // the designer controls.
            InitializeComponent();
            Enabled = false;
            SetNavigationControls();
            // With the default limits the trackbar range becomes 0 to 1, because advanced playback
            // starts off.
            SetScaleLimits();
            SetPlaybackControls();
        }

        public bool AdvancedNavigationEnabled
        {
            get { return m_AdvancedNavigationEnabled; }
            set
            {
                if (value != m_AdvancedNavigationEnabled)
                {
                    m_AdvancedNavigationEnabled = value;
                    SetNavigationControls();
                }
            }
        }

        public bool AdvancedPlaybackEnabled
        {
            get { return m_AdvancedPlaybackEnabled; }
            set
            {
                if (value != m_AdvancedPlaybackEnabled)
                {
                    m_AdvancedPlaybackEnabled = value;
                    // Rebuilding the limits adds or drops the negative range and resets the value
                    // to 0, which stops any playback before the buttons are re-evaluated.
                    SetScaleLimits();
                    SetPlaybackControls();
                }
            }
        }

        public float MinPlaybackScale
        {
            get { return m_MinimumPlaybackScale; }
            set
            {
                // Values of zero or less, values above 1x or above the maximum, and the current
                // value are ignored.
                if ((0 < value) && (value <= Math.Min(1, m_MaximumPlaybackScale)) && (m_MinimumPlaybackScale != value))
                {
                    // The factor is truncated: a request of 0.3 gives 1/0.3 = 3.33, factor 3, so
                    // the stored minimum becomes 1/3 rather than 0.3.
                    m_ScaleFactor = (Int32)(1/value);
                    m_MinimumPlaybackScale = 1F/m_ScaleFactor;
                    // A new factor rescales the whole trackbar, so the limits are rebuilt and the
                    // value goes back to 0.
                    SetScaleLimits();
                    SetPlaybackControls();
                }
            }
        }

        public int MaxPlaybackScale
        {
            get { return m_MaximumPlaybackScale; }
            set
            {
                // The minimum never exceeds 1, so this accepts any value of 1 or more that differs
                // from the current one.
                if ((Math.Max(1, m_MinimumPlaybackScale) <= value) && (m_MaximumPlaybackScale != value))
                {
                    m_MaximumPlaybackScale = value;
                    SetScaleLimits();
                    SetPlaybackControls();
                }
            }
        }

        public void StartPlayback(bool reverse = false)
        {
            // The body runs through SafeInvoker.Call with this control. It only sets the trackbar
            // value and lets ValueChanged raise PlayForward or PlayReverse, so nothing is raised
            // when the value is already there.
            SafeInvoker.Call(() =>
                {
                    if (!reverse)
                    {
                        tb_PlaybackScale.Value = m_ScaleFactor;
                    }
                    else if (AdvancedPlaybackEnabled)
                    {
                        tb_PlaybackScale.Value = -m_ScaleFactor;
                    }
                }, this);
        }

        public void StopPlayback()
        {
            // Through ValueChanged this raises PlayStop, but only if the value was not already 0.
            SafeInvoker.Call(() => tb_PlaybackScale.Value = 0, this);
        }


        #region Sequence Navigation Controls

        /// <summary>
        /// Control to navigate to the first video segment
        /// </summary>
        private void b_FirstSequence_Click(object sender, EventArgs e)
        {
            // Stops playback first, so PlayStop, when the value was not 0, reaches subscribers
            // before the navigation event.
            tb_PlaybackScale.Value = 0;
            if (FistSequence != null)
            {
                FistSequence();
            }
        }

        /// <summary>
        /// Control to navigate to the previous video segment
        /// </summary>
        private void b_PrevSequence_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
            if (PrevSequence != null)
            {
                PrevSequence();
            }
        }

        /// <summary>
        /// Control to navigate to the next video segment
        /// </summary>
        private void b_NextSequence_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
            if (NextSequence != null)
            {
                NextSequence();
            }
        }

        /// <summary>
        /// Control to navigate to the last video segment
        /// </summary>
        private void b_LastSequence_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
            if (LastSequence != null)
            {
                LastSequence();
            }
        }

        #endregion

        #region Frame Navigation Controls

        /// <summary>
        /// Control to navigate to the previous frame in the video segment
        /// </summary>
        private void b_PrevFrame_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
            if (PrevFrame != null)
            {
                PrevFrame();
            }
        }
        /// <summary>
        /// Holding a key or mouse button on a frame button arms the repeat timer, and releasing it
        /// stops the timer; the single step itself comes from the Click handler.
        /// </summary>
        private void b_PrevFrame_KeyDown(object sender, KeyEventArgs e)
        {
            StartNewFrame(sender);
        }
        private void b_PrevFrame_KeyUp(object sender, KeyEventArgs e)
        {
            t_NewFrame.Stop();
        }
        private void b_PrevFrame_MouseDown(object sender, MouseEventArgs e)
        {
            StartNewFrame(sender);
        }
        private void b_PrevFrame_MouseUp(object sender, MouseEventArgs e)
        {
            t_NewFrame.Stop();
        }

        /// <summary>
        /// Control to navigate to the next frame in the video segment
        /// </summary>
        private void b_NextFrame_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
            if (NextFrame != null)
            {
                NextFrame();
            }
        }
        private void b_NextFrame_KeyDown(object sender, KeyEventArgs e)
        {
            StartNewFrame(sender);
        }
        private void b_NextFrame_KeyUp(object sender, KeyEventArgs e)
        {
            t_NewFrame.Stop();
        }
        private void b_NextFrame_MouseDown(object sender, MouseEventArgs e)
        {
            StartNewFrame(sender);
        }
        private void b_NextFrame_MouseUp(object sender, MouseEventArgs e)
        {
            t_NewFrame.Stop();
        }

        /// <summary>
        /// Handler to implement increasing navigation frame speed when a navigation button is pressed for a longer time
        /// </summary>
        private void t_NewFrame_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the event runs and restarted in finally, so a slow or
                // throwing handler gets no overlapping ticks and the repeat goes on until KeyUp or
                // MouseUp.
                t_NewFrame.Stop();
                // After the 400 ms first delay set in StartNewFrame, each further step comes 50 ms
                // apart.
                t_NewFrame.Interval = 50;
                // Tag holds the button that armed the timer, as set by StartNewFrame.
                if (t_NewFrame.Tag == b_PrevFrame)
                {
                    if (PrevFrame != null)
                    {
                        PrevFrame();
                    }
                }
                else if (t_NewFrame.Tag == b_NextFrame)
                {
                    if (NextFrame != null)
                    {
                        NextFrame();
                    }
                }
            }
            finally { t_NewFrame.Start(); }
        }

        #endregion

        #region Playback Controls

        /// <summary>
        /// Control to play video backward faster
        /// 
        /// If playback is not negative, the fast reverse is activated by setting max negative playback.
        /// Otherwise fast reverse is activated by increment the negative playback speed
        /// </summary>
        private void b_FastReverse_Click(object sender, EventArgs e)
        {
            // The seed is 2x in trackbar units, capped at the range. With m_ScaleFactor 4 and
            // MaxPlaybackScale 8 (range -32..32), any value above -8 jumps to -8 (-2x). Further
            // clicks give -16 (-4x) and then -32 (-8x), where SetPlaybackControls disables the
            // button.
            Int32 value = SeedValue(tb_PlaybackScale.Minimum);
            if (tb_PlaybackScale.Value > -value)
            {
                tb_PlaybackScale.Value = -value;
            }
            else
            {
                tb_PlaybackScale.Value = -CalculateValue(tb_PlaybackScale.Minimum, tb_PlaybackScale.Value);
            }
        }

        /// <summary>
        /// Control to play video backward at normal speed
        /// </summary>
        private void b_PlayReverse_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = -m_ScaleFactor;
        }

        /// <summary>
        /// Control to stop video playback
        /// </summary>
        private void b_Stop_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = 0;
        }

        /// <summary>
        /// Control to play video forward at normal speed
        /// </summary>
        private void b_PlayForward_Click(object sender, EventArgs e)
        {
            tb_PlaybackScale.Value = m_ScaleFactor;
        }

        /// <summary>
        /// Control to play video forward faster
        /// </summary>
        private void b_FastForward_Click(object sender, EventArgs e)
        {
            // This mirrors fast reverse on the positive side: the first click reaches 2x and each
            // later click doubles the speed up to Maximum.
            Int32 value = SeedValue(tb_PlaybackScale.Maximum);
            if (tb_PlaybackScale.Value < value)
            {
                tb_PlaybackScale.Value = value;
            }
            else
            {
                tb_PlaybackScale.Value = CalculateValue(tb_PlaybackScale.Maximum, tb_PlaybackScale.Value);
            }
        }

        /// <summary>
        /// Handler for playback scale MouseDown event
        /// </summary>
        private void tb_PlaybackSpeed_MouseDown(object sender, MouseEventArgs e)
        {
            m_PlaybackScale_MouseDown = true;
        }

        /// <summary>
        /// Handler for playback scale MouseUp event
        /// </summary>
        private void tb_PlaybackSpeed_MouseUp(object sender, MouseEventArgs e)
        {
            // Raises the event for the final value even if it did not change, so a click that
            // leaves the trackbar at 0 raises PlayStop again.
            m_PlaybackScale_MouseDown = false;
            SetPlaybackScale();
        }

        /// <summary>
        /// Handler for playback scale ValueChanged event
        /// </summary>
        private void tb_PlaybackSpeed_ValueChanged(object sender, EventArgs e)
        {
            SetPlaybackScaleDisplay();
            // Programmatic and keyboard changes are dispatched at once; during a mouse drag only
            // the label follows.
            if (!m_PlaybackScale_MouseDown)
            {
                SetPlaybackScale();
            }
        }
        #endregion

        #region Display and Control Helper Methods

            /// <summary>
            /// Arms the auto-repeat timer for the frame button passed as sender.
            /// </summary>
            private void StartNewFrame(Object sender)
            {
                t_NewFrame.Interval = 400; // Long delay before first loop
                t_NewFrame.Tag = sender;
                t_NewFrame.Start();
            }

            private void SetPlaybackScale()
            {
                // Buttons are refreshed before subscribers hear of the change.
                SetPlaybackControls();
                if (tb_PlaybackScale.Value == 0)
                {
                    if (PlayStop != null)
                    {
                        PlayStop(); // Stop pressed
                    }
                }
                else if (tb_PlaybackScale.Value == -m_ScaleFactor)
                {
                    if (PlayReverse != null)
                    {
                        PlayReverse(); // Reverse playback pressed
                    }
                }
                else if (tb_PlaybackScale.Value == m_ScaleFactor)
                {
                    if (PlayForward != null)
                    {
                        PlayForward(); // Forward playback pressed
                    }
                }
                else if (tb_PlaybackScale.Value < 0)
                {
                    if (PlayReverseScaled != null)
                    {
                        PlayReverseScaled(GetScale());
                    }
                }
                else if (tb_PlaybackScale.Value > 0)
                {
                    if (PlayForwardScaled != null)
                    {
                        PlayForwardScaled(GetScale());
                    }
                }
            }

            private void SetScaleLimits()
            {
                // Value goes to 0 before the range changes, and 0 lies inside every range built
                // here. This change raises PlayStop through ValueChanged when playback was running
                // and no drag is in progress.
                tb_PlaybackScale.Value = 0;
                // The range is counted in minimum-scale steps: MaxPlaybackScale 8 with factor 4
                // gives 32.
                tb_PlaybackScale.Maximum = MaxPlaybackScale * m_ScaleFactor;
                tb_PlaybackScale.Minimum = AdvancedPlaybackEnabled ? -tb_PlaybackScale.Maximum : 0;
                tb_PlaybackScale.SmallChange = 1;
                // Integer division: a Maximum of 32 gives a page step of 8.
                tb_PlaybackScale.LargeChange = tb_PlaybackScale.Maximum / 4;
            }

            private float GetScale()
            {
                // Float division keeps fractions: value 1 with factor 3 gives 0.333.
                return (tb_PlaybackScale.Value / (float)m_ScaleFactor);
            }

            private void SetNavigationControls()
            {
                b_FirstSequence.Enabled = m_AdvancedNavigationEnabled;
                b_PrevSequence.Enabled = m_AdvancedNavigationEnabled;
                b_NextSequence.Enabled = m_AdvancedNavigationEnabled;
                b_LastSequence.Enabled = m_AdvancedNavigationEnabled;
                b_PrevFrame.Enabled = m_AdvancedNavigationEnabled;
                b_NextFrame.Enabled = m_AdvancedNavigationEnabled;
            }

            private void SetPlaybackControls()
            {
                SetPlaybackScaleDisplay();
                // Each button is disabled when the trackbar already sits at the speed it would
                // set, and the fast buttons also need a maximum above 1x. Exact float comparison
                // holds because a multiple of the factor divided by it gives a whole number.
                b_FastReverse.Enabled = ((AdvancedPlaybackEnabled) && (MaxPlaybackScale > 1) && (GetScale() != -MaxPlaybackScale));
                b_PlayReverse.Enabled = ((AdvancedPlaybackEnabled) && (GetScale() != -1));
                b_Stop.Enabled = (GetScale() != 0);
                b_PlayForward.Enabled = (GetScale() != 1);
                b_FastForward.Enabled = ((AdvancedPlaybackEnabled) && (MaxPlaybackScale > 1) && (GetScale() != MaxPlaybackScale));
            }

            private void SetPlaybackScaleDisplay()
            {
                // The label's Tag holds the format string set in the designer. The sign is
                // dropped, so -0.5 and 0.5 both show as "0.5 x", with up to two decimals.
                l_PlaybackSpeed.Text = string.Format(l_PlaybackSpeed.Tag.ToString(), Math.Abs(GetScale()).ToString("0.##"));
            }

            private Int32 SeedValue(Int32 Limit)
            {
                // The first fast step is 2x, or the whole range when that is smaller: a range of 1
                // with factor 1 gives 1.
                return Math.Min(Math.Abs(Limit), m_ScaleFactor * 2);
            }

            /// <summary>
            /// Returns the next power of two strictly above the absolute Value in trackbar units,
            /// capped at the absolute Limit. With factor 3 and Value 6 (2x), log2 6 = 2.58,
            /// truncated to 2, plus 1 gives 8, which is 2.67x rather than 4x.
            /// </summary>
            private Int32 CalculateValue(Int32 Limit, Int32 Value)
            {
                Double value = Math.Abs(Value);
                value = Math.Log(value) / Math.Log(2D);
                value = Math.Truncate(value);
                value++;

                Double limit = Math.Abs(Limit);
                Double newValue = Math.Pow(2D, value);

                return (newValue < limit) ? (Int32)newValue : (Int32)limit;
            }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also disposes the tooltip and repeat timer it was
            // given.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid of 10 columns and 2 rows, with the sequence and playback buttons on top
        /// and the frame buttons, speed label and five-column trackbar below. The designer range of
        /// -1..1, the 50 ms interval and the label text are replaced at run time by SetScaleLimits,
        /// StartNewFrame and SetPlaybackScaleDisplay.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.tlp_VideoPlayer = new System.Windows.Forms.TableLayoutPanel();
            this.b_PlayForward = new System.Windows.Forms.Button();
            this.b_PlayReverse = new System.Windows.Forms.Button();
            this.b_FirstSequence = new System.Windows.Forms.Button();
            this.b_LastSequence = new System.Windows.Forms.Button();
            this.b_Stop = new System.Windows.Forms.Button();
            this.b_NextSequence = new System.Windows.Forms.Button();
            this.b_PrevSequence = new System.Windows.Forms.Button();
            this.b_FastForward = new System.Windows.Forms.Button();
            this.b_NextFrame = new System.Windows.Forms.Button();
            this.b_PrevFrame = new System.Windows.Forms.Button();
            this.b_FastReverse = new System.Windows.Forms.Button();
            this.tb_PlaybackScale = new System.Windows.Forms.TrackBar();
            this.l_PlaybackSpeed = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.t_NewFrame = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tlp_VideoPlayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PlaybackScale)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_VideoPlayer
            // 
            this.tlp_VideoPlayer.ColumnCount = 10;
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlp_VideoPlayer.Controls.Add(this.b_PlayForward, 8, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_PlayReverse, 6, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_FirstSequence, 0, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_LastSequence, 3, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_Stop, 7, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_NextSequence, 2, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_PrevSequence, 1, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_FastForward, 9, 0);
            this.tlp_VideoPlayer.Controls.Add(this.b_NextFrame, 2, 1);
            this.tlp_VideoPlayer.Controls.Add(this.b_PrevFrame, 1, 1);
            this.tlp_VideoPlayer.Controls.Add(this.b_FastReverse, 5, 0);
            this.tlp_VideoPlayer.Controls.Add(this.tb_PlaybackScale, 5, 1);
            this.tlp_VideoPlayer.Controls.Add(this.l_PlaybackSpeed, 3, 1);
            this.tlp_VideoPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_VideoPlayer.Location = new System.Drawing.Point(0, 0);
            this.tlp_VideoPlayer.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_VideoPlayer.Name = "tlp_VideoPlayer";
            this.tlp_VideoPlayer.RowCount = 2;
            this.tlp_VideoPlayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_VideoPlayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_VideoPlayer.Size = new System.Drawing.Size(340, 68);
            this.tlp_VideoPlayer.TabIndex = 0;
            // 
            // b_PlayForward
            // 
            this.b_PlayForward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_PlayForward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Forward_or_Next_24_n_p;
            this.b_PlayForward.Location = new System.Drawing.Point(273, 1);
            this.b_PlayForward.Margin = new System.Windows.Forms.Padding(1);
            this.b_PlayForward.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_PlayForward.Name = "b_PlayForward";
            this.b_PlayForward.Size = new System.Drawing.Size(32, 32);
            this.b_PlayForward.TabIndex = 10;
            this.b_PlayForward.Tag = ">";
            this.toolTip1.SetToolTip(this.b_PlayForward, "Afspil");
            this.b_PlayForward.UseVisualStyleBackColor = true;
            this.b_PlayForward.Click += new System.EventHandler(this.b_PlayForward_Click);
            // 
            // b_PlayReverse
            // 
            this.b_PlayReverse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_PlayReverse.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Back_or_Previous_24_n_p;
            this.b_PlayReverse.Location = new System.Drawing.Point(205, 1);
            this.b_PlayReverse.Margin = new System.Windows.Forms.Padding(1);
            this.b_PlayReverse.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_PlayReverse.Name = "b_PlayReverse";
            this.b_PlayReverse.Size = new System.Drawing.Size(32, 32);
            this.b_PlayReverse.TabIndex = 8;
            this.b_PlayReverse.Tag = "<";
            this.toolTip1.SetToolTip(this.b_PlayReverse, "Afspil tilbage");
            this.b_PlayReverse.UseVisualStyleBackColor = true;
            this.b_PlayReverse.Click += new System.EventHandler(this.b_PlayReverse_Click);
            // 
            // b_FirstSequence
            // 
            this.b_FirstSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_FirstSequence.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b_FirstSequence.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Go_To_Beginning_24_n_p;
            this.b_FirstSequence.Location = new System.Drawing.Point(1, 1);
            this.b_FirstSequence.Margin = new System.Windows.Forms.Padding(1);
            this.b_FirstSequence.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_FirstSequence.Name = "b_FirstSequence";
            this.b_FirstSequence.Size = new System.Drawing.Size(32, 32);
            this.b_FirstSequence.TabIndex = 0;
            this.b_FirstSequence.Tag = "| <<";
            this.toolTip1.SetToolTip(this.b_FirstSequence, "Første videosekvens");
            this.b_FirstSequence.UseVisualStyleBackColor = true;
            this.b_FirstSequence.Click += new System.EventHandler(this.b_FirstSequence_Click);
            // 
            // b_LastSequence
            // 
            this.b_LastSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_LastSequence.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Go_to_End_24_n_p;
            this.b_LastSequence.Location = new System.Drawing.Point(103, 1);
            this.b_LastSequence.Margin = new System.Windows.Forms.Padding(1);
            this.b_LastSequence.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_LastSequence.Name = "b_LastSequence";
            this.b_LastSequence.Size = new System.Drawing.Size(32, 32);
            this.b_LastSequence.TabIndex = 3;
            this.b_LastSequence.Tag = ">> |";
            this.toolTip1.SetToolTip(this.b_LastSequence, "Sidste videosekvens");
            this.b_LastSequence.UseVisualStyleBackColor = true;
            this.b_LastSequence.Click += new System.EventHandler(this.b_LastSequence_Click);
            // 
            // b_Stop
            // 
            this.b_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Stop.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Stop_Play_24_n_p;
            this.b_Stop.Location = new System.Drawing.Point(239, 1);
            this.b_Stop.Margin = new System.Windows.Forms.Padding(1);
            this.b_Stop.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_Stop.Name = "b_Stop";
            this.b_Stop.Size = new System.Drawing.Size(32, 32);
            this.b_Stop.TabIndex = 9;
            this.b_Stop.Tag = "| |";
            this.toolTip1.SetToolTip(this.b_Stop, "Stop");
            this.b_Stop.UseVisualStyleBackColor = true;
            this.b_Stop.Click += new System.EventHandler(this.b_Stop_Click);
            // 
            // b_NextSequence
            // 
            this.b_NextSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_NextSequence.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b_NextSequence.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Next_Track_24_n_p;
            this.b_NextSequence.Location = new System.Drawing.Point(69, 1);
            this.b_NextSequence.Margin = new System.Windows.Forms.Padding(1);
            this.b_NextSequence.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_NextSequence.Name = "b_NextSequence";
            this.b_NextSequence.Size = new System.Drawing.Size(32, 32);
            this.b_NextSequence.TabIndex = 2;
            this.b_NextSequence.Tag = "> |";
            this.toolTip1.SetToolTip(this.b_NextSequence, "Næste videosekvens");
            this.b_NextSequence.UseVisualStyleBackColor = true;
            this.b_NextSequence.Click += new System.EventHandler(this.b_NextSequence_Click);
            // 
            // b_PrevSequence
            // 
            this.b_PrevSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_PrevSequence.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b_PrevSequence.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Previous_Track_24_n_p;
            this.b_PrevSequence.Location = new System.Drawing.Point(35, 1);
            this.b_PrevSequence.Margin = new System.Windows.Forms.Padding(1);
            this.b_PrevSequence.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_PrevSequence.Name = "b_PrevSequence";
            this.b_PrevSequence.Size = new System.Drawing.Size(32, 32);
            this.b_PrevSequence.TabIndex = 1;
            this.b_PrevSequence.Tag = "| <";
            this.toolTip1.SetToolTip(this.b_PrevSequence, "Forrige videosekvens");
            this.b_PrevSequence.UseVisualStyleBackColor = true;
            this.b_PrevSequence.Click += new System.EventHandler(this.b_PrevSequence_Click);
            // 
            // b_FastForward
            // 
            this.b_FastForward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_FastForward.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Fast_Forward_24_n_p;
            this.b_FastForward.Location = new System.Drawing.Point(307, 1);
            this.b_FastForward.Margin = new System.Windows.Forms.Padding(1);
            this.b_FastForward.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_FastForward.Name = "b_FastForward";
            this.b_FastForward.Size = new System.Drawing.Size(32, 32);
            this.b_FastForward.TabIndex = 11;
            this.b_FastForward.Tag = ">>";
            this.toolTip1.SetToolTip(this.b_FastForward, "Spol frem");
            this.b_FastForward.UseVisualStyleBackColor = true;
            this.b_FastForward.Click += new System.EventHandler(this.b_FastForward_Click);
            // 
            // b_NextFrame
            // 
            this.b_NextFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_NextFrame.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Next_Frame_24_n_p;
            this.b_NextFrame.Location = new System.Drawing.Point(69, 35);
            this.b_NextFrame.Margin = new System.Windows.Forms.Padding(1);
            this.b_NextFrame.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_NextFrame.Name = "b_NextFrame";
            this.b_NextFrame.Size = new System.Drawing.Size(32, 32);
            this.b_NextFrame.TabIndex = 5;
            this.b_NextFrame.Tag = "| >";
            this.toolTip1.SetToolTip(this.b_NextFrame, "Næste billede");
            this.b_NextFrame.UseVisualStyleBackColor = true;
            this.b_NextFrame.Click += new System.EventHandler(this.b_NextFrame_Click);
            this.b_NextFrame.KeyDown += new System.Windows.Forms.KeyEventHandler(this.b_NextFrame_KeyDown);
            this.b_NextFrame.KeyUp += new System.Windows.Forms.KeyEventHandler(this.b_NextFrame_KeyUp);
            this.b_NextFrame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_NextFrame_MouseDown);
            this.b_NextFrame.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_NextFrame_MouseUp);
            // 
            // b_PrevFrame
            // 
            this.b_PrevFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_PrevFrame.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Previous_Frame_24_n_p;
            this.b_PrevFrame.Location = new System.Drawing.Point(35, 35);
            this.b_PrevFrame.Margin = new System.Windows.Forms.Padding(1);
            this.b_PrevFrame.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_PrevFrame.Name = "b_PrevFrame";
            this.b_PrevFrame.Size = new System.Drawing.Size(32, 32);
            this.b_PrevFrame.TabIndex = 4;
            this.b_PrevFrame.Tag = "< |";
            this.toolTip1.SetToolTip(this.b_PrevFrame, "Forrige billede");
            this.b_PrevFrame.UseVisualStyleBackColor = true;
            this.b_PrevFrame.Click += new System.EventHandler(this.b_PrevFrame_Click);
            this.b_PrevFrame.KeyDown += new System.Windows.Forms.KeyEventHandler(this.b_PrevFrame_KeyDown);
            this.b_PrevFrame.KeyUp += new System.Windows.Forms.KeyEventHandler(this.b_PrevFrame_KeyUp);
            this.b_PrevFrame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_PrevFrame_MouseDown);
            this.b_PrevFrame.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_PrevFrame_MouseUp);
            // 
            // b_FastReverse
            // 
            this.b_FastReverse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_FastReverse.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Fast_Rewind_24_n_p;
            this.b_FastReverse.Location = new System.Drawing.Point(171, 1);
            this.b_FastReverse.Margin = new System.Windows.Forms.Padding(1);
            this.b_FastReverse.MinimumSize = new System.Drawing.Size(20, 20);
            this.b_FastReverse.Name = "b_FastReverse";
            this.b_FastReverse.Size = new System.Drawing.Size(32, 32);
            this.b_FastReverse.TabIndex = 7;
            this.b_FastReverse.Tag = "<<";
            this.toolTip1.SetToolTip(this.b_FastReverse, "Spol tilbage");
            this.b_FastReverse.UseVisualStyleBackColor = true;
            this.b_FastReverse.Click += new System.EventHandler(this.b_FastReverse_Click);
            // 
            // tb_PlaybackScale
            // 
            this.tlp_VideoPlayer.SetColumnSpan(this.tb_PlaybackScale, 5);
            this.tb_PlaybackScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_PlaybackScale.LargeChange = 1;
            this.tb_PlaybackScale.Location = new System.Drawing.Point(172, 36);
            this.tb_PlaybackScale.Margin = new System.Windows.Forms.Padding(2);
            this.tb_PlaybackScale.Maximum = 1;
            this.tb_PlaybackScale.Minimum = -1;
            this.tb_PlaybackScale.MinimumSize = new System.Drawing.Size(0, 20);
            this.tb_PlaybackScale.Name = "tb_PlaybackScale";
            this.tb_PlaybackScale.Size = new System.Drawing.Size(166, 30);
            this.tb_PlaybackScale.TabIndex = 12;
            this.tb_PlaybackScale.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.toolTip1.SetToolTip(this.tb_PlaybackScale, "Afspil / Spol - Frem / Tilbage");
            this.tb_PlaybackScale.ValueChanged += new System.EventHandler(this.tb_PlaybackSpeed_ValueChanged);
            this.tb_PlaybackScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tb_PlaybackSpeed_MouseDown);
            this.tb_PlaybackScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tb_PlaybackSpeed_MouseUp);
            // 
            // l_PlaybackSpeed
            // 
            this.tlp_VideoPlayer.SetColumnSpan(this.l_PlaybackSpeed, 2);
            this.l_PlaybackSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_PlaybackSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.l_PlaybackSpeed.Location = new System.Drawing.Point(102, 34);
            this.l_PlaybackSpeed.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.l_PlaybackSpeed.MinimumSize = new System.Drawing.Size(48, 20);
            this.l_PlaybackSpeed.Name = "l_PlaybackSpeed";
            this.l_PlaybackSpeed.Size = new System.Drawing.Size(66, 34);
            this.l_PlaybackSpeed.TabIndex = 6;
            this.l_PlaybackSpeed.Tag = "{0} x";
            this.l_PlaybackSpeed.Text = "18,75 x";
            this.l_PlaybackSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.l_PlaybackSpeed, "Afspildningshastighed");
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 10;
            // 
            // t_NewFrame
            // 
            this.t_NewFrame.Interval = 50;
            this.t_NewFrame.Tick += new System.EventHandler(this.t_NewFrame_Tick);
            // 
            // VideoPlayerController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_VideoPlayer);
            this.Name = "VideoPlayerController";
            this.Size = new System.Drawing.Size(340, 68);
            this.tlp_VideoPlayer.ResumeLayout(false);
            this.tlp_VideoPlayer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PlaybackScale)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Button b_FastForward;
        private Button b_NextFrame;
        private Button b_NextSequence;
        private Button b_LastSequence;
        private Button b_PrevFrame;
        private Button b_FastReverse;
        private Button b_FirstSequence;
        private Button b_PrevSequence;
        private Button b_Stop;
        private TableLayoutPanel tlp_VideoPlayer;
        private ToolTip toolTip1;
        private TrackBar tb_PlaybackScale;
        private Label l_PlaybackSpeed;
        private Button b_PlayForward;
        private Button b_PlayReverse;
        /// <summary>
        /// Repeat timer for held frame buttons; its Tag records which button is held.
        /// </summary>
        private Timer t_NewFrame;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Forwards to the control's own Enabled, which the constructor sets to false.
        /// </summary>
        bool IVideoPlaybackController.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion
    }
}
