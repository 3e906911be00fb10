/*
 * Draws an editable step chart of security levels across one day or a multi-day period, and lets
 * the user drag event starts and levels with the mouse. Level events are kept in
 * m_SecurityLevelEvents, sorted by start mark, with each stop mark tied to the next event's start;
 * SetLevelEvents builds the list through AddEvent, and drags keep it linked through ModifyEvent.
 * On each mouse move, TestLocation picks the focused event and the grip axis, then
 * CalculateMouseLocationTime snaps the pointer to a 15-minute step, or a 1-minute step in fine
 * drags, and publishes the time through ULParam. Painting goes into a BufferedGraphics back
 * buffer: background bars and grid first, then the level steps, then the buffer is copied to the
 * screen. A one-minute timer keeps the current-time marker fresh for full-week strips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;

namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    // Represent one day in the new security level event representation
    internal partial class DayStrip : UserControl
    {
        /// <summary>
        /// Grip margin: TestLocation catches the pointer horizontally when it is under 7 pixels
        /// (this plus 2) from an event start, and widens the vertical span between two levels by
        /// this much above and below.
        /// </summary>
        private const int GRIP_TOLERANCE_XY = 5;                // 5 pixels counting in both +- for X and for Y
        /// <summary>
        /// Node grip distance in TestLocation: within 4 pixels of the node on both axes grabs both
        /// axes, otherwise under 4 pixels on one axis grabs that axis alone.
        /// </summary>
        private const int GRIP_TOLERANCE = 4;                   // 4 pixels for mouse marker

        private const int PEN_WIDTH_BACKGROUND = 1;             // Width in pixels for background pen
        /// <summary>
        /// Also drives the corner trims in RenderObjects: PEN_WIDTH_EVENT - 1 = 2 pixels of
        /// extension or shortening on vertical links and on the wraparound stub.
        /// </summary>
        private const int PEN_WIDTH_EVENT = 3;                  // Width in pixels for event pen

        /// <summary>
        /// Nodes are drawn from the point minus this offset, so a 5-pixel square sits centered on
        /// the event point with 2 pixels on each side.
        /// </summary>
        private const int EVENT_NODE_OFFSET = 2;                // 2 pixels for node drawing
        private const int EVENT_NODE_SIZE = 5;                  // 5 pixels for node drawing

        /// <summary>
        /// Step used by FindMinimumDeltaInMinutes only while dragging with AltMode on.
        /// </summary>
        private const int MINIMUM_DELTA_IN_MINUTES_FINE = 1;     // 1 minute is max. granularity in fine mode
        /// <summary>
        /// Step for every other case, including hovering and normal drags.
        /// </summary>
        private const int MINIMUM_DELTA_IN_MINUTES_COARSE = 15;  // Rasterize with full 15 minute marks

        /// <summary>
        /// Set from BufferedGraphicsManager.Current by InitalizeGraphicManager and reused for every
        /// back-buffer allocation.
        /// </summary>
        private BufferedGraphicsContext m_GraphicManager;
        /// <summary>
        /// Reallocated on each resize to match ClientRectangle; OnPaint copies it to the screen
        /// after DoPaint has filled it.
        /// </summary>
        private BufferedGraphics m_ManagedBackBuffer;
        /// <summary>
        /// Points at the back buffer's Graphics only once DoPaint has run; every Draw helper and
        /// PaintTimeEvent draws through it.
        /// </summary>
        private Graphics m_SourceGraphics;

        // Preformated special color bar generators
        private GradientBar m_SpecialBar;
        /// <summary>
        /// Bar for exception events; RenderBackgroundObjects rewrites its top and bottom colors on
        /// every paint so exceptions can be drawn in two layers.
        /// </summary>
        private GradientBar m_UndtagelseBar;

        // Some housekeeping
        private ULTimeEventMark m_StartDay;
        /// <summary>
        /// Inclusive end of the period; SetStopDayType sets its hour to 24 so that it maps to the
        /// right edge.
        /// </summary>
        private ULTimeEventMark m_StopDay;
        /// <summary>
        /// Fine-step flag, read only in combination with m_MouseDragMode.
        /// </summary>
        private bool m_AltMode;
        /// <summary>
        /// True from a left press on a focused event until the left release; while it is set,
        /// MouseMove skips TestLocation, so the focus and grip flags stay as they were at the
        /// press.
        /// </summary>
        private bool m_MouseDragMode;
        /// <summary>
        /// Grip flags from TestLocation: m_IsCloseX lets a drag move the event start, and
        /// m_IsCloseY lets it change the level.
        /// </summary>
        private bool m_IsCloseX;
        private bool m_IsCloseY;

        // Something that changes from time to time
        private DateTime m_Today = DateTime.Now;
        /// <summary>
        /// Last delta that passed the step check in CalculateMouseLocationTime. Because it starts
        /// at -1, a first delta of 0 differs by only 1 and passes only in fine mode.
        /// </summary>
        private long m_OldDeltaInMinutes = -1;
        /// <summary>
        /// Focus index last seen by CheckFocusIndex, used so the control repaints only when focus
        /// changes.
        /// </summary>
        private int m_OldFocusIndex = -1;

        /// <summary>
        /// Cursor chosen by TestLocation for the grip under the pointer, and reapplied on mouse
        /// down.
        /// </summary>
        private Cursor m_CurrentCursor;
        /// <summary>
        /// Pixel clamp range for horizontal drags, set by TestLocation from the neighbouring
        /// events; both are -1 until the first hit test.
        /// </summary>
        private int m_DragMinX = -1;
        private int m_DragMaxX = -1;
        /// <summary>
        /// Pixel origin of the drag: the focused event's start pixel, or the press position when
        /// nothing is focused. Fine mode scales mouse travel relative to it.
        /// </summary>
        private int m_DragStartX = -1;
        /// <summary>
        /// Start mark of the event being dragged, or of the press position.
        /// </summary>
        private ULTimeEventMark m_StartMark;

        /// <summary>
        /// Holds only exception and special events that fall within the period, as filtered by
        /// SetTimeEvents; they are painted behind the level line.
        /// </summary>
        private readonly System.Collections.Generic.List<ULTimeEvent> m_BackgroundTimeEvents = new System.Collections.Generic.List<ULTimeEvent>();
        /// <summary>
        /// Sorted by start mark; each event's stop mark equals the next event's start, and in week
        /// mode the last one wraps round to the first.
        /// </summary>
        private readonly System.Collections.Generic.List<ULLevelEvent> m_SecurityLevelEvents = new System.Collections.Generic.List<ULLevelEvent>();

        /// <summary>
        /// A Windows Forms timer, so SetTodayMark runs on the UI thread.
        /// </summary>
        private readonly Timer m_MyTimer = new Timer();
        /// <summary>
        /// Last pointer position from MouseMove, read by GetCurrentTag, GetCurrentDay,
        /// GetActiveLevel and CalculateMouseLocationTime; it is (-1, -1) until the first move.
        /// </summary>
        private Point m_CurrentMouseLocation = new Point(-1, -1);

        // Constructor for new instance of top level class
        public DayStrip()
        {
            #pragma warning disable CA2214 // Do not call overridable methods in constructors --  I think this is okay!
            // All setup runs in DoInitStuff, which traces and swallows exceptions, so the
            // constructor itself does not throw.
            DoInitStuff();
            #pragma warning restore CA2214 // Do not call overridable methods in constructors
        }

        // Common initialization stuff
        private void DoInitStuff()
        {
            // If any step throws, the exception is traced and every later setup step is skipped.
            try
            {
                // Calls the designer generated code
                InitializeComponent();

                // The buffer is allocated for the current ClientRectangle; DayStrip_Resize repeats
                // this for each new size.
                if (InitalizeGraphicManager())
                {
                    // Set the managed buffered graphics
                    m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
                    m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
                }

                // These colors are set before SetGradientColors below, which hands them to the two
                // gradient bars.
                SecurityLevelExceptionTopColor = Color.FromArgb(150, 230, 230, 255);
                SecurityLevelExceptionBottomColor = Color.FromArgb(255, 0, 0, 128);
                SecurityLevelTopColor = Color.FromArgb(200, 230, 255, 230);
                SecurityLevelBottomColor = Color.FromArgb(200, 230, 255, 230);

                FocusIndex = -1;
                IsNearOrigin = false;
                Wraparound = false;

                // The first tick comes one minute after Start; SetTodayMark then either repaints
                // or stops the timer for good.
                m_MyTimer.Tick += new EventHandler(SetTodayMark);

                m_Today = DateTime.Now;
                m_MyTimer.Interval = 1000 * 60;           // Once every minute
                m_MyTimer.Start();

                // Disposes the back buffer when the application exits.
                Application.ApplicationExit += new EventHandler(MemoryCleanup);
                // Together with the empty OnPaintBackground, this makes the whole strip come from
                // the back buffer in OnPaint.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                SetGradientColors();
                m_CurrentCursor = Cursors.Cross;
            }
            catch ( Exception ex )
            {
                SyvotoTrace.Tracer.TraceError("DayStrip::DoInitStuff  Exception  {0}", ex.ToString());
            }
        }

        #region Properties

        // Decorative properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SecurityLevelExceptionTopColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SecurityLevelExceptionBottomColor { get; set; }

        /// <summary>
        /// SecurityLevelTopColor and SecurityLevelBottomColor feed only m_SpecialBar, so a change
        /// to them shows only after SetGradientColors is called again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SecurityLevelTopColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SecurityLevelBottomColor { get; set; }

        // Period stuff
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ULTimeEventMark StartDay => m_StartDay;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ULTimeEventMark StopDay => m_StopDay;

        /// <summary>
        /// Inclusive day count: Day 0 to Day 6 gives 7, and a single day gives 1. EventXPos and
        /// NumberOfMinutesInStrip divide the strip by it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberOfDays => m_StopDay.Day - m_StartDay.Day + 1;

        /// <summary>
        /// -1 means no event is under the pointer; otherwise it indexes m_SecurityLevelEvents.
        /// TestLocation sets it and ResetFocusIndex clears it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FocusIndex { get; private set; }


        /// <summary>
        /// Copies m_IsCloseX from the last successful hit test, so it is true while the pointer
        /// sits on the focused event's start; every TestLocation first resets it to false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsNearOrigin { get; private set; }

        [Category("DayStrip control Properties")]
        [Description("Get or set mode where drawing is with 1 min precision in stead of 15 min")]
        public bool AltMode
        {
            get => m_AltMode;
            // Setting this goes through SetAltMode, which re-snaps a running drag when the value
            // actually changes.
            set => SetAltMode(value);
        }

        /// <summary>
        /// Read by RenderObjects to draw the last event's level from the left edge to the first
        /// event's start.
        /// </summary>
        [Category("DayStrip control Properties")]
        [Description("Get or set whether last event is wrapped around to beginning of period.")]
        public bool Wraparound { get; set; }

        #endregion

        #region Accessors

        // Modify period
        public void SetStartDayType(CalendarPeriodType dayType)
        {
            m_StartDay.SetDayType(dayType);
        }
        
        // Modify period and force day end time to midnight
        public void SetStopDayType(CalendarPeriodType dayType)
        {
            m_StopDay.SetDayType(dayType);
            // Hour 24 makes the stop mark the end of that day, so EventXPos maps it to the right
            // edge.
            m_StopDay.Hour = 24;
        }

        // Modify Level events - this is from the outside, this is why clear is required
        public void SetLevelEvents(System.Collections.Generic.List<ULLevelEvent> levelEventsSource)
        {
            // Clearing first makes AddEvent rebuild the ordering and the stop-mark links from
            // scratch; FocusIndex is not reset here.
            m_SecurityLevelEvents.Clear();
            foreach (ULLevelEvent levelEvent in levelEventsSource)
            {
                AddEvent(levelEvent);
            }
        }

        // Get level events for shunt to outside
        public void GetLevelEvents(System.Collections.Generic.List<ULLevelEvent> levelEventsTarget)
        {
            // Appends to the caller's list without clearing it.
            levelEventsTarget.AddRange(m_SecurityLevelEvents);
        }

        // Modify private storage of time events - NOTE special storage of only 2 types of time events for the background
        public void SetTimeEvents(System.Collections.Generic.List<ULTimeEvent> timeEventsSource, TimeEventType eventType)
        {
            // Any other event type leaves the stored background events untouched.
            if ( eventType == TimeEventType.Background )
            {
                m_BackgroundTimeEvents.Clear();
                // Filer out the 2 used type and adjust limit to period length
                foreach ( ULTimeEvent tme in timeEventsSource )
                {
                    if ( tme.EventType == TimeEventType.SecurityLevelException || tme.EventType == TimeEventType.SecurityLevelSpecial)
                    {
                        // Week mode keeps an event whose day-type span overlaps the period: it
                        // must start no later than the stop day type and end no earlier than the
                        // start day type.
                        if (m_StartDay.IsWeek)
                        {
                            if ( tme.StartMark.DayType <= m_StopDay.DayType )
                            {
                                if ( tme.StopMark.DayType >= m_StartDay.DayType )
                                {
                                    m_BackgroundTimeEvents.Add(tme);
                                }
                            }
                        }
                        else
                        {
                            // Single-day mode keeps only events whose start and stop both fall on
                            // this strip's day type.
                            if ( tme.StartMark.DayType == m_StartDay.DayType )
                            {
                                if ( tme.StopMark.DayType == m_StartDay.DayType )
                                {
                                    m_BackgroundTimeEvents.Add(tme);
                                }
                            }
                        }
                    }
                }
            }
        }

        // get current Tag for context menu
        public int GetCurrentTag()
        {
            int result;

            // A period starting after day 6 takes its value from the control's Tag text. Otherwise
            // the value is the pointer's weekday column, 7 * X / (Width - 1) capped at 6; for
            // example X = 75 with Width 150 gives 525 / 149 = 3.
            if (m_StartDay.Day > 6)
            {
                result = Convert.ToInt32(Tag.ToString());
            }
            else
            {
                result = Math.Min((7 * m_CurrentMouseLocation.X) / (Width - 1), 6);
            }

            return result;
        }

        // Calculate the event position in question
        public Point EventPos(int index, bool end)
        {
            Point p;

            // Returns (0, 0) for an index out of range.
            p = default;
            if ((index >= 0) && (index < m_SecurityLevelEvents.Count))
            {
                if (end)
                {
                    p = new Point(EventXPos(m_SecurityLevelEvents[index].StopMark), EventYPos(m_SecurityLevelEvents[index].SecurityLevel));
                }
                else
                {
                    p = new Point(EventXPos(m_SecurityLevelEvents[index].StartMark), EventYPos(m_SecurityLevelEvents[index].SecurityLevel));
                }
            }

            return p;
        }

        // Find or create the active event
        public ULLevelEvent GetActiveEvent()
        {
            // Without focus, a new default event is returned; with focus, the stored element is
            // returned.
            ULLevelEvent result = new ULLevelEvent();

            if ( FocusIndex > -1 )
            {
                result = m_SecurityLevelEvents[FocusIndex];
            }

            return result;
        }

        // Get the security level for the active event
        public SecurityLevelType GetActiveLevel()
        {
            SecurityLevelType result;
            
            // Without focus, the level comes from the pointer height via CalcNearestLevel.
            if ( FocusIndex == -1 )
            {
                result = CalcNearestLevel(m_CurrentMouseLocation.Y);
            }
            else
            {
                result = m_SecurityLevelEvents[FocusIndex].SecurityLevel;
            }

            return result;
        }

        // Find or create the active day
        public CalendarPeriodType GetCurrentDay()
        {
            CalendarPeriodType dayType;

            // Uses the same column rule as GetCurrentTag, cast to a day type.
            if ( m_StartDay.Day > 6 )
            {
                dayType = m_StartDay.DayType;
            }
            else
            {
                dayType = (CalendarPeriodType)Math.Min((7 * m_CurrentMouseLocation.X) / (Width - 1), 6);
            }

            return dayType;
        }
        #endregion

        #region Level and Axis calculations

        // Higher level function call to get mouse location information
        public void CalculateMouseLocationTime()
        {
            // -2 means there is no new position: it stays so whenever the snapped time has not
            // moved a full step since the last accepted value.
            ULParam.TimePos = -2;

            // For example, 1440 for one day and 10080 for a week.
            long numberOfMinutes = NumberOfMinutesInStrip();                         // 1440 per day

            // NOTE This removes also one arbitrary pixel making the # of pixels per minute an odd number
            double pixelsPerMinute = PixelsPerMinuteInStrip(numberOfMinutes);

            int minimumDeltaInMinutes = FindMinimumDeltaInMinutes();

            // For example, with Width 150 on one day, pixelsPerMinute = 149 / 1440 ≈ 0.1035. A
            // pointer at x 40 gives about 386 minutes, which snaps to 390 in 15-minute steps.
            long deltaInMinutes = CurrentDeltaInMinutes(minimumDeltaInMinutes, pixelsPerMinute);

            // Updates only when the snapped time has moved at least one step, so small pointer
            // moves within a step do nothing.
            if (Math.Abs(deltaInMinutes - m_OldDeltaInMinutes) >= minimumDeltaInMinutes)
            {
                // The time and pixel position are clamped to 0..minutes in strip, while
                // LocationMark uses the unclamped delta and is capped only at m_StopDay.
                long roundInMinutes = BoundDeltaInMinutes(numberOfMinutes, deltaInMinutes);
                TimeSpan elapsedTime = new TimeSpan(roundInMinutes * TimeSpan.TicksPerMinute);

                ULParam.ThisTime = ULParam.Genesis;
                ULParam.ThisTime += elapsedTime;
                // For example, 390 minutes * 0.1035 ≈ 40.4, which rounds to pixel 40.
                ULParam.TimePos = CurrentLocationInPixels(roundInMinutes, pixelsPerMinute);

                ULParam.LocationMark.SetTime(m_StartDay.Day, deltaInMinutes);
                if (ULParam.LocationMark > m_StopDay)
                {
                    ULParam.LocationMark = m_StopDay;
                }

                m_OldDeltaInMinutes = deltaInMinutes;
            }
        }

        private long NumberOfMinutesInStrip()
        {
            return NumberOfDays * 1440;
        }

        private double PixelsPerMinuteInStrip(long numberOfMinutes)
        {
            // One pixel is taken off the width so that minute 0 maps to pixel 0 and the whole
            // strip maps to Width - 1, matching EventXPos.
            return ((double)(Width - 1)) / numberOfMinutes;
        }

        private int FindMinimumDeltaInMinutes()
        {
            int result;
            
            // Fine 1-minute steps apply only when dragging with AltMode on.
            if (m_MouseDragMode && m_AltMode)
            {
                result = MINIMUM_DELTA_IN_MINUTES_FINE;
            }
            else
            {
                result = MINIMUM_DELTA_IN_MINUTES_COARSE;
            }

            return result;
        }

        private long CurrentDeltaInMinutes(int minimumDeltaInMinutes, double pixelsPerMinute)
        {
            // Dividing the pixel position by pixelsPerMinute gives minutes, which are truncated to
            // whole minutes before rounding to the step.
            return RoundDeltaInMinutes(minimumDeltaInMinutes, (long)(CurrentMouseXLocationInPixels(pixelsPerMinute) / pixelsPerMinute));
        }

        private double CurrentMouseXLocationInPixels(double pixelsPerMinute)
        {
            // Outside a fine drag, the delta is the raw offset from m_DragStartX, so the sum is
            // just the pointer X.
            double result = m_DragStartX + CurrentXDeltaInPixels(pixelsPerMinute);

            // A dragged start edge stays inside the neighbour range found by TestLocation.
            if (m_MouseDragMode && m_IsCloseX)
            {
                result = Math.Min(Math.Max(result, m_DragMinX), m_DragMaxX);
            }

            return result;
        }

        private double CurrentXDeltaInPixels(double pixelsPerMinute)
        {
            double result;
            
            // In a fine drag, mouse travel is multiplied by pixelsPerMinute, so after the later
            // division each mouse pixel moves the time by one minute. For example, 10 pixels past
            // the node give about 1.03 pixels, which is 10 minutes.
            if (m_MouseDragMode && m_AltMode)
            {
                result = (m_CurrentMouseLocation.X - m_DragStartX) * pixelsPerMinute;
            }
            else
            {
                result = m_CurrentMouseLocation.X - m_DragStartX;
            }

            return result;
        }

        // Round to nearest minimum delta
        private long RoundDeltaInMinutes(int minimumDeltaInMinutes, long deltaInMinutes)
        {
            // Adds half a step, then truncates to a multiple of the step. With step 15, 37 becomes
            // 44.5, then 44, then 30; 38 becomes 45.5, then 45, then 45.
            return minimumDeltaInMinutes * ((long)(((double)minimumDeltaInMinutes) / 2 + deltaInMinutes) / minimumDeltaInMinutes);
        }

        // Limit value
        private long BoundDeltaInMinutes(long numberOfMinutes, long deltaInMinutes)
        {
            // Clamps to 0..numberOfMinutes inclusive.
            return Math.Max(Math.Min(deltaInMinutes, numberOfMinutes), 0L);
        }

        private static int CurrentLocationInPixels(long deltaInMinutes, double pixelsPerMinute)
        {
            // Adding 0.5 before truncating rounds halves up for non-negative values.
            return (int)((double)0.5 + (deltaInMinutes * pixelsPerMinute));
        }


        // Force the focus index to a specific value
        public void ResetFocusIndex()
        {
            // CheckFocusIndex repaints only if a focus was set before.
            FocusIndex = -1;
            CheckFocusIndex();
        }

        // Generate the gradient color bar
        public void SetGradientColors()
        {
            // The bars take the color values current at this call. m_SpecialBar keeps them until
            // this runs again, while RenderBackgroundObjects reassigns the exception bar's colors
            // on every paint.
            m_SpecialBar = new GradientBar(SecurityLevelTopColor, SecurityLevelBottomColor, true);
            m_UndtagelseBar = new GradientBar(SecurityLevelExceptionTopColor, SecurityLevelExceptionBottomColor, true);
        }


        // Called at load time
        private void DayStrip_Load(Object sender, System.EventArgs e)
        {
        }

        // handle resizing of the control to reallocate buffers
        private void DayStrip_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // The old back buffer is disposed before a new one is allocated for the new
                // ClientRectangle, with a CreateGraphics context from this control.
                if (m_ManagedBackBuffer != null)
                {
                    // Dispose the backbuffer 
                    m_ManagedBackBuffer.Dispose();
                }

                if (InitalizeGraphicManager())
                {
                    // Set the managed buffered graphics
                    m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
                    m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
                }
            }
            catch ( Exception ex )
            {
                SyvotoTrace.Tracer.TraceError("DayStrip::DayStrip_Resize  Exception  {0}", ex.ToString());
            }
        }

        // Set focus to get proper cursor
        private void DayStrip_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        // Start mouse dragging - NOTE special since no focus initially
        private void DayStrip_MouseDown(object sender, MouseEventArgs e)
        {
            // With a focused event, the drag begins at that event's start pixel rather than at the
            // press position, so fine-mode travel is measured from the node.
            if (e.Button == MouseButtons.Left)
            {
                if (FocusIndex > -1)
                {
                    m_MouseDragMode = true;
                    Cursor.Current = m_CurrentCursor;
                    m_StartMark = m_SecurityLevelEvents[FocusIndex].StartMark;
                    m_DragStartX = EventXPos(m_StartMark);
                }
                else
                {
                    // Without focus, no drag starts; the press only stores the snapped time under
                    // the pointer in m_StartMark.
                    m_DragStartX = e.X;
                    CalculateMouseLocationTime();
                    m_StartMark = ULParam.LocationMark;
                }
            }
        }

        // End mouse dragging
        private void DayStrip_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Ending the drag lets the next MouseMove run TestLocation again.
                m_MouseDragMode = false;
            }
            this.Focus();
        }

        // Mouse handling 
        private void DayStrip_MouseMove(object sender, MouseEventArgs e)
        {
            bool needUpdate;

            // Stored first because CalculateMouseLocationTime and CalcNearestLevel read it.
            m_CurrentMouseLocation = e.Location;

            if (!m_MouseDragMode)
            {
                TestLocation(m_CurrentMouseLocation);        // Important to call this first due to "one-go" flag set
            }

            // Always calc these things since mouse tic location is read from outside
            CalculateMouseLocationTime();

            if (m_MouseDragMode)
            {
                needUpdate = false;

                // Moving the start takes the new mark from LocationMark and keeps the stop mark.
                // ModifyEvent then moves the previous event's stop to match, and in week mode also
                // the next event's start.
                if (m_IsCloseX)
                {
                    ULLevelEvent tle = m_SecurityLevelEvents[FocusIndex];
                    m_StartMark = ULParam.LocationMark;
                    tle.SetMarks(m_StartMark, tle.StopMark);
                    ModifyEvent(FocusIndex, tle);
                    needUpdate = true;
                }

                // A level drag snaps to the level nearest the pointer height.
                if (m_IsCloseY)
                {
                    m_SecurityLevelEvents[FocusIndex].SecurityLevel = CalcNearestLevel(m_CurrentMouseLocation.Y);
                    needUpdate = true;
                }

                if (needUpdate)
                {
                    // Refresh repaints synchronously, so the line follows the pointer during the
                    // drag.
                    Refresh();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The back buffer is redrawn completely on each paint before it is copied to the
            // screen.
            DoPaint();

            //
            // and finally, write the memory buffer to the UserControl graphics context
            //
            m_ManagedBackBuffer.Render(e.Graphics);
        }

        // No flicker from background drawing
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion

        #region Private methods

        private bool InitalizeGraphicManager()
        {
            // The context is fetched once and reused on later resizes.
            if ( m_GraphicManager == null )
            {
                // Create the two graphics context
                m_GraphicManager = BufferedGraphicsManager.Current;
            }

            bool result = ( m_GraphicManager != null );
            if ( !result )
            {
                SyvotoTrace.Tracer.TraceError("DayStrip::InitalizeGraphicManager  Unable to initalize GraphicManager");
            }

            return result;
        }


        // Add Level event 
        private void AddEvent(ULLevelEvent levelEvent)
        {
            // PixelWidth records the control width at the time of insertion.
            bool addEvent = true;

            levelEvent.PixelWidth = Width;
            // Events outside the period's day range are dropped without any trace.
            if ((levelEvent.StopDay >= m_StartDay.Day) && (levelEvent.StartDay <= m_StopDay.Day))
            {
                // The first event is linked to itself by PrependEvent.
                if (m_SecurityLevelEvents.Count == 0)
                {
                    PrependEvent(m_SecurityLevelEvents, levelEvent);
                }
                else if (IsExistingEvent(m_SecurityLevelEvents, levelEvent))
                {
                    // Already has it
                    addEvent = false;
                }
                else if (!InsertEvent(m_SecurityLevelEvents, levelEvent))
                {
                    // No stored event starts later, so the new event goes at the end.
                    AppendEvent(m_SecurityLevelEvents, levelEvent);
                }

                if (addEvent)
                {
                    // Keeps at most one event flagged as selected after each insert.
                    SetEventSelection(m_SecurityLevelEvents);
                }
                else
                {
                    // A skipped duplicate lowers FocusIndex by one.
                    FocusIndex--;
                }
            }
        }

        private void PrependEvent(System.Collections.Generic.List<ULLevelEvent> levelEvents, ULLevelEvent levelEvent)
        {
            // In week mode, stop equal to start makes a lone event wrap round the whole week; in
            // day mode it runs to 24:00 of the strip's day.
            levelEvent.StopMark = m_StartDay.IsWeek ? levelEvent.StartMark : new ULTimeEventMark(m_StartDay.DayType, 24, 0);
            levelEvents.Add(levelEvent);
        }

        private bool IsExistingEvent(System.Collections.Generic.List<ULLevelEvent> levelEvents, ULLevelEvent levelEvent)
        {
            // Equality covers start mark, stop mark and level only; other fields such as
            // attributes are ignored.
            return levelEvents.Any(le => ((le.StartMark == levelEvent.StartMark)
                                          && (le.StopMark == levelEvent.StopMark)
                                          && (le.SecurityLevel == levelEvent.SecurityLevel)));

        }

        private bool InsertEvent(System.Collections.Generic.List<ULLevelEvent> levelEvents, ULLevelEvent levelEvent)
        {
            // Finds the first stored event that starts after the new one and inserts in front of
            // it, which keeps the list sorted.
            ULTimeEventMark utem = levelEvent.StartMark;

            for (int i = 0; i < levelEvents.Count; i++)
            {
                if (utem < levelEvents[i].StartMark)
                {
                    // For i = 0 the previous index wraps to the last event, whose stop then points
                    // at the new first event.
                    int prevIndex = GetPrevIndex(levelEvents, i);
                    int nextIndex = i;
                    ULLevelEvent tle = levelEvents[prevIndex];  // Get a copy of prev ULLevelEvent struct
                    tle.StopMark = levelEvent.StartMark;        // Set end
                    levelEvents[prevIndex] = tle;               // Store it back
                    levelEvent.StopMark = levelEvents[nextIndex].StartMark;
                    levelEvents.Insert(i, levelEvent);          // Then insert new struct
                    return true;
                }
            }
            // false tells AddEvent to append instead.
            return false;
        }


        private void AppendEvent(System.Collections.Generic.List<ULLevelEvent> levelEvents, ULLevelEvent levelEvent)
        {
            // The old last event now ends where the new one starts.
            int prevIndex = levelEvents.Count - 1;
            ULLevelEvent tle = levelEvents[prevIndex];  // Get a copy of prev ULLevelEvent struct
            tle.StopMark = levelEvent.StartMark;        // Set end
            levelEvents[prevIndex] = tle;               // Store it back

            // The new last event wraps to the first event's start in week mode, or ends at 24:00
            // of the day in day mode.
            levelEvent.StopMark = m_StartDay.IsWeek ? levelEvents[0].StartMark : new ULTimeEventMark(m_StartDay.DayType, 24, 0);
            levelEvents.Add(levelEvent);                // Simple append
        }

        private void SetEventSelection(System.Collections.Generic.List<ULLevelEvent> levelEvents)
        {
            // Leaves only the last flagged event selected: with the flag on events 1, 2 and 3,
            // events 1 and 2 are cleared.
            int selIndex = -1;
            for (int pos = 0; pos < levelEvents.Count; pos++)
            {
                if ((levelEvents[pos].EventAttribute & TimeEventAttribute.Selected) > 0)
                {
                    if (selIndex != -1)
                    {
                        ULLevelEvent uTE = levelEvents[selIndex];
                        uTE.EventAttribute &= ~TimeEventAttribute.Selected;
                        levelEvents[selIndex] = uTE;
                    }
                    selIndex = pos;
                }
            }
        }

        // Modify Level event - from the outside
        private void ModifyEvent(int index, ULLevelEvent levelEvent)
        {
            // Out-of-range indexes are ignored.
            if ((index < 0) || (index >= m_SecurityLevelEvents.Count))
            {
                return;
            }

            // Neighbours are found before the replacement. With a single event both neighbours are
            // the event itself, so its stop ends up equal to its start.
            int prevIndex = GetPrevIndex(m_SecurityLevelEvents, index);
            int nextIndex = GetNextIndex(m_SecurityLevelEvents, index);
            m_SecurityLevelEvents[index] = levelEvent;      // Replace with new struct

            // Service also previous (and next but only in week mode) event start and stop             
            ULLevelEvent tle = m_SecurityLevelEvents[prevIndex];
            tle.StopMark = levelEvent.StartMark;
            m_SecurityLevelEvents[prevIndex] = tle;

            // In day mode only the previous event is adjusted, so the last event's stop keeps the
            // day end.
            if (m_StartDay.IsWeek)
            {
                tle = m_SecurityLevelEvents[nextIndex];
                tle.StartMark = levelEvent.StopMark;
                m_SecurityLevelEvents[nextIndex] = tle;
            }
        }

        private int GetPrevIndex(System.Collections.Generic.List<ULLevelEvent> levelEvents, int index)
        {
            // Ring wrap: index 0 gives the last index.
            int prevIndex = index - 1;
            if (prevIndex < 0)
            {
                prevIndex = levelEvents.Count - 1;
            }

            return prevIndex;
        }

        private int GetNextIndex(System.Collections.Generic.List<ULLevelEvent> levelEvents, int ïndex)
        {
            // Ring wrap: the last index gives 0.
            int nextIndex = ïndex + 1;
            if (nextIndex >= levelEvents.Count)
            {
                nextIndex = 0;
            }

            return nextIndex;
        }

        // Render the resulting strip of a day
        private void DoPaint()
        {
            // Memory graphic
            m_SourceGraphics = m_ManagedBackBuffer.Graphics;

            // The back buffer is cleared with BackColor first, so nothing from the previous paint
            // remains.
            using (ULSolidBrush backBrush = new ULSolidBrush())
            {
                m_SourceGraphics.FillRectangle(backBrush.Get(BackColor), new RectangleF(0, 0, Width, Height));
            }

            // Background bars and grid are drawn under the level line.
            RenderBackgroundObjects();
            RenderObjects();
        }

        private void RenderObjects()
        {
            int xLeft;
            int xRight;
            int yTop;

            // A single event is drawn as one line from its node to the right edge and, with
            // Wraparound, from the left edge to the node.
            if (m_SecurityLevelEvents.Count == 1)
            {
                xLeft = EventXPos(m_SecurityLevelEvents[0].StartMark);
                xRight = Width;
                yTop = EventYPos(m_SecurityLevelEvents[0].SecurityLevel);

                using (ULPen bluePen = new ULPen())
                {
                    bluePen.Color = GetColor(0);
                    bluePen.Width = PEN_WIDTH_EVENT;

                    DrawHorizontalEventLine(bluePen.Get(), xLeft - 1, xRight, yTop);
                    using (ULSolidBrush borderBrush = new ULSolidBrush { Color = bluePen.Color })
                    {
                        DrawEventNode(borderBrush.Get(), xLeft, yTop);
                    }

                    if (Wraparound)
                    {
                        xRight = xLeft;
                        xLeft = 0;
                        DrawHorizontalEventLine(bluePen.Get(), xLeft, xRight, yTop);
                    }
                }
            }
            else
            {
                // Draw the transition ustip
                using (ULPen bluePen = new ULPen { Width = PEN_WIDTH_EVENT })
                {
                    using (ULSolidBrush borderBrush = new ULSolidBrush())
                    {
                        // Each event draws its level from its start to the next start, or to the
                        // right edge for the last event, plus its node and a vertical link at its
                        // start from the previous event's level.
                        for (int i = 0; i < m_SecurityLevelEvents.Count; i++)
                        {
                            int prevIndex = GetPrevIndex(m_SecurityLevelEvents, i);
                            ULTimeEventMark endMark = m_SecurityLevelEvents[i].StopMark;

                            xLeft = EventXPos(m_SecurityLevelEvents[i].StartMark);
                            xRight = i < (m_SecurityLevelEvents.Count - 1) ? EventXPos(endMark) : Width;
                            yTop = EventYPos(m_SecurityLevelEvents[i].SecurityLevel);
                            int yOldTop = EventYPos(m_SecurityLevelEvents[prevIndex].SecurityLevel);

                            // At the same level, the wraparound stub stops 2 pixels short of the
                            // first event's start; otherwise it stops 1 pixel short.
                            int stubAdjust = yTop == yOldTop ? -PEN_WIDTH_EVENT + 1 : -1;

                            // Going up (smaller y), the link reaches 2 pixels past both levels,
                            // from yTop - 2 to yOldTop + 2, to cover the thick line ends. Going
                            // down or staying level, it is shortened by 1 pixel at each end.
                            int lineDelta = yTop < yOldTop ? -PEN_WIDTH_EVENT + 1 : 1;
                            Color color = GetColor(i);

                            // Horizontal
                            DrawHorizontalEventLine(bluePen.Get(color), xLeft - 1, xRight, yTop);

                            // Node
                            DrawEventNode(borderBrush.Get(color), xLeft, yTop);

                            // Link to previous one
                            if (i < (m_SecurityLevelEvents.Count - 1))
                            {
                                // The first event gets a link from the last event's level only
                                // when Wraparound is set.
                                if (Wraparound || (i > 0))
                                {
                                    DrawVerticalEventLine(bluePen.Get(), xLeft, yTop + lineDelta, yOldTop - lineDelta);
                                }
                            }
                            else
                            {
                                // this is hackish but you have to add one missing line from here to start of strip to cover up the incomplete event
                                if (Wraparound)
                                {
                                    // With Wraparound, the last event's level is also drawn from
                                    // the left edge to its stop mark, which is the first event's
                                    // start.
                                    xRight = EventXPos(endMark);
                                    DrawHorizontalEventLine(bluePen.Get(), 0, xRight + stubAdjust, yTop);
                                }

                                // The last event always gets its link from the previous level.
                                DrawVerticalEventLine(bluePen.Get(), xLeft, yTop + lineDelta, yOldTop - lineDelta);
                            }
                        }
                    }
                }

                // active event, this may be overridden by above rendered event
                if (FocusIndex > -1)
                {
                    // The focused node is drawn after the loop, so it ends up on top in the
                    // highlight color.
                    xLeft = EventXPos(m_SecurityLevelEvents[FocusIndex].StartMark);
                    yTop = EventYPos(m_SecurityLevelEvents[FocusIndex].SecurityLevel);

                    using (ULSolidBrush focusBrush = new ULSolidBrush())
                    {
                        DrawEventNode(focusBrush.Get(ULParam.HighLightCol), xLeft, yTop);
                    }
                }
            }
        }

        private void DrawHorizontalEventLine(Pen pen, int xLeft, int xRight, int yTop)
        {
            Point pStart = new Point(xLeft, yTop);
            Point pEnd = new Point(xRight, yTop);

            DrawEventLine(pen, pStart, pEnd);
        }

        private void DrawVerticalEventLine(Pen pen, int xLeft, int yTop, int yBottom)
        {
            Point pStart = new Point(xLeft, yTop);
            Point pEnd = new Point(xLeft, yBottom);

            DrawEventLine(pen, pStart, pEnd);
        }

        private void DrawEventLine(Pen pen, Point pStart, Point pEnd)
        {
            m_SourceGraphics.DrawLine(pen, pStart, pEnd);
        }

        private void DrawEventNode(SolidBrush brush, int xLeft, int yTop)
        {
            // Fills a 5-pixel square from (x - 2, y - 2), centered on the point.
            m_SourceGraphics.FillRectangle(brush, xLeft - EVENT_NODE_OFFSET, yTop - EVENT_NODE_OFFSET, EVENT_NODE_SIZE, EVENT_NODE_SIZE);
        }

        private Color GetColor(int i)
        {
            Color result;

            // The focused event is drawn in the highlight color and all others in black.
            if (FocusIndex != i)
            {
                result = Color.Black;
            }
            else
            {
                result = ULParam.HighLightCol;
            }

            return result;
        }

        // Find the security level associated with a specific vertical position
        private SecurityLevelType CalcNearestLevel(int yPos)
        {
            // Walks the level enum in declaration order and stops at the first level whose line
            // lies above yPos (smaller y).
            SecurityLevelType? nearestLevel = null;
            foreach (SecurityLevelType levelType in Enum.GetValues(typeof(SecurityLevelType)))
            {
                int newValue = ULLevelEvent.EventYPos(levelType, Height);
                int prevValue = nearestLevel == null ? newValue : ULLevelEvent.EventYPos((SecurityLevelType)nearestLevel, Height); ;

                if (yPos > newValue)
                {
                    // Picks the nearer of that level and the one before it, with ties going to the
                    // earlier one; if the very first level already lies above yPos, that level is
                    // returned.
                    return (Math.Abs(yPos - newValue) < Math.Abs(yPos - prevValue)) || (nearestLevel == null) ? levelType : (SecurityLevelType)nearestLevel;
                }

                nearestLevel = levelType;
            }

            // If yPos lies on or above every level's line, CancelByIDLE is returned.
            return SecurityLevelType.CancelByIDLE;
        }

        // Rendering the background events
        private void RenderBackgroundObjects()
        {
            Point pStart;
            Point pEnd;

            // Draw special first
            int i = 0;
            // Specials are painted first so that the exception bars cover them.
            while (i < m_BackgroundTimeEvents.Count)
            {
                if (m_BackgroundTimeEvents[i].EventType == TimeEventType.SecurityLevelSpecial)
                {
                    PaintTimeEvent(m_BackgroundTimeEvents[i]);
                }

                i++;
            }

            // Then exceptions since these may superimpose on normals later on
            m_UndtagelseBar.BottomColor = Color.FromArgb(0, 0, 0, 0);
            // With the line above, the first exception layer fades from the exception top color to
            // alpha 0. The second layer after the grid does the reverse, so the grid and borders
            // lie between the two layers.
            m_UndtagelseBar.TopColor = SecurityLevelExceptionTopColor;

            i = 0;
            while (i < m_BackgroundTimeEvents.Count)
            {
                if (m_BackgroundTimeEvents[i].EventType == TimeEventType.SecurityLevelException)
                {
                    PaintTimeEvent(m_BackgroundTimeEvents[i]);
                }

                i++;
            }

            // Horizontal lines
            int yHeight = (Size.Height - 1) / (2 * 9);

            // Row height is (Height - 1) / 18, for example 286 / 18 = 15 at the designer height of
            // 287, giving 17 candidate lines at 15, 30, 45 and so on.
            int yPos = yHeight;
            pStart = new Point(0, 0);
            pEnd = new Point(Size.Width, 0);

            using (ULPen grayPen = new ULPen() { Color = Color.FromKnownColor(KnownColor.Gainsboro), Width = PEN_WIDTH_BACKGROUND })
            {
                for (i = 0; i < ((2 * 9) - 1); i++, yPos += yHeight)
                {
                    pStart.Y = pEnd.Y = yPos;

                    // Omit some lines
                    switch (i)
                    {
                        // Rows 2, 6, 10 and 14 are skipped (y 45, 105, 165 and 225 for a 15-pixel
                        // row), which leaves 13 grid lines.
                        case 2:
                        case 6:
                        case 10:
                        case 14:
                            continue;
                    }

                    m_SourceGraphics.DrawLine(grayPen.Get(), pStart, pEnd);
                }

                // Starting and terminating marks
                if (m_StartDay.Day > 0)
                {
                    // Draw border that matches start and stop
                    m_SourceGraphics.DrawRectangle(grayPen.Get(ULParam.FictiveBorderCol), 0, 0, Width - 1, Height - 1);
                }
                else
                {
                    // Draw border the correct colors per day of week
                    m_SourceGraphics.DrawLine(grayPen.Get(ULParam.NormalBorderCol),
                                              0, 0,
                                              ((5 * (Width - 1)) / 7) - 1, 0);

                    m_SourceGraphics.DrawLine(grayPen.Get(),
                                              0, Height - 1,
                                              ((5 * (Width - 1)) / 7) - 1, Height - 1);

                    // The top border switches from the normal to the weekend color at 5 * (Width -
                    // 1) / 7, for example 106 for Width 150.
                    m_SourceGraphics.DrawLine(grayPen.Get(ULParam.WeekendBorderCol),
                                              (5 * (Width - 1)) / 7, 0,
                                              Width - 1, 0);

                    m_SourceGraphics.DrawLine(grayPen.Get(),
                                              (5 * (Width - 1)) / 7, Height - 1,
                                              Width - 1, Height - 1);

                    // Vertical lines
                    for (i = 0; i <= 7; i++)
                    {
                        // Draws eight separators at i * (Width - 1) / 7, for example 0, 21, 42,
                        // 63, 85, 106, 127 and 149 for Width 150; from i = 5 on they use the
                        // weekend color.
                        m_SourceGraphics.DrawLine(grayPen.Get(i < 5 ? ULParam.NormalBorderCol : ULParam.WeekendBorderCol),
                                                  (i * (Width - 1)) / 7, 0,
                                                  (i * (Width - 1)) / 7, Height - 1);
                    }
                }

                // Again to be able to draw exceptions
                m_UndtagelseBar.TopColor = Color.FromArgb(0, 0, 0, 0);
                // Second exception layer: alpha 0 at the top, fading to the exception bottom
                // color.
                m_UndtagelseBar.BottomColor = SecurityLevelExceptionBottomColor;

                i = 0;
                while (i < m_BackgroundTimeEvents.Count)
                {
                    if (m_BackgroundTimeEvents[i].EventType == TimeEventType.SecurityLevelException)
                    {
                        PaintTimeEvent(m_BackgroundTimeEvents[i]);
                    }

                    i++;
                }

                // Current time marker
                if ((m_StartDay.Day == 0))  // Cannot mark Friday Week 42 or Week-End
                {
                    // DayOfWeek numbers Sunday as 0, so this maps Monday through Sunday to columns
                    // 0 through 6.
                    float wd = m_Today.DayOfWeek == 0 ? 6 : (int)m_Today.DayOfWeek - 1;  // enum first entry is Sunday
                    float hour = m_Today.Hour;
                    float minutes = m_Today.Minute;
                    // x = (Width - 1) * (column + fraction of the day) / 7; for example, Wednesday
                    // at 12:00 with Width 150 gives 149 * 2.5 / 7 ≈ 53.
                    int xPos = (int)(((Width - 1) * (wd + ((hour + (minutes / 60)) / 24))) / 7);
                    pStart = new Point(xPos, 0);
                    pEnd = new Point(xPos, Height - 1);

                    m_SourceGraphics.DrawLine(grayPen.Get(Color.Red, PEN_WIDTH_BACKGROUND), pStart, pEnd);
                }
            }
        }

        // Rasterize the rounded edges for an event
        private void PaintTimeEvent(ULTimeEvent timeEvent)
        {
            int xLeft = EventXPos(timeEvent.StartMark);
            int xRight = EventXPos(timeEvent.StopMark);

            switch (timeEvent.EventType)
            {
                case TimeEventType.SecurityLevelException:
                    {
                        // Exception bars reach one pixel past the top and bottom (y from -1,
                        // height + 2) and cover both end pixels on x.
                        int yAdjust = -1;
                        Rectangle exceptionRectangle = new Rectangle(xLeft,
                                                                     yAdjust,
                                                                     xRight - xLeft + 1,
                                                                     Height - (2 * yAdjust)
                                                                    );

                        m_UndtagelseBar.Render(exceptionRectangle, m_SourceGraphics, false);
                    }
                    break;
                case TimeEventType.SecurityLevelSpecial:
                    {
                        // Special bars are inset by one pixel on every side, covering xLeft + 1 to
                        // xRight - 1.
                        int yAdjust = 1;
                        Rectangle specialRectangle = new Rectangle(xLeft + 1,
                                                                   yAdjust,
                                                                   xRight - xLeft - 1,
                                                                   Height - (2 * yAdjust)
                                                                  );

                        m_SpecialBar.Render(specialRectangle, m_SourceGraphics, false);
                    }
                    break;
            }
        }

        // Memory resource cleanup
        private void MemoryCleanup(object sender, System.EventArgs e)
        {
            // Runs on ApplicationExit.
            if (m_ManagedBackBuffer != null)
            {
                m_ManagedBackBuffer.Dispose();
            }
        }

        // Mark the current time once a minute - starts showing the mark when end date is reached.
        private void SetTodayMark(object myObject, EventArgs myEventArgs)
        {
            m_Today = DateTime.Now;
            // Only full-week strips keep the timer running; for any other stop day type, the first
            // tick stops it.
            if (m_StopDay.DayType == CalendarPeriodType.FullWeek)
            {
                // Invalidate followed by Update repaints at once with the new time.
                Invalidate();
                Update();
            }
            else
            {
                m_MyTimer.Stop();
            }
        }

        // Check where we are wrt existing events and set cursor correspondingly
        private int TestLocation(Point location)
        {
            int yMax;
            int yMin;

            // Each hit test starts with no focus, so a pointer away from all events clears it.
            FocusIndex = -1;
            IsNearOrigin = false;

            for (int i = 0; i < m_SecurityLevelEvents.Count; i++)
            {
                ULLevelEvent le = m_SecurityLevelEvents[i];
                int thisStart = EventXPos(le.StartMark);
                int thisStop = EventXPos(le.StopMark);
                int prevIndex = GetPrevIndex(m_SecurityLevelEvents, i);
                SecurityLevelType level = le.SecurityLevel;
                SecurityLevelType calcSecLevel = CalcNearestLevel(location.Y);

                le = m_SecurityLevelEvents[prevIndex];
                SecurityLevelType prevSecLevel = le.SecurityLevel;
                int prevStart = EventXPos(le.StartMark);

                // A lone event may be dragged across the full width.
                if (m_SecurityLevelEvents.Count == 1)
                {
                    m_DragMinX = 0;
                    m_DragMaxX = Width - 1;
                }
                else
                {
                    // Otherwise the start may move between the previous event's start and this
                    // event's stop, and a range that wraps past the end opens to the matching
                    // edge. These values are overwritten for each event checked, so after the loop
                    // they belong to the event where the scan stopped.
                    m_DragMinX = (prevStart <= thisStart) ? prevStart : 0;
                    m_DragMaxX = (thisStart <= thisStop) ? thisStop : Width - 1;
                }

                int yLevel = EventYPos(level);
                int yPrevLevel = EventYPos(prevSecLevel);
                yMin = Math.Min(yLevel, yPrevLevel) - GRIP_TOLERANCE_XY;
                yMax = Math.Max(yLevel, yPrevLevel) + GRIP_TOLERANCE_XY;
                // An event is a candidate when the pointer's nearest level is its level, or when
                // the pointer is within 6 pixels of its start and between its level and the
                // previous one with a 5-pixel margin.
                if (level == calcSecLevel || (Math.Abs(location.X - thisStart) < GRIP_TOLERANCE_XY + 2) && location.Y > yMin && location.Y < yMax)
                {
                    // Start before stop: the event covers x from start up to, but not including,
                    // stop.
                    if (thisStart < thisStop)
                    {
                        // Normal directional start -> stop
                        if (location.X >= thisStart && location.X < thisStop)
                        {
                            FocusIndex = i;
                        }
                    }
                    else
                    {
                        // Reverse direction with wrap arround start -> stop
                        if (location.X >= thisStart || location.X < thisStop)
                        {
                            FocusIndex = i;
                        }
                    }

                    if (FocusIndex != -1)
                    {
                        // Within 4 pixels of the node on both axes grabs both axes.
                        if (Math.Abs(location.X - thisStart) < GRIP_TOLERANCE + 1 && Math.Abs(location.Y - yLevel) < GRIP_TOLERANCE + 1)
                        {
                            m_IsCloseX = m_IsCloseY = true;
                            m_CurrentCursor = Cursors.SizeAll;
                        }
                        else
                        {
                            // Otherwise, under 4 pixels on one axis grabs that axis, and the level
                            // grip takes precedence for the cursor.
                            m_IsCloseX = Math.Abs(location.X - thisStart) < GRIP_TOLERANCE;
                            m_IsCloseY = Math.Abs(location.Y - yLevel) < GRIP_TOLERANCE;
                            if (m_IsCloseY)
                            {
                                m_CurrentCursor = Cursors.SizeNS;
                            }
                            else if (m_IsCloseX)
                            {
                                m_CurrentCursor = Cursors.SizeWE;
                            }
                            else
                            {
                                m_CurrentCursor = Cursors.Cross;
                            }
                        }

                        IsNearOrigin = m_IsCloseX;
                        Cursor.Current = m_CurrentCursor;

                        // The first matching event in list order wins.
                        break;
                    }
                }
            }
            // Repaints only when the focus changed.
            CheckFocusIndex();

            return FocusIndex;
        }

        private int EventXPos(ULTimeEventMark utem)
        {
            // For example, on a week strip, day 2 at 12:00 with Width 150 gives (2 + 0.5) / 7 *
            // 149 ≈ 53.2, which becomes pixel 53. Hour 24 on the last day gives Width - 1.
            float min = (1.00f * utem.Minute) / 60;
            float hour = (utem.Hour + min) / 24;            // Hard max limit to 1
            float day = (utem.Day - m_StartDay.Day + hour) / NumberOfDays;

            return (int)(0.5f + ((Width - 1) * day));       // Seems we must always round .5 up to match integer limits
        }

        private int EventYPos(SecurityLevelType level)
        {
            return ULLevelEvent.EventYPos(level, Height);
        }

        private void CheckFocusIndex()
        {
            // Invalidate is called only on a change, so repeated hit tests on the same event do
            // not repaint.
            if (m_OldFocusIndex != FocusIndex)
            {
                m_OldFocusIndex = FocusIndex;
                Invalidate();
            }
        }

        // Modify the operating mode
        private void SetAltMode(bool altMode)
        {
            // Acts only when the value changes during a drag on a focused event: the time is
            // recomputed with the new step size, written to the event's start and to m_StartMark,
            // and repainted at once.
            bool changed = m_AltMode;

            m_AltMode = altMode;
            changed = (changed != m_AltMode);

            if ((FocusIndex > -1) & changed && (m_MouseDragMode))
            {
                CalculateMouseLocationTime();
                ULLevelEvent tle = m_SecurityLevelEvents[FocusIndex];
                tle.StartMark = m_StartMark = ULParam.LocationMark;
                m_SecurityLevelEvents[FocusIndex] = tle;
                Invalidate(true);
                Update();
            }
        }

        #endregion
    }    
}
