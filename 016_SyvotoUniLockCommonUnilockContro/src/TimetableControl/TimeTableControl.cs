/*
 * Implements a WinForms user control that shows a week timetable as horizontal time strips, one
 * per weekday plus six special-day strips, and lets the user build and edit time events with the
 * mouse. Timetable periods passed in become ULTimeEvent objects in m_TimeEvents, and exception and
 * special-day data become background events in m_TimeEventsBackground. Every setter follows the
 * same order: rebuild the list, call CreateDirtyCheck (or CheckForChanges), call Distribute, then
 * Invalidate. The Load handler sorts child controls into dictionaries keyed by their Tag, and the
 * mouse handlers use those dictionaries along with a shared set of drag, insert and focus fields.
 * Painting draws into a back buffer allocated in the constructor and then copies it to the screen
 * in one step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;
using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
using System.ComponentModel;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    /// <summary>
    /// A UniLock specific control with multi-events
    /// </summary>
    public partial class TimeTableControl : UserControl
    {
        /// <summary>
        /// Runs ULCulture.Set before InitializeComponent and before the day labels are filled from
        /// ULCulture.DayName, so the names are read after the culture call has been made.
        /// </summary>
        public TimeTableControl()
        {
            ULCulture.Set();
            InitializeComponent();

            // Initialize language dependant controls
            l_Monday.Text = ULCulture.DayName(DayOfWeek.Monday);
            l_Tuesday.Text = ULCulture.DayName(DayOfWeek.Tuesday);
            l_Wednesday.Text = ULCulture.DayName(DayOfWeek.Wednesday);
            l_Thursday.Text = ULCulture.DayName(DayOfWeek.Thursday);
            l_Friday.Text = ULCulture.DayName(DayOfWeek.Friday);
            l_Saturday.Text = ULCulture.DayName(DayOfWeek.Saturday);
            l_Sunday.Text = ULCulture.DayName(DayOfWeek.Sunday);

            // Initialize buffered graphics
            if (InitializeGraphicManager())
            {
                // The buffer limit is one pixel larger than the control in each direction,
                // matching the Width + 1 by Height + 1 rectangle that OnPaint fills. The buffer is
                // allocated against the client rectangle as it is at construction time.
                m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
                m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
            }
            // Readonly, so this sum of the Monday copy button, paste button and label widths plus
            // 4 pixels can only be set here in the constructor.
            m_LayoutLabelWidth = pb_CopyMonday.Width + pb_PasteMonday.Width + l_Monday.Width + 4;

            // Subscribe to event of closing the application
            Application.ApplicationExit += MemoryCleanup;
            // With AllPaintingInWmPaint set, the separate background erase is skipped and OnPaint
            // has to fill the whole area itself, which it does before drawing anything else.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The Monday copy button is used as the starting point for the copy/insert buttons
            // here, and ResetButtons makes the same call.
            SetCopyInsertButtons(pb_CopyMonday);

            utt_Message.SizeMode = ToolTipSizeMode.Text;
            // BringToFront puts the control on top of the others, so after these two calls the
            // focus start-time tooltip ends up above the focus stop-time tooltip.
            utt_FocusStopTime.BringToFront();
            utt_FocusStartTime.BringToFront();

            // Colors, dirty-check baseline and layout are set up last, after the day labels, the
            // buffer and the buttons above are ready.
            SetColors();
            CreateDirtyCheck();
            LayoutControls();

        }

        /// <summary>
        /// Tooltips used to show selected times, times under the pointer, and messages. MouseMove
        /// also accepts a UnilockToolTip as a sender.
        /// </summary>
        private UnilockToolTip utt_SelectedStartTime;
        private UnilockToolTip utt_SelectedStopTime;
        private UnilockToolTip utt_FocusStartTime;
        private UnilockToolTip utt_FocusStopTime;
        private UnilockToolTip utt_Message;
        private UnilockToolTip toolTipTime;

        private IContainer components;
        private TimeStrip ts_Week;
        private TimeStrip ts_SpecialDayA;
        private TimeStrip ts_SpecialDayB;
        private TimeStrip ts_SpecialDayC;
        private TimeStrip ts_SpecialDayD;
        private TimeStrip ts_SpecialDayE;
        private TimeStrip ts_SpecialDayF;
        private Label l_Monday;
        private Label l_Tuesday;
        private Label l_Wednesday;
        private Label l_Thursday;
        private Label l_Friday;
        private Label l_Saturday;
        private Label l_Sunday;
        private Label l_SpecialDayA;
        private Label l_SpecialDayB;
        private Label l_SpecialDayC;
        private Label l_SpecialDayD;
        private Label l_SpecialDayE;
        private Label l_SpecialDayF;
        private PictureBox pb_CopyMonday;
        private PictureBox pb_CopyTuesday;
        private PictureBox pb_CopyWednesday;
        private PictureBox pb_CopyThursday;
        private PictureBox pb_CopyFriday;
        private PictureBox pb_CopySaturday;
        private PictureBox pb_CopySunday;
        private PictureBox pb_CopySpecialDayA;
        private PictureBox pb_CopySpecialDayB;
        private PictureBox pb_CopySpecialDayC;
        private PictureBox pb_CopySpecialDayD;
        private PictureBox pb_CopySpecialDayE;
        private PictureBox pb_CopySpecialDayF;
        private PictureBox pb_PasteMonday;
        private PictureBox pb_PasteTuesday;
        private PictureBox pb_PasteWednesday;
        private PictureBox pb_PasteThursday;
        private PictureBox pb_PasteFriday;
        private PictureBox pb_PasteSaturday;
        private PictureBox pb_PasteSunday;
        private PictureBox pb_PasteSpecialDayA;
        private PictureBox pb_PasteSpecialDayB;
        private PictureBox pb_PasteSpecialDayC;
        private PictureBox pb_PasteSpecialDayD;
        private PictureBox pb_PasteSpecialDayE;
        private PictureBox pb_PasteSpecialDayF;
        private CheckBox cb_Delete;
        private CheckBox cb_Continuous;
        private CheckBox cb_FineTune;

        /// <summary>
        /// Color.FromArgb takes alpha first, so the special-day colors are translucent at 160 of
        /// 255 and the exception colors are less translucent at 225.
        /// </summary>
        private readonly Color m_ColorTransparent = Color.FromKnownColor(KnownColor.Control);
        private readonly Color m_ColorSpecialDayTop = Color.FromArgb(160, 210, 245, 210);
        private readonly Color m_ColorSpecialDayBottom = Color.FromArgb(160, 0, 220, 0);
        private readonly Color m_ColorExceptionTop = Color.FromArgb(225, 230, 230, 255);
        private readonly Color m_ColorExceptionBottom = Color.FromArgb(225, 150, 150, 230);
        private readonly Color m_ColorLabelBackground = SystemColors.ControlLight;

        private readonly Font m_FontText = new Font("Tahoma", 8f);

        // Use readonly so that dictionary reff doesn´t change
        private readonly Dictionary<int, TimeStrip> m_TimeStrips = new Dictionary<int, TimeStrip>();
        /// <summary>
        /// Filled in the Load handler. Labels and time strips are keyed by their Tag value, and
        /// picture boxes are split into copy and insert sets by the masks below.
        /// </summary>
        private readonly Dictionary<int, Label> m_Labels = new Dictionary<int, Label>();
        private readonly Dictionary<int, PictureBox> m_PictureBoxesCopy = new Dictionary<int, PictureBox>();
        private readonly Dictionary<int, PictureBox> m_PictureBoxesInsert = new Dictionary<int, PictureBox>();
        /// <summary>
        /// Holds both exception events and special-day events. SetExceptionPeriods and
        /// SetSpecialDayPeriods each remove only their own event type, so the two sources can be
        /// updated independently.
        /// </summary>
        private readonly List<ULTimeEvent> m_TimeEventsBackground = new List<ULTimeEvent>();

        private const int LayoutLeftX = 2;
        private const int LayoutStartY = 47;
        private const int LayoutDistY = 5;
        private const int LayoutDividerY = 7;
        private const int LayoutBorderWidth = 1;

        /// <summary>
        /// A picture box whose Tag has any bit set in the upper nibble is an insert (paste) button,
        /// stored under its lower nibble. For example, Tag 0x13 is stored as insert key 3, while
        /// Tag 3 is stored as copy key 3.
        /// </summary>
        private const int InsertButtonsDayUpperMask = 0xF0;
        private const int InsertButtonsDayLowerMask = 0x0F;

        /// <summary>
        /// Sentinel meaning "nothing" for the day, index, point and time fields below. Checks such
        /// as m_FocusedDay &gt;= 0 rely on it being negative.
        /// </summary>
        private const int None = -1;
        private int m_FocusedTimeStripDay = None;
        private int m_ActiveDay = None;
        private int m_FocusedDay = None;
        private int m_OldFocusedDay = None;

        /// <summary>
        /// The editable events of the timetable. GetTimeEvents hands out this same list object.
        /// </summary>
        private List<ULTimeEvent> m_TimeEvents = new List<ULTimeEvent>();

        /// <summary>
        /// The insert list is rebuilt on each relevant mouse move during an insert drag. The
        /// dirty-check list is the baseline that IsTableDirty compares against, element by element.
        /// </summary>
        private List<ULTimeEvent> m_TimeEventsInsert = new List<ULTimeEvent>();
        private List<ULTimeEvent> m_TimeEventsDirtyCheck = new List<ULTimeEvent>();
        private ULTimeEvent m_DragTimeEvent = new ULTimeEvent();
        private ULTimeEvent m_InsertFirstTimeEvent = new ULTimeEvent();
        private ULTimeEvent m_InsertLastTimeEvent = new ULTimeEvent();
        private int m_FocusedTimeEventIndex = None;
        private int m_OldFocusedTimeEventIndex = None;
        private int m_SelectedTimeEventIndex = None;
        private int m_OldSelectedTimeEventIndex = None;

        private Point m_ToolTipPoint = new Point(None, None);
        private Point m_ToolTipPointOld = new Point(None, None);

        private long m_LongTime = None;
        private long m_OldLongTime = None;
        private long m_TmpLongTime = None;

        /// <summary>
        /// Time mark taken from ULParam.LocationMark when a strip is pressed. It anchors the fixed
        /// end of an insert drag, and MouseMove reads the moving end from ULParam.LocationMark.
        /// </summary>
        private ULTimeEventMark m_InsertStartEventMark;
        private BufferedGraphicsContext m_GraphicManager;
        private BufferedGraphics m_ManagedBackBuffer;

        private int m_LayoutTimeStripHeight = 1;
        private int m_LayoutTimeStripWidth = 1;
        /// <summary>
        /// Starting value only. The Load handler overwrites it with the left margin plus the button
        /// and label widths, and it is used as the x origin of the strips in the drag arithmetic.
        /// </summary>
        private int m_LayoutStartX = 99;

        private string m_ToolTipText;

        private Point m_MouseLocation;

        private ButtonMode m_ButtonMode = ButtonMode.Unknown;
        private ButtonMode m_OldButtonMode = ButtonMode.Unknown;

        /// <summary>
        /// Last ULParam.ThisTime value seen during an insert drag, so the insert events are rebuilt
        /// only when the time under the pointer changes or the day changes.
        /// </summary>
        private DateTime m_OldTime;

        private int m_MinTimeDelta;
        private readonly int m_LayoutLabelWidth;

        private float m_LayoutDelta;
        private int m_LayoutHeaderPos;
        private int m_LayoutPanelHeight;

        private TimeStrip m_OldTimeStrip;
        private object m_OldSender;

        /// <summary>
        /// Day tags taken from GetTimeStripDay. In MouseMove, tags up to 6 can form a multi-day
        /// range, while tags 7 to 12 always stand alone.
        /// </summary>
        private int m_InsertStartTag = None;
        private int m_OldInsertStartTag = None;
        private int m_InsertStopTag = None;
        private CalendarPeriodType m_InsertStartDay;

        /// <summary>
        /// Which grip of the pressed event is being dragged, taken from TimeStrip.GetGripEnd on
        /// mouse down, together with the x position where the drag began.
        /// </summary>
        private TimeStrip.GripState m_DragEnd;
        private int m_DragStartX;

        /// <summary>
        /// State shared between MouseDown and MouseMove. The drag and insert flags are copied from
        /// the pressed strip and decide which branch MouseMove takes.
        /// </summary>
        private bool m_IsInDragState;
        private bool m_ControlMode;
        private bool m_AltMode;
        private bool m_AltMouseOver;
        private bool m_ShiftMode;
        private bool m_Escaped;
        private bool m_IsInInsertState;
        private bool m_CopyPressed;
        private bool m_InsertPressed;
        private bool m_IsInsideStrip;

        public event GenericEventHandler<TimeTableDataChangedEventArgs> TimeTablesChanged;

        /// <summary>
        /// Hidden from designer serialization, so the name is set only at run time. The setter
        /// calls Invalidate(true) so that child controls such as the label are repainted too. The B
        /// to F properties below work the same way for their labels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayA
        {
            get
            {
                return l_SpecialDayA.Text;
            }
            set
            {
                l_SpecialDayA.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayB
        {
            get
            {
                return l_SpecialDayB.Text;
            }
            set
            {
                l_SpecialDayB.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayC
        {
            get
            {
                return l_SpecialDayC.Text;
            }
            set
            {
                l_SpecialDayC.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayD
        {
            get
            {
                return l_SpecialDayD.Text;
            }
            set
            {
                l_SpecialDayD.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayE
        {
            get
            {
                return l_SpecialDayE.Text;
            }
            set
            {
                l_SpecialDayE.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayF
        {
            get
            {
                return l_SpecialDayF.Text;
            }
            set
            {
                l_SpecialDayF.Text = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// The getter returns the cached layout value. The setter does not write that field
        /// directly but goes through SetTimeStripHeight. TimeStripWidth below works the same way.
        /// </summary>
        int TimeStripHeight
        {
            get
            {
                return m_LayoutTimeStripHeight;
            }
            set
            {
                SetTimeStripHeight(value);
            }
        }

        int TimeStripWidth
        {
            get
            {
                return m_LayoutTimeStripWidth;
            }
            set
            {
                SetTimeStripWidth(value);
            }
        }

        #region Public methods
        /// <summary>
        /// Create event list out of a timetable.
        /// </summary>
        /// <param name="timetablePeriods">A list of UniLock calendar periods.</param>
        public void SetTimetablePeriods(List<TimetablePeriod> timetablePeriods)
        {
            // Replaces all editable events. Each period becomes one CalendarPeriod event built
            // from its begin and end day plus hour and minute, so any seconds in the DateTime
            // values are dropped. An empty list leaves the control with no events.
            m_TimeEvents.Clear();
            foreach (var tp in timetablePeriods)
            {
                var hour = tp.BeginTime.Hour;
                var minute = tp.BeginTime.Minute;
                var startMark = new ULTimeEventMark(tp.BeginDay, hour, minute);
                hour = tp.EndTime.Hour;
                minute = tp.EndTime.Minute;
                var endMark = new ULTimeEventMark(tp.EndDay, hour, minute);
                var ul_event = new ULTimeEvent(startMark, endMark, TimeEventType.CalendarPeriod);
                m_TimeEvents.Add(ul_event);
            }
            // A new dirty-check baseline is created for the loaded data before Distribute and the
            // repaint.
            CreateDirtyCheck();
            Distribute();
            Invalidate(true);
        }

        /// <summary>
        /// Create timetable period list out of ULTimeEvent list.
        /// </summary>
        /// <returns>A list of UniLock timetable periods.</returns>
        public List<TimetablePeriod> GetTimetablePeriods()
        {
            // Builds new TimetablePeriod objects on every call. Only the time-of-day part of
            // BeginTime and EndTime carries meaning, so year 1, month 1, day 1 is used as the
            // date.
            var timetablePeriods = new List<TimetablePeriod>();

            foreach (var ult in m_TimeEvents)
            {
                var timetablePeriod = new TimetablePeriod();

                int h = ult.StartHour;
                int m = ult.StartMinute;
                timetablePeriod.BeginTime = new DateTime(1, 1, 1, h, m, 0);
                timetablePeriod.BeginDay = ult.StartMark.DayType;
                // DateTime cannot hold hour 24, so an event that ends at 24:00 is returned as
                // ending at 23:59. If that period is passed back to SetTimetablePeriods, the event
                // ends at 23:59 and not at 24:00.
                if (ult.StopHour == 24)
                {
                    h = 23;
                    m = 59;
                }
                else
                {
                    h = ult.StopHour;
                    m = ult.StopMinute;
                }
                timetablePeriod.EndTime = new DateTime(1, 1, 1, h, m, 0);
                timetablePeriod.EndDay = ult.StopMark.DayType;
                timetablePeriods.Add(timetablePeriod);
            }
            return timetablePeriods;
        }

        /// <summary>
        /// Copies the given items into the existing m_TimeEvents list instead of replacing the
        /// list. No new dirty-check baseline is taken here; CheckForChanges runs after the redraw
        /// is queued.
        /// </summary>
        public void SetTimeEvents(List<ULTimeEvent> timeEvents)
        {
            m_TimeEvents.Clear();
            m_TimeEvents.AddRange(timeEvents);
            Distribute();
            Invalidate(true);
            CheckForChanges();
        }

        /// <summary>
        /// Returns the control's own list, not a copy. Changes a caller makes to it take effect in
        /// the control without Distribute or Invalidate being called.
        /// </summary>
        public List<ULTimeEvent> GetTimeEvents()
        {
            return m_TimeEvents;
        }

        /// <summary>
        /// Create event list out of exceptions
        /// </summary>
        /// <param name="exceptionPeriods"></param>
        public void SetExceptionPeriods(List<TimetableException> exceptionPeriods)
        {
            // Clear old Exceptions
            for (int a = m_TimeEventsBackground.Count - 1; a >= 0; a--)
            {
                // Iterates backwards so that RemoveAt does not shift items that have not been
                // visited yet.
                if (m_TimeEventsBackground[a].EventType == TimeEventType.Exception)
                {
                    m_TimeEventsBackground.RemoveAt(a);
                }
            }

            // Create new Exceptions
            TimetableWeek tw = new TimetableWeek(DateTime.Now);
            // Only active exception periods are used. Each element of an active period that
            // overlaps the week built from DateTime.Now becomes one Exception background event.
            foreach (var exceptionPeriod in exceptionPeriods)
            {
                if (exceptionPeriod.Active)
                {
                    foreach (var exception in exceptionPeriod.ExceptionContainer.Elements)
                    {
                        if (exception.PeriodBegin < exception.PeriodEnd) //Exceptions can be set accross more than one week. If week is in between the exception then these exceptions will be discarded.
                        {
                            #region Buffered to Range of Week
                            // Overlap test against the half-open week range [Begin, End). An
                            // exception that ends exactly at Begin still counts, but one that
                            // starts exactly at End does not.
                            if (exception.PeriodBegin < tw.End && exception.PeriodEnd >= tw.Begin)
                            {
                                int startDay = 1;
                                int startHour = 0;
                                int startMinute = 0;
                                // If the exception starts before the week, the start is clamped to
                                // day 1 at 00:00. Otherwise the real weekday and time are used.
                                if (exception.PeriodBegin >= tw.Begin)
                                {
                                    startDay = (int)exception.PeriodBegin.DayOfWeek;
                                    startHour = exception.PeriodBegin.Hour;
                                    startMinute = exception.PeriodBegin.Minute;
                                }
                                // DayOfWeek numbers Sunday as 0. Mapping 0 to 7 gives day values 1
                                // to 7 with Sunday last, so a start on a Sunday becomes day 7.
                                CalendarPeriodType startDayType = (CalendarPeriodType)(startDay == 0 ? 7 : startDay);
                                int stopDay = 0;
                                int stopHour = 24;
                                int stopMinute = 0;
                                // If the exception runs to or past the week end, the stop is
                                // clamped to day 0 (which becomes 7) at hour 24. For example, an
                                // exception from the previous Friday to this Wednesday 10:30
                                // becomes day 1 00:00 to day 3 10:30.
                                if (exception.PeriodEnd < tw.End)
                                {
                                    stopDay = (int)exception.PeriodEnd.DayOfWeek;
                                    stopHour = exception.PeriodEnd.Hour;
                                    stopMinute = exception.PeriodEnd.Minute;
                                }
                                CalendarPeriodType stopDayType = (CalendarPeriodType)(stopDay == 0 ? 7 : stopDay);

                                ULTimeEventMark startMark = new ULTimeEventMark(startDayType, startHour, startMinute);
                                ULTimeEventMark stopMark = new ULTimeEventMark(stopDayType, stopHour, stopMinute);
                                ULTimeEvent exceptionTimeEvent = new ULTimeEvent(startMark, stopMark, TimeEventType.Exception);
                                m_TimeEventsBackground.Add(exceptionTimeEvent);
                            }
                            #endregion
                        }
                    }
                }
            }
            CreateDirtyCheck();
            Distribute();
            Invalidate(true);
        }

        /// <summary>
        /// Replaces only the SpecialDay background events. Each special-day period whose resolved
        /// date falls inside the current week becomes one whole-day event.
        /// </summary>
        public void SetSpecialDayPeriods(List<SpecialDayCalendarPeriod> specialDayCalendarPeriods)
        {
            // Clear old special dates
            for (int a = m_TimeEventsBackground.Count - 1; a >= 0; a--)
            {
                if (m_TimeEventsBackground[a].EventType == TimeEventType.SpecialDay)
                {
                    m_TimeEventsBackground.RemoveAt(a);
                }
            }

            // Create new special dates
            TimetableWeek tw = new TimetableWeek(DateTime.Now);
            foreach (var specialDayCalPeriod in specialDayCalendarPeriods)
            {
                // TimetableUtils resolves the period to a concrete date relative to the week built
                // from DateTime.Now. Dates outside [Begin, End) are skipped.
                DateTime rTime = TimetableUtils.GetSpecialDayCalendarPeriodDate(specialDayCalPeriod, tw);
                if (tw.Begin <= rTime && rTime < tw.End)
                {
                    int day = (int)rTime.DayOfWeek;
                    CalendarPeriodType dayType = (CalendarPeriodType)(day == 0 ? 7 : day);

                    // A special day always covers its whole day, from 00:00 to 24:00. A date that
                    // falls on a Sunday has DayOfWeek 0 and becomes day 7.
                    int hour = 0;
                    ULTimeEventMark startMark = new ULTimeEventMark(dayType, hour, 0);
                    hour = 24;
                    ULTimeEventMark stopMark = new ULTimeEventMark(dayType, hour, 0);
                    ULTimeEvent specialDayTimeEvent = new ULTimeEvent(startMark, stopMark, TimeEventType.SpecialDay);
                    m_TimeEventsBackground.Add(specialDayTimeEvent);
                }
            }
            CreateDirtyCheck();
            Distribute();
            Invalidate(true);
        }

        /// <summary>
        /// Unchecks the delete, continuous and fine-tune check boxes, then calls their MouseLeave
        /// handler directly so each box is refreshed as though the pointer had left it. Finally it
        /// applies the same copy/insert button setup as the constructor.
        /// </summary>
        public void ResetButtons()
        {
            cb_Delete.Checked = false;
            cb_Continuous.Checked = false;
            cb_FineTune.Checked = false;

            CheckBoxNN_MouseLeave(cb_Delete, new EventArgs());
            CheckBoxNN_MouseLeave(cb_Continuous, new EventArgs());
            CheckBoxNN_MouseLeave(cb_FineTune, new EventArgs());

            SetCopyInsertButtons(pb_CopyMonday);
        }
        #endregion

        #region UnilockEvents
        /// <summary>
        /// Check to see if table has been changed for a specific user (unit or group), since last saving
        /// </summary>
        /// <returns></returns>
        public bool IsTableDirty()
        {
            // Compares against the baseline in m_TimeEventsDirtyCheck. A different count means
            // dirty. Otherwise events are compared pairwise in order with ==, so the same events
            // in a different order also count as dirty, and two empty lists count as clean.
            var result = false;

            if (m_TimeEvents.Count != m_TimeEventsDirtyCheck.Count)
            {
                result = true;
            }
            else
            {
                for (int a = 0; a < m_TimeEvents.Count; a++)
                {
                    var te1 = m_TimeEvents[a];
                    var te2 = m_TimeEventsDirtyCheck[a];
                    if (!(te1 == te2))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while painting is traced, and the back buffer is not rendered for that
            // paint.
            try
            {
                // graphics of buffered background
                var graphicsBack = m_ManagedBackBuffer.Graphics;
                var backColor = BackColor;
                // When the control is transparent, the parent's color is used. If the parent is
                // also transparent, the system control color is used.
                if (BackColor == Color.Transparent)
                {
                    backColor = Parent.BackColor;
                    if (backColor == Color.Transparent)
                    {
                        backColor = SystemColors.Control;
                    }
                }
                // The using block disposes the ULSolidBrush after the fill. The fill covers the
                // same Width + 1 by Height + 1 area as the buffer limit set in the constructor.
                using (var brush = new ULSolidBrush())
                    graphicsBack.FillRectangle(brush.Get(backColor), new RectangleF(0, 0, Width + 1, Height + 1));

                // Rule is the grey strip that defines the horizontal timeline for events
                DrawRuler(graphicsBack);

                // Days labels is the labels with name of day that defines the vertical timelines
                DrawLabels(graphicsBack);

                // Layers are drawn in order (background, ruler, labels, then the content drawn by
                // DoPaint), so later layers appear on top. Render then copies the finished frame
                // to the screen in one step.
                DoPaint(graphicsBack);
                m_ManagedBackBuffer.Render(e.Graphics);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"TimeTableControl::OnPaint  Exception  {0}", ex.ToString());
            }
        }

        #endregion

        #region MemoryCleanup
        /// <summary>
        /// Runs on Application.ApplicationExit. The buffer is null here if InitializeGraphicManager
        /// returned false in the constructor, so it is disposed only when it was allocated.
        /// </summary>
        private void MemoryCleanup(object sender, EventArgs e)
        {
            if (m_ManagedBackBuffer != null)
            {
                m_ManagedBackBuffer.Dispose();
            }
        }
        #endregion

        #region Load layout
        private void TimeTableControl_Load(object sender, EventArgs e)
        {
            // Separate components and put into proper dictionary
            for (int a = 0; a < Controls.Count; a++)
            {
                // Only direct children are examined, and the type test uses exact type equality,
                // so subclasses such as UnilockToolTip are not sorted into any dictionary.
                // Dictionary.Add throws if two controls of the same kind share a key.
                var control = Controls[a];
                if (control.GetType() == typeof(TimeStrip))
                {
                    m_TimeStrips.Add(GetTagValue(control), control as TimeStrip);
                }
                else if (control.GetType() == typeof(Label))
                {
                    m_Labels.Add(GetTagValue(control), control as Label);
                }
                else if (control.GetType() == typeof(PictureBox))
                {
                    int tagValue = GetTagValue(control);
                    // Picture boxes go into the copy or insert set according to the Tag masks,
                    // with insert keys reduced to their lower nibble.
                    if ((tagValue & InsertButtonsDayUpperMask) > 0)
                    {
                        m_PictureBoxesInsert.Add(tagValue & InsertButtonsDayLowerMask, control as PictureBox);
                    }
                    else
                    {
                        m_PictureBoxesCopy.Add(tagValue, control as PictureBox);
                    }
                }
            }

            // Sets the x origin of the time strips: a 2-pixel left margin, plus the copy button,
            // paste button and Monday label widths, plus 5.
            m_LayoutStartX = LayoutLeftX + pb_CopyMonday.Width + pb_PasteMonday.Width + l_Monday.Width + 5;
        }
        #endregion
        #region Mouse methods
        private void TimeTableControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only presses on a TimeStrip child are handled. Presses on the control itself or on
            // other children leave the drag and insert state untouched.
            m_MouseLocation = new Point(e.X, e.Y);

            if (!sender.Equals(this) && sender.GetType() == typeof(TimeStrip))                
            {
                var timeStrip = ((TimeStrip)sender);
                m_FocusedTimeStripDay = GetTagValue(timeStrip);
                // The hit test runs while the point is still in the strip's own coordinates. The
                // point is then converted through screen coordinates into this control's
                // coordinates, which GetTimeStripDay expects.
                TimeStripHitTest(m_MouseLocation, timeStrip);

                m_MouseLocation = ((Control)sender).PointToScreen(m_MouseLocation);
                m_MouseLocation = PointToClient(m_MouseLocation);

                m_OldInsertStartTag = m_InsertStartTag = GetTimeStripDay(m_MouseLocation);
                m_InsertStartDay = timeStrip.GetCurrentDay();

                // The index left in m_FocusedTimeEventIndex after the hit test becomes the
                // selected event, and it also becomes the old focus, so the next focus change is
                // measured from here.
                m_SelectedTimeEventIndex = m_OldFocusedTimeEventIndex = m_FocusedTimeEventIndex;

                m_IsInDragState = timeStrip.IsInDragState;
                if (m_IsInDragState)
                {
                    StartDragState();
                    // Pixels per minute over the 1440 minutes of a day. For example, a 721-pixel
                    // strip gives 0.5, and a press 100 pixels from the strip origin stores
                    // (int)(0.5 * (100.25 / 0.5)) = 100 plus the origin.
                    var pixelPerMinuteUiDelta = (m_LayoutTimeStripWidth - 1) / 1440f;
                    m_DragStartX = m_MouseLocation.X - m_LayoutStartX;
                    m_DragStartX = (int)(pixelPerMinuteUiDelta * ((m_DragStartX + (pixelPerMinuteUiDelta / 2)) / pixelPerMinuteUiDelta)) + m_LayoutStartX;
                }

                m_DragEnd = timeStrip.GetGripEnd();
                m_IsInInsertState = timeStrip.IsInInsertState;
                // The time mark under the pointer at the press is kept as the fixed end of an
                // insert drag.
                m_InsertStartEventMark = ULParam.LocationMark;

                // Remembered so that later moves over the control or a tooltip can still work on
                // this strip after the pointer leaves it.
                m_OldTimeStrip = timeStrip;
                if (m_IsInInsertState)
                {
                    StartInsertState(m_OldTimeStrip);
                    SetSelectEvent();
                }
                // Distribute and the repaint run only when the press changed the selected event.
                if (m_SelectedTimeEventIndex != m_OldSelectedTimeEventIndex)
                {
                    Distribute();
                    m_OldSelectedTimeEventIndex = m_SelectedTimeEventIndex;
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Called for moves over the strips, the buttons, the labels, the tooltips and the control
        /// itself. The sender's exact type decides which branch runs, and the button mode is reset
        /// on every move.
        /// </summary>
        private void TimeTableControl_MouseMove(object sender, MouseEventArgs e)
        {
            m_MouseLocation = new Point(e.X, e.Y);
            bool changeHit = false;
            bool insertHit = false;

            // Set default button focus mode
            m_ButtonMode = ButtonMode.Unknown;

            // The strip branch also runs after the pointer has left the strips, as long as a strip
            // was pressed earlier. In that case timeStrip falls back to m_OldTimeStrip, which can
            // still be null.
            if (sender.GetType() == typeof(TimeStrip) || m_OldTimeStrip != null || sender.GetType() == typeof(UnilockToolTip))
            {
                var timeStrip = sender.GetType() == typeof(TimeStrip) ? ((TimeStrip)sender) : m_OldTimeStrip;

                if (m_IsInDragState)
                {
                    m_MouseLocation = ((Control)sender).PointToScreen(m_MouseLocation);
                    m_MouseLocation = PointToClient(m_MouseLocation);
                    // During a drag, only the dragged event is fetched from the strip. The
                    // null-conditional leaves it null when no strip is known.
                    m_DragTimeEvent = timeStrip?.GetDragEvent();
                }
                else if (m_IsInInsertState)
                {
                    changeHit = TimeStripHitTest(m_MouseLocation, timeStrip);
                    m_MouseLocation = ((Control)sender).PointToScreen(m_MouseLocation);
                    m_MouseLocation = PointToClient(m_MouseLocation);
                    m_InsertStopTag = GetTimeStripDay(m_MouseLocation);

                    // The insert events are rebuilt only when the time under the pointer or the
                    // day under the pointer has changed since the last rebuild.
                    if (m_OldTime != ULParam.ThisTime || m_OldInsertStartTag != m_InsertStopTag)
                    {
                        // An insert that started outside the tag range 0 to 12 builds nothing,
                        // although the change tracking below is still updated.
                        if (m_InsertStartTag > None && m_InsertStartTag < 13)
                        {
                            // Weekday tags form a range clamped to 6. For example, a start at 2
                            // with the pointer at 5 gives 2 to 5, a start at 3 with the pointer at
                            // 9 gives 3 to 6, and a start at 8 gives only 8.
                            var startTag = m_InsertStartTag > 6 ? m_InsertStartTag : Math.Min(m_InsertStopTag, m_InsertStartTag);
                            var stopTag = startTag > 6 ? startTag : Math.Min(Math.Max(m_InsertStopTag, m_InsertStartTag), 6);
                            m_TimeEventsInsert.Clear();
                            for (int day = startTag; day <= stopTag; day++)
                            {
                                // For each day, only the first strip whose StartDay to StopDay
                                // range contains it receives an event, because the loop breaks
                                // after adding one.
                                foreach (var timeStrip_ in m_TimeStrips.Values)
                                {                                    
                                    if (day >= timeStrip_.StartDay && day <= timeStrip_.StopDay)
                                    {
                                        ULTimeEventMark startMark, stopMark;
                                        CalendarPeriodType type;
                                        // With Control held, each event runs from the start day
                                        // and time to the strip's current day at the pointer's
                                        // time. When the start day is a weekday (1 to 7), that day
                                        // type is clamped to Monday through Sunday.
                                        if (m_ControlMode)
                                        {
                                            type = timeStrip_.GetCurrentDay();
                                            if ((int)m_InsertStartDay >= 1 && (int)m_InsertStartDay <= 7)
                                            {
                                                if ((int)type < 1)
                                                {
                                                    type = CalendarPeriodType.Monday;
                                                }
                                                else if ((int)type > 7)
                                                {
                                                    type = CalendarPeriodType.Sunday;
                                                }
                                            }
                                            startMark = new ULTimeEventMark(m_InsertStartDay, m_InsertStartEventMark.Hour, m_InsertStartEventMark.Minute);
                                            stopMark = new ULTimeEventMark(type, ULParam.LocationMark.Hour, ULParam.LocationMark.Minute);
                                        }
                                        else
                                        {
                                            // Without Control, every day in the range gets the
                                            // same span, from the anchor time to the pointer time,
                                            // on its own day.
                                            type = ULTimeEventMark.GetDayType(day);
                                            startMark = new ULTimeEventMark(type, m_InsertStartEventMark.Hour, m_InsertStartEventMark.Minute);
                                            stopMark = new ULTimeEventMark(type, ULParam.LocationMark.Hour, ULParam.LocationMark.Minute);
                                        }

                                        // Swapping makes a leftward drag give the same event as a
                                        // rightward one, with start no later than stop.
                                        if (startMark > stopMark)
                                        {
                                            var tmpMark = startMark;
                                            startMark = stopMark;
                                            stopMark = tmpMark;
                                        }

                                        ULTimeEvent ul_event = new ULTimeEvent(startMark, stopMark, TimeEventType.CalendarPeriod)
                                        {
                                            PixelWidth = timeStrip_.Width
                                        };
                                        // The event is given the strip's width in pixels and added
                                        // with the ControlBar type. The events for the first and
                                        // last day of the range are remembered separately.
                                        AddEvent(ul_event, false, TimeEventType.ControlBar);
                                        insertHit = true;

                                        if (day == startTag)
                                        {
                                            m_InsertFirstTimeEvent = ul_event;
                                        }

                                        if (day == stopTag)
                                        {
                                            m_InsertLastTimeEvent = ul_event;
                                        }
                                        break;
                                    }
                                }
                            }
                            // Distribute runs once after all days are added, and only if at least
                            // one event was created.
                            if (insertHit)
                            {
                                Distribute();
                            }
                        }
                        // Records the time and day just processed, so the next move is compared
                        // against them.
                        m_OldTime = ULParam.ThisTime;
                        m_OldInsertStartTag = m_InsertStopTag;
                    }
                }
                else
                {
                    // Outside drag and insert, only the hover hit test runs. It runs on
                    // strip-local coordinates before the point is converted.
                    if (timeStrip != null)
                    {
                        changeHit = TimeStripHitTest(m_MouseLocation, timeStrip);
                    }
                    m_MouseLocation = ((Control)sender).PointToScreen(m_MouseLocation);
                    m_MouseLocation = PointToClient(m_MouseLocation);
                }
            }
            else if (sender.GetType() == typeof(PictureBox))
            {
                // Same Tag split as in the Load handler: a set bit in the upper nibble means a
                // paste button, otherwise a copy button.
                int tagValue = GetTagValue((PictureBox)sender);
                m_ButtonMode = (tagValue & InsertButtonsDayUpperMask) > 0 ? ButtonMode.Paste : ButtonMode.Copy;
            }
            else if (sender.GetType() == typeof(Label))
            {
                m_ButtonMode = ButtonMode.Insert;
            }
            else if (sender.Equals(this))
            {
                if (m_IsInDragState)
                {
                    m_MouseLocation = ((Control)sender).PointToScreen(m_MouseLocation);
                    m_MouseLocation = PointToClient(m_MouseLocation);
                }

                // The hand cursor is shown over the copy/paste/label column, from the Monday copy
                // button to the right edge of the Monday label, but only while a day is focused.
                if (m_MouseLocation.X >= pb_CopyMonday.Location.X &&
                    m_MouseLocation.X <= l_Monday.Location.X + l_Monday.Width && m_FocusedDay >= 0)
                {
                    Cursor.Current = Cursors.Hand;
                }
                else
                {
                    // These rectangles cover the weekday row and the block of six special-day
                    // rows, each from the copy button to the right edge of its strip plus one
                    // pixel. Outside both, the focused event is cleared.
                    var rc = new Rectangle(pb_CopyMonday.Location.X, pb_CopyMonday.Location.Y,
                        ts_Week.Location.X + ts_Week.Width - pb_CopyMonday.Location.X + 1, ts_Week.Height + 1);
                    if (!rc.Contains(m_MouseLocation))
                    {
                        rc = new Rectangle(pb_CopySpecialDayA.Location.X, pb_CopySpecialDayA.Location.Y,
                            ts_SpecialDayA.Location.X + ts_SpecialDayA.Width - pb_CopySpecialDayA.Location.X + 1,
                            ts_SpecialDayF.Location.Y + ts_SpecialDayF.Height - pb_CopySpecialDayA.Location.Y + 1);
                        if (!rc.Contains(m_MouseLocation))
                        {
                            // SetFocusEvent runs only when the focus actually changes, not on
                            // every move through empty space.
                            m_FocusedTimeEventIndex = None;
                            if (m_OldFocusedTimeEventIndex != m_FocusedTimeEventIndex)
                            {
                                SetFocusEvent();
                                m_OldFocusedTimeEventIndex = m_FocusedTimeEventIndex;
                            }
                        }
                    }
                }

                // Over the control itself, the button mode comes from GetButtonMode at the
                // converted pointer position.
                m_ButtonMode = GetButtonMode(m_MouseLocation);
            }

            // The single | evaluates CheckChanged on every move, even when a hit has already
            // decided that a repaint is needed. Distribute is repeated here only for hover hits,
            // because the insert path has already run it.
            if (CheckChanged(sender) | changeHit | insertHit)
            {
                if (changeHit)
                {
                    Distribute();
                }
                Invalidate(true);
            }
        }
        #endregion
    }
}
