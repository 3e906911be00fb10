/*
 * Provides a WinForms control for editing a weekly security-level timetable, with one wide week
 * strip and six special-day strips (DayStrip controls) that all show the shared, sorted list
 * m_LevelEvents of ULLevelEvent change points. Callers load data with SetSecurityLevelPeriods or
 * SetLevelEvents and read it back with GetSecurityLevelPeriods or GetLevelEvents, while exception
 * and special-day periods become background events. Every edit runs the same cycle: AddEvent
 * changes m_LevelEvents, Distribute pushes the list into each strip, Collect rebuilds it from the
 * strips, and CheckForChanges compares it with a snapshot and raises SecurityLevelsChanged. Child
 * controls are found by their Tag in the Load handler, and all of their mouse moves funnel into
 * SecurityLevelsControl_MouseMove, which tracks the focused day, the button mode and the tooltips.
 * Painting goes into a BufferedGraphics back buffer that is copied to the screen at the end of
 * OnPaint.
 */
namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Common.UnilockControls.DrawingTools;
    using Syvoto.UniLock.Common.UnilockControls.Properties;
    using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
    using Syvoto.SharedLibrary.Winforms;

    [Description("User control for drawing security level tables")]
    public class SecurityLevelsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// A single argument object is reused for every SecurityLevelsChanged event;
        /// CheckForChanges overwrites its IsDirty and NoOfData each time before firing.
        /// </summary>
        private readonly SecurityLevelDataChangedEventArgs m_SecurityLevelDataChanged
            = new SecurityLevelDataChangedEventArgs();

        /// <summary>
        /// Lower bound for the strip width: SetDayStripWidth clamps to it, and
        /// CalculateDayStripWidth falls back to it when the width is not above it.
        /// </summary>
        private const int MinDayStripWidth = 97;

        /// <summary>
        /// Lower bound for the strip height, used by SetDayStripHeight and CalculateDayStripHeight
        /// in the same way as the width minimum.
        /// </summary>
        private const int MinDayStripHeight = 73;

        /// <summary>
        /// Left edge of the strip layout. LayoutControls places strips and header buttons from
        /// here, and DoPaint draws its borders from here.
        /// </summary>
        private const int LayoutStartX = 40;

        /// <summary>
        /// Top reference of the layout: the week strip sits two pixels below it, and its header row
        /// sits above it.
        /// </summary>
        private const int LayoutStartY = 34;

        /// <summary>
        /// Horizontal gap between neighbouring special-day strips in the second row; each special
        /// column advances by strip width plus this gap.
        /// </summary>
        private const int LayoutDividerX = 16;

        /// <summary>
        /// Vertical gap between the bottom of the week strip and the second row of special-day
        /// strips.
        /// </summary>
        private const int LayoutDividerY = 60;

        /// <summary>
        /// Border width added or removed in size and position sums so that neighbouring strips
        /// share a one-pixel edge.
        /// </summary>
        private const int LayoutBorderWidth = 1;

        /// <summary>
        /// Insert buttons carry tag 16 plus the day number, so a non-zero upper nibble marks an
        /// insert button; for example, tag 18 (0x12) tests non-zero here.
        /// </summary>
        private const int InsertButtonsDayUpperMask = 0xF0;

        /// <summary>
        /// Extracts the day number from an insert-button tag: 18 &amp; 0x0F gives 2, the same key
        /// as the Wednesday label and copy button.
        /// </summary>
        private const int InsertButtonsDayLowerMask = 0x0F;

        /// <summary>
        /// Sentinel for "no day" and "no focused event" in the focus fields and index comparisons.
        /// </summary>
        private const int None = -1;

        /// <summary>
        /// The buffered-graphics manager is obtained once by InitializeGraphicManager and reused
        /// for every back-buffer allocation.
        /// </summary>
        private BufferedGraphicsContext m_GraphicManager;

        /// <summary>
        /// Back buffer that OnPaint and every Draw method paint into. It is disposed and
        /// reallocated on each resize, and disposed again when the application exits.
        /// </summary>
        private BufferedGraphics m_ManagedBackBuffer;

        /// <summary>
        /// Colour made transparent in the copy and insert button bitmaps so that their BackColor
        /// highlight shows through.
        /// </summary>
        private readonly Color m_ColorTransparent = Color.FromKnownColor(KnownColor.Control);

        private readonly Color m_ColorExceptionTop = Color.FromArgb(225, 230, 230, 255);

        private readonly Color m_ColorExceptionBottom = Color.FromArgb(225, 150, 150, 230);

        private readonly Color m_ColorSpecialDayTop = Color.FromArgb(160, 210, 245, 210);

        private readonly Color m_ColorSpecialDayBottom = Color.FromArgb(160, 0, 220, 0);

        private readonly Color m_ColorLabelBackground = SystemColors.ControlLight;

        /// <summary>
        /// Tooltip font shared by utt_FocusStartTime and utt_Message, assigned in the constructor.
        /// </summary>
        private readonly Font m_FontToolTip = new Font("Tahoma", 8.25F);

        /// <summary>
        /// Text for the start-time tooltip, rebuilt in OnPaint from the hovered event or from the
        /// time under the mouse.
        /// </summary>
        private string m_ToolTipText;

        /// <summary>
        /// Day strips keyed by Tag: 0 for the week strip and 7 to 12 for the special days, filled
        /// in the Load handler.
        /// </summary>
        private readonly Dictionary<int, DayStrip> m_DayStrips = new Dictionary<int, DayStrip>();

        /// <summary>
        /// Header labels keyed by Tag 0 to 12. Their keys also drive the loops in GetControlDay and
        /// GetButtonMode, which index the two picture-box dictionaries with the same keys.
        /// </summary>
        private readonly Dictionary<int, Label> m_Labels = new Dictionary<int, Label>();

        /// <summary>
        /// Copy buttons keyed by day 0 to 12; the picture box named as the source in
        /// SetCopyInsertButtons sets m_ActiveDay.
        /// </summary>
        private readonly Dictionary<int, PictureBox> m_PictureBoxesCopy = new Dictionary<int, PictureBox>();

        /// <summary>
        /// Insert buttons keyed by day, meaning their tag masked with InsertButtonsDayLowerMask, so
        /// each one shares its key with the matching label and copy button.
        /// </summary>
        private readonly Dictionary<int, PictureBox> m_PictureBoxesInsert = new Dictionary<int, PictureBox>();

        /// <summary>
        /// Background ranges shown behind the levels: exception periods and special days, each type
        /// replaced as a whole by its Set method.
        /// </summary>
        private readonly List<ULTimeEvent> m_TimeEventsBackground = new List<ULTimeEvent>();

        /// <summary>
        /// Which header part the mouse is over, recomputed on every move and used by DoPaint to
        /// pick the highlight rectangle and colours.
        /// </summary>
        private ButtonMode m_ButtonMode;

        /// <summary>
        /// Button mode at the last repaint; a difference from m_ButtonMode makes MouseMove repaint.
        /// </summary>
        private ButtonMode m_OldButtonMode;

        /// <summary>
        /// Tag of the last DayStrip the mouse moved over. It is only set in MouseMove's DayStrip
        /// branch, so it keeps its value after the mouse leaves the strip.
        /// </summary>
        private int m_FocusedDayStripDay = -1;

        /// <summary>
        /// Day whose copy button was chosen last; InsertClicked copies that day's change points,
        /// and -1 disables inserting.
        /// </summary>
        private int m_ActiveDay = -1;

        /// <summary>
        /// Day under the mouse as found by GetFocusedDay; DoPaint highlights its header, and
        /// OnPaint shows the start-time tooltip only while it is set.
        /// </summary>
        private int m_FocusedDay = -1;

        /// <summary>
        /// Focused day at the last repaint, compared in MouseMove.
        /// </summary>
        private int m_OldFocusedDay = -1;

        /// <summary>
        /// Result of the last IsTableDirty check; SetSecurityLevelPeriods resets it after taking a
        /// new snapshot.
        /// </summary>
        private bool m_IsDirty;

        /// <summary>
        /// True while a copy button is held down, so DoPaint draws the pressed colour.
        /// </summary>
        private bool m_CopyPressed;

        /// <summary>
        /// True while an insert button or a label is held down.
        /// </summary>
        private bool m_InsertPressed;

        /// <summary>
        /// Set on a left press over a strip that has a focused event; while it is set, every mouse
        /// move repaints so the dragged point follows the cursor.
        /// </summary>
        private bool m_IsInDragState;
        /// <summary>
        /// True when the mouse is over the start-time tooltip; this forces a repaint and hides the
        /// level tooltip.
        /// </summary>
        private bool m_Overlap;
        /// <summary>
        /// Tracks whether the context menu is showing, so a second right-click closes it instead of
        /// reopening it.
        /// </summary>
        private bool m_MenuOpen;
        /// <summary>
        /// Fine-tune mode, mirrored from cb_FineTune or from the held Alt key and copied into every
        /// strip's AltMode.
        /// </summary>
        private bool m_AltMode;
        /// <summary>
        /// Selects the highlighted variants of the fine-tune images in the key handlers.
        /// </summary>
        private bool m_AltMouseOver;
        /// <summary>
        /// Set by a right-click on a child control. The next strip MouseLeave then keeps the
        /// strip's focus index, so the context-menu commands still see the focused event.
        /// </summary>
        private bool m_IsRemove;

        /// <summary>
        /// The edited timetable: change points sorted by StartMark with at most 32 entries
        /// (AddEvent enforces the limit). GetLevelEvents hands out this same list.
        /// </summary>
        private List<ULLevelEvent> m_LevelEvents = new List<ULLevelEvent>();

        /// <summary>
        /// Scratch list that InsertClicked fills with the retargeted copies of the source day's
        /// events.
        /// </summary>
        private List<ULLevelEvent> m_LevelEventsInsert = new List<ULLevelEvent>();

        /// <summary>
        /// Snapshot taken by CreateDirtyCheck; IsTableDirty compares m_LevelEvents against it.
        /// </summary>
        private List<ULLevelEvent> m_LevelEventsDirtyCheck = new List<ULLevelEvent>();

        /// <summary>
        /// Event under the mouse in the focused strip. It and the fields below it are compared with
        /// their Old twins in MouseMove to decide on a repaint.
        /// </summary>
        private ULLevelEvent m_ActiveLevelEvent = new ULLevelEvent();
        private ULLevelEvent m_OldActiveLevelEvent = new ULLevelEvent();
        private int m_FocusedLevelEventIndex = None;
        private int m_OldFocusedLevelEventIndex = None;

        /// <summary>
        /// Screen position of the start-time tooltip, computed in OnPaint from the mouse position.
        /// </summary>
        private Point m_ToolTipPoint = new Point(-1, -1);

        /// <summary>
        /// Mouse position in this control's client coordinates, whichever child raised the move.
        /// </summary>
        private Point m_MouseLocation = new Point(-1, -1);

        /// <summary>
        /// Last handled mouse position; a move to the same point is ignored.
        /// </summary>
        private Point m_OldMouseLocation = new Point(-1, -1);

        /// <summary>
        /// Formatted ULParam.LocationMark at the last repaint, so the tooltip refreshes when the
        /// time under the cursor changes.
        /// </summary>
        private string m_OldTimeString = "";

        /// <summary>
        /// Snapped strip height. The setter clamps it to the range 73 to 303 and rounds it down to
        /// a multiple of 18 plus the border.
        /// </summary>
        private int m_LayoutDayStripHeight = 1;

        /// <summary>
        /// Snapped strip width. The setter clamps it to the range 97 to 193 and rounds it down to a
        /// multiple of 12 plus the border.
        /// </summary>
        private int m_LayoutDayStripWidth = 1;

        /// <summary>
        /// Mouse Y over a strip at the last repaint; vertical moves over a strip therefore always
        /// repaint.
        /// </summary>
        private int m_OldYPos = -1;

        /// <summary>
        /// Hover area of the week strip's left level ruler, returned by DrawRuler in OnPaint;
        /// MouseMove shows the level tooltip while the mouse is inside it.
        /// </summary>
        private Rectangle m_Area1 = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Hover area of the week strip's right level ruler.
        /// </summary>
        private Rectangle m_Area2 = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Hover area of the left ruler of the first special-day strip.
        /// </summary>
        private Rectangle m_Area3 = new Rectangle(-1, -1, -1, -1);
        
        /// <summary>
        /// Hover area of the right ruler of the last special-day strip.
        /// </summary>
        private Rectangle m_Area4 = new Rectangle(-1, -1, -1, -1);

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the child controls, sets localized day names, allocates the first back buffer and
        /// sets up the tooltips. Child-control lookups need the Load handler, which runs later.
        /// </summary>
        public SecurityLevelsControl()
        {
            // The culture is set before the labels are filled, so ULCulture.DayName returns names
            // in that culture.
            ULCulture.Set();

            InitializeComponent();

            // The culture's day names replace the two-letter texts set in InitializeComponent.
            l_Monday.Text = ULCulture.DayName(DayOfWeek.Monday);
            l_Tuesday.Text = ULCulture.DayName(DayOfWeek.Tuesday);
            l_Wednesday.Text = ULCulture.DayName(DayOfWeek.Wednesday);
            l_Thursday.Text = ULCulture.DayName(DayOfWeek.Thursday);
            l_Friday.Text = ULCulture.DayName(DayOfWeek.Friday);
            l_Saturday.Text = ULCulture.DayName(DayOfWeek.Saturday);
            l_Sunday.Text = ULCulture.DayName(DayOfWeek.Sunday);

            // The buffer is sized one pixel beyond the control so the fill in OnPaint, which uses
            // Width + 1 and Height + 1, stays inside it.
            if (InitializeGraphicManager())
            {
                m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
                m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
            }

            // Automatic redraw on resize is turned off; the Resize handler repaints itself, and
            // only when the snapped strip size changed.
            SetStyle(ControlStyles.ResizeRedraw, false);
            // Ties disposal of the back buffer to application exit as well as to the resize path.
            Application.ApplicationExit += MemoryCleanup;

            // With painting done in WM_PAINT and an empty OnPaintBackground, the whole control is
            // drawn once into the back buffer and copied out, with no separate erase.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            SetCopyInsertButtons(pb_CopyMonday);
            // Start position only; OnPaint moves this tooltip next to the cursor before showing
            // it.
            utt_FocusStartTime.Location = new Point(10, 200);
            utt_FocusStartTime.ToolTipFont = m_FontToolTip;
            utt_FocusStartTime.SizeMode = ToolTipSizeMode.Text;

            utt_Message.ToolTipFont = m_FontToolTip;
            utt_Message.SizeMode = ToolTipSizeMode.Text;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised asynchronously by CheckForChanges after every edit cycle, whether or not the
        /// table differs from the snapshot.
        /// </summary>
        public event GenericEventHandler<SecurityLevelDataChangedEventArgs> SecurityLevelsChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Each special-day name setter writes the label and invalidates the control. DayName reads
        /// these properties back, so DoPaint keeps writing the same names into the labels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayA
        {
            get { return l_SpecialDayA.Text; }

            set
            {
                l_SpecialDayA.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayB
        {
            get { return l_SpecialDayB.Text; }

            set
            {
                l_SpecialDayB.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayC
        {
            get { return l_SpecialDayC.Text; }

            set
            {
                l_SpecialDayC.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayD
        {
            get { return l_SpecialDayD.Text; }

            set
            {
                l_SpecialDayD.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayE
        {
            get { return l_SpecialDayE.Text; }

            set
            {
                l_SpecialDayE.Text = value;
                Invalidate(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameSpecialDayF
        {
            get { return l_SpecialDayF.Text; }

            set
            {
                l_SpecialDayF.Text = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Reading returns the snapped value; writing clamps and snaps through SetDayStripWidth, so
        /// the value read back can be smaller than the value written.
        /// </summary>
        private int DayStripWidth
        {
            get { return m_LayoutDayStripWidth; }

            set { SetDayStripWidth(value); }
        }

        /// <summary>
        /// Reading returns the snapped value; writing clamps and snaps through SetDayStripHeight.
        /// </summary>
        private int DayStripHeight
        {
            get { return m_LayoutDayStripHeight; }

            set { SetDayStripHeight(value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces the table with the given periods, each turned into a change point at its day,
        /// hour and minute. Once 32 events are held, each further period shows the capacity warning
        /// and is dropped. The result becomes the new clean snapshot, and no change event is
        /// raised.
        /// </summary>
        public void SetSecurityLevelPeriods(List<SecurityTimetableLevel> securityLevelPeriods)
        {
            int hour;
            int minute;

            // Cleared in place, because AddEvent works on this same list object.
            m_LevelEvents.Clear();
            foreach (var securityLevelPeriod in securityLevelPeriods)
            {
                hour = securityLevelPeriod.Time.Hour;
                minute = securityLevelPeriod.Time.Minute;

                ULLevelEvent levelEvent
                    = new ULLevelEvent(new ULTimeEventMark(securityLevelPeriod.Day, hour, minute),
                                       securityLevelPeriod.SecurityLevel);

                // Each call inserts at the sorted position, so the order of the input list does
                // not matter.
                AddEvent(levelEvent, false, Common.Types.TimeEventType.SecurityLevelTable);
            }

            // Distribute must run first because Collect rebuilds the list from the strips. Before
            // Load there are no strips, so Collect returns early and leaves the list as AddEvent
            // built it.
            Distribute();
            Collect();

            // The snapshot is taken after the strip round-trip, so a later IsTableDirty compares
            // like with like.
            CreateDirtyCheck();
            m_IsDirty = false;

            Invalidate(true);
        }

        /// <summary>
        /// Converts each change point into a SecurityTimetableLevel on the fixed date 1753-01-01,
        /// where only the time of day carries meaning. A start hour above 23 (a 24:00 mark) is
        /// either dropped or saved as 23:59.
        /// </summary>
        public List<SecurityTimetableLevel> GetSecurityLevelPeriods()
        {
            List<SecurityTimetableLevel> result = new List<SecurityTimetableLevel>();

            foreach (ULLevelEvent levelEvent in m_LevelEvents)
            {
                SecurityTimetableLevel securityTimetableLevel = new SecurityTimetableLevel();

                bool add = true;

                if (levelEvent.StartHour <= 23)
                {
                    // Hours 0 to 23 map straight to a time; for example, a start at 17:30 becomes
                    // 1753-01-01 17:30:00.
                    securityTimetableLevel.Time = new DateTime(1753, 1, 1, levelEvent.StartHour, levelEvent.StartMinute, 0);
                }
                else
                {
                    // The test reads the list's first event, not the current one: when that first
                    // event starts on day 0 at hour 0, every 24:00 event is left out of the
                    // result.
                    if (m_LevelEvents[0].StartDay == 0 && m_LevelEvents[0].StartHour == 00)
                    {
                        add = false;
                    }
                    else
                    {
                        // A 24:00 mark cannot be a DateTime hour, so it is stored as 23:59.
                        securityTimetableLevel.Time = new DateTime(1753, 1, 1, 23, 59, 0);
                    }
                }

                securityTimetableLevel.Day = levelEvent.StartMark.DayType;
                securityTimetableLevel.SecurityLevel = levelEvent.SecurityLevel;

                if (add)
                {
                    result.Add(securityTimetableLevel);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads events without resetting the snapshot. It stops at the first event AddEvent
        /// rejects (the 33rd), then round-trips through the strips and raises SecurityLevelsChanged
        /// with the dirty state measured against the previous snapshot.
        /// </summary>
        public void SetLevelEvents(List<ULLevelEvent> levelEvents)
        {
            m_LevelEvents.Clear();
            foreach (var levelEvent in levelEvents)
            {
                if (!AddEvent(levelEvent, false, Common.Types.TimeEventType.SecurityLevelTable))
                {
                    break;
                }
            }

            Distribute();
            Collect();
            CheckForChanges();
            Invalidate(true);
        }

        /// <summary>
        /// Returns the internal list itself, not a copy; later edits in the control show up in it,
        /// and changes made by the caller affect the control.
        /// </summary>
        public List<ULLevelEvent> GetLevelEvents()
        {
            return m_LevelEvents;
        }

        /// <summary>
        /// Replaces all exception background ranges with the active exception elements that overlap
        /// the current week, clipped to that week. Days are numbered Monday 1 to Sunday 7, and hour
        /// 24 marks the end of a day. Level events are not touched, so only Distribute runs.
        /// </summary>
        public void SetExceptionPeriods(List<TimetableException> exceptionPeriods)
        {
            TimetableWeek timetableWeek;

            // Remove old Exception ranges
            for (int i = m_TimeEventsBackground.Count - 1; i >= 0; i--)
            {
                if (m_TimeEventsBackground[i].EventType == Common.Types.TimeEventType.TimetableException)
                {
                    m_TimeEventsBackground.RemoveAt(i);
                }
            }

            // The week containing the current time is the window against which all periods are
            // clipped.
            timetableWeek = new TimetableWeek(DateTime.Now);
            foreach (TimetableException timetableException in exceptionPeriods)
            {
                if (timetableException.Active)
                {
                    foreach (dbException exception in timetableException.ExceptionContainer.Elements)
                    {
                        // Keeps only non-empty elements that start before the week ends and end at
                        // or after its start.
                        if (exception.PeriodBegin < exception.PeriodEnd && exception.PeriodBegin < timetableWeek.End
                            && exception.PeriodEnd >= timetableWeek.Begin)
                        {
                            int day = 1;
                            int beginHour = 0;
                            int beginMinute = 0;
                            // A period starting before the week keeps the default Monday 00:00;
                            // otherwise its own weekday and time are used.
                            if (exception.PeriodBegin >= timetableWeek.Begin)
                            {
                                day = (int) exception.PeriodBegin.DayOfWeek;
                                beginHour = exception.PeriodBegin.Hour;
                                beginMinute = exception.PeriodBegin.Minute;
                            }
                            // DayOfWeek counts Sunday as 0, so it is mapped to 7; for example, a
                            // Sunday 14:30 start becomes period 7 at 14:30.
                            Common.Types.DataContracts.Enums.CalendarPeriodType beginCalendarPeriod = (Common.Types.DataContracts.Enums.CalendarPeriodType) (day == 0 ? 7 : day);

                            // A period ending after the week keeps this default of day 0, which
                            // the next mapping turns into 7, with hour 24: the end of Sunday.
                            day = 0;
                            int endHour = 24;
                            int endMinute = 0;
                            if (exception.PeriodEnd <= timetableWeek.End)
                            {
                                day = (int) exception.PeriodEnd.DayOfWeek;
                                endHour = exception.PeriodEnd.Hour;
                                endMinute = exception.PeriodEnd.Minute;
                            }
                            // Worked case: an exception from Wednesday 14:30 into next week
                            // becomes start (3, 14:30) and end (7, 24:00).
                            Common.Types.DataContracts.Enums.CalendarPeriodType endCalendarPeriod = (Common.Types.DataContracts.Enums.CalendarPeriodType) (day == 0 ? 7 : day);

                            ULTimeEventMark startMark = new ULTimeEventMark(beginCalendarPeriod, beginHour, beginMinute);
                            ULTimeEventMark endMark = new ULTimeEventMark(endCalendarPeriod, endHour, endMinute);
                            ULTimeEvent timeEvent = new ULTimeEvent(startMark, endMark, Common.Types.TimeEventType.TimetableException);
                            m_TimeEventsBackground.Add(timeEvent);
                        }
                    }
                }
            }

            // Strips redraw from the background list. Collect is not needed because the level
            // events did not change.
            Distribute();

            Invalidate(true);
        }

        /// <summary>
        /// Replaces the special-day background ranges. Every special-day date that falls in the
        /// current week becomes a whole-day range on its weekday; for example, a date on Saturday
        /// becomes (6, 00:00) to (6, 24:00).
        /// </summary>
        public void SetSpecialDayPeriods(List<SpecialDayCalendarPeriod> specialDayCalendarPeriods)
        {
            TimetableWeek timetableWeek;

            // Remove old Special Days
            for (int i = m_TimeEventsBackground.Count - 1; i >= 0; i--)
            {
                if (m_TimeEventsBackground[i].EventType == Common.Types.TimeEventType.SpecialDay)
                {
                    m_TimeEventsBackground.RemoveAt(i);
                }
            }

            timetableWeek = new TimetableWeek(DateTime.Now);
            foreach (SpecialDayCalendarPeriod specialDayCalendarPeriod in specialDayCalendarPeriods)
            {
                // The helper resolves the calendar period to a concrete date relative to this
                // week; dates outside the half-open week interval are skipped.
                DateTime datetime = TimetableUtils.GetSpecialDayCalendarPeriodDate(specialDayCalendarPeriod, timetableWeek);

                if (timetableWeek.Begin <= datetime && datetime < timetableWeek.End)
                {
                    int day = (int) datetime.DayOfWeek;
                    // Sunday's DayOfWeek 0 is mapped to 7, matching SetExceptionPeriods.
                    Common.Types.DataContracts.Enums.CalendarPeriodType calendarPeriod = (Common.Types.DataContracts.Enums.CalendarPeriodType) (day == 0 ? 7 : day);

                    int hour = 0;
                    ULTimeEventMark startMark = new ULTimeEventMark(calendarPeriod, hour, 0);
                    hour = 24;
                    ULTimeEventMark endMark = new ULTimeEventMark(calendarPeriod, hour, 0);
                    ULTimeEvent timeEvent = new ULTimeEvent(startMark, endMark, Common.Types.TimeEventType.SpecialDay);
                    m_TimeEventsBackground.Add(timeEvent);
                }
            }

            Distribute();

            Invalidate(true);
        }

        /// <summary>
        /// Returns the buttons to their start state: fine-tune off, its image and message reset
        /// through the MouseLeave handler, and Monday's copy button active again.
        /// </summary>
        public void ResetButtons()
        {
            cb_FineTune.Checked = false;
            checkBox3_MouseLeave(cb_FineTune, new EventArgs());
            SetCopyInsertButtons(pb_CopyMonday);
        }

        /// <summary>
        /// The table is dirty when the counts differ or when any pair at the same index differs by
        /// ULLevelEvent's != operator. Both lists are kept in StartMark order, so
        /// position-by-position comparison is meaningful.
        /// </summary>
        public bool IsTableDirty()
        {
            bool result = false;

            if (m_LevelEvents.Count != m_LevelEventsDirtyCheck.Count)
            {
                result = true;
            }
            else
            {
                ULLevelEvent levelEvent0;
                ULLevelEvent levelEvent1;

                for (int i = 0; i < m_LevelEvents.Count; i++)
                {
                    levelEvent0 = m_LevelEvents[i];
                    levelEvent1 = m_LevelEventsDirtyCheck[i];

                    if (levelEvent0 != levelEvent1)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Events

        #region OnPaint

        /// <summary>
        /// Paints the whole control into the back buffer in a fixed order: background, borders and
        /// header highlights, level rulers (recording their hover areas), time rulers, time labels,
        /// then the tooltips. Finally the buffer is copied to the screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = m_ManagedBackBuffer.Graphics;

            using (ULSolidBrush backgroundBrush = new ULSolidBrush())
            {
                // Clears the whole buffer first, because OnPaintBackground does nothing and stale
                // drawing would otherwise remain.
                graphics.FillRectangle(backgroundBrush.Get(BackColor), new RectangleF(0, 0, Width + 1, Height + 1));
            }

            DoPaint();

            // Only the outer rulers are drawn and recorded: both sides of the week strip, the left
            // side of the first special strip and the right side of the last one.
            m_Area1 = DrawRuler(ds_Week, false);
            m_Area2 = DrawRuler(ds_Week, true);

            DrawTimeRuler(ds_Week);
            DrawLabels(ds_Week);

            m_Area3 = DrawRuler(ds_SpecialDayA, false);
            DrawTimeRuler(ds_SpecialDayA);
            DrawLabels(ds_SpecialDayA);

            DrawTimeRuler(ds_SpecialDayB);
            DrawLabels(ds_SpecialDayB);

            DrawTimeRuler(ds_SpecialDayC);
            DrawLabels(ds_SpecialDayC);

            DrawTimeRuler(ds_SpecialDayD);
            DrawLabels(ds_SpecialDayD);

            DrawTimeRuler(ds_SpecialDayE);
            DrawLabels(ds_SpecialDayE);

            m_Area4 = DrawRuler(ds_SpecialDayF, true);
            DrawTimeRuler(ds_SpecialDayF);
            DrawLabels(ds_SpecialDayF);

            // The start-time tooltip appears only while a day is focused and a strip has been
            // hovered. Near an event origin it shows that event's start; over a plain area with no
            // header button hovered it shows the time under the cursor. Either way the strip's
            // active level follows, as in "08:00 - " plus the level's long text.
            if (m_FocusedDay > None)
            {
                bool drawText = false;

                if (m_FocusedDayStripDay > None)
                {
                    DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];

                    if (dayStrip.IsNearOrigin)
                    {
                        m_ToolTipText = dayStrip.GetActiveEvent().StartMark.ToString("HH:mm");
                        m_ToolTipText
                            = m_ToolTipText + " - " + ULLevelEventDescription.GetLongText(dayStrip.GetActiveLevel());

                        drawText = true;
                    }
                    else if (m_ButtonMode == ButtonMode.Unknown)
                    {
                        m_ToolTipText = ULParam.LocationMark.ToString("HH:mm");
                        m_ToolTipText
                            = m_ToolTipText + " - " + ULLevelEventDescription.GetLongText(dayStrip.GetActiveLevel());

                        drawText = true;
                    }
                }

                if (drawText)
                {
                    utt_FocusStartTime.ToolTipText = m_ToolTipText;
                    Size toolTipSize = utt_FocusStartTime.ToolTipSize;
                    // The tooltip sits 10 px right of the cursor. If it would pass the right edge
                    // it flips to the left: with the control 1043 wide, the mouse at X 1000 and a
                    // tooltip 80 wide, 1090 > 1043, so X becomes 1000 - 10 - 84 = 906.
                    m_ToolTipPoint.X = m_MouseLocation.X + 10;

                    if (m_ToolTipPoint.X + toolTipSize.Width > Width)
                    {
                        m_ToolTipPoint.X = m_MouseLocation.X - 10;
                        m_ToolTipPoint.X -= toolTipSize.Width + 4;
                    }

                    // The tooltip's bottom edge is placed 8 px above the cursor.
                    m_ToolTipPoint.Y = m_MouseLocation.Y - toolTipSize.Height - 8;
                    utt_FocusStartTime.ToolTipPoint = m_ToolTipPoint;
                    utt_FocusStartTime.Show();
                }
            }
            else
            {
                utt_FocusStartTime.Hide();
            }

            // The level tooltip is redrawn on every paint while it is visible, because it draws
            // into its own graphics rather than into the buffer.
            if (utt_SecurityLevels.Visible)
            {
                DrawLevelToolTip();
            }

            m_ManagedBackBuffer.Render(e.Graphics);
        }

        /// <summary>
        /// Left empty on purpose: OnPaint fills the background into the back buffer, which avoids a
        /// visible erase before each paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion

        #region SecurityLevelsControl

        /// <summary>
        /// Runs on application exit and releases the current back buffer.
        /// </summary>
        private void MemoryCleanup(object sender, EventArgs e)
        {
            m_ManagedBackBuffer?.Dispose();
        }

        /// <summary>
        /// Recomputes the strip size from the new control size, reallocates the back buffer at the
        /// new size, and re-lays out the children only when the snapped strip size changed.
        /// Exceptions are traced together with the last step reached, then swallowed.
        /// </summary>
        private void SecurityLevelsControl_Resize(object sender, EventArgs e)
        {
            // Breadcrumb naming the step in progress, included in the trace if something throws.
            string varReport = string.Empty;
            try
            {
                varReport = "Before Strip Height & Width";
                int tempStripWidth = this.DayStripWidth;
                int tempStripHeight = this.DayStripHeight;
                // Seven columns share the width. For a 1043-wide control: (1043 - 40 - 1 - 20) / 7
                // = 140, which the setter snaps to 133.
                this.DayStripWidth = (this.Size.Width - LayoutStartX - LayoutBorderWidth - 20) / 7;
                // Two rows share the height. For a 720-high control: (720 - 34 - 60 - 1 - 24) / 2
                // = 300, which the setter snaps to 289.
                this.DayStripHeight = (this.Size.Height - LayoutStartY - LayoutDividerY - LayoutBorderWidth - 24) / 2;

                // dispose old m_ManagedBackBuffer and create a new
                varReport = "Before ManagedBackBuffer";
                // The old buffer has the old size, so it is always disposed and replaced, even
                // when the strips keep their size.
                m_ManagedBackBuffer?.Dispose();

                varReport = "Before InitalizeGraphicManager";
                if (InitializeGraphicManager())
                {
                    varReport = "Before m_GraphicManager.MaximumBuffer";
                    m_GraphicManager.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);

                    varReport = "Before m_GraphicManager.Allocate";
                    m_ManagedBackBuffer = m_GraphicManager.Allocate(this.CreateGraphics(), this.ClientRectangle);
                }

                // Layout, redistribution and a synchronous repaint happen only when the snapped
                // size moved; small resizes that snap to the same size cost just the buffer swap.
                if ((tempStripWidth != this.DayStripWidth) || (tempStripHeight != this.DayStripHeight))
                {
                    varReport = "Before m_GraphicManager.Allocate";
                    LayoutControls();

                    varReport = "Before Distribute";
                    // Strips get the event lists again after being resized.
                    Distribute();

                    varReport = "Before Invalidate";
                    this.Invalidate(false);

                    varReport = "Before Update";
                    this.Update();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SecurityLevelsControl::SecurityLevelsControl_Resize  Exception  {0}  msg={1}", ex.ToString(), varReport);
            }
        }

        /// <summary>
        /// Indexes the child controls by their numeric Tag into the strip, label, copy-button and
        /// insert-button dictionaries. Exact type checks keep subclasses and other child types out,
        /// and a duplicate tag would make Dictionary.Add throw.
        /// </summary>
        private void SecurityLevelsControl_Load(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                if (control.GetType() == typeof(DayStrip))
                {
                    m_DayStrips.Add(GetTagValue(control), control as DayStrip);
                }
                else if (control.GetType() == typeof(Label))
                {
                    m_Labels.Add(GetTagValue(control), control as Label);
                }
                else if (control.GetType() == typeof(PictureBox))
                {
                    int tagValue = GetTagValue(control);

                    // Insert buttons are keyed by the low nibble, so tag 16 (0x10) is stored under
                    // key 0 beside copy button 0 and label 0.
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
        }

        /// <summary>
        /// Keeps the fine-tune button's background the same as the control's.
        /// </summary>
        private void SecurityLevelsControl_BackColorChanged(object sender, EventArgs e)
        {
            cb_FineTune.BackColor = BackColor;
        }

        /// <summary>
        /// Holding Alt (Keys.Menu) turns fine-tune mode on. The Checked test means key auto-repeat
        /// does not redo the work, and the mode is pushed to every strip.
        /// </summary>
        private void SecurityLevelsControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Menu)
            {
                if (!cb_FineTune.Checked)
                {
                    // Setting Checked also raises CheckedChanged, which pushes the same mode to
                    // the strips.
                    cb_FineTune.Checked = m_AltMode = true;
                    cb_FineTune.BackgroundImage = m_AltMouseOver
                                                      ? Resources.IMG153_Alt_Draw_Hilite_Selected_21x20
                                                      : Resources.IMG153_Alt_Draw_Selected_21x20;
                    ((Bitmap)(cb_FineTune.BackgroundImage)).MakeTransparent(ULParam.HoverDarkCol);
                    Invalidate(true);

                    foreach (DayStrip dayStrip in m_DayStrips.Values)
                    {
                        dayStrip.AltMode = m_AltMode;
                    }
                }

                // Marked handled so other KeyDown handlers do not act on the Alt press.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Releasing Alt always turns fine-tune mode off, even when it was switched on by clicking
        /// the button, and restores the cross cursor and the plain image.
        /// </summary>
        private void SecurityLevelsControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Menu)
            {
                cb_FineTune.Checked = m_AltMode = false;
                Cursor.Current = Cursors.Cross;
                cb_FineTune.BackgroundImage = m_AltMouseOver
                                                  ? Resources.IMG153_Alt_Draw_Hilite_21x20
                                                  : Resources.IMG153_Alt_Draw_21x20;
                ((Bitmap)(cb_FineTune.BackgroundImage)).MakeTransparent(ULParam.HoverDarkCol);
                Invalidate(true);

                foreach (DayStrip dayStrip in m_DayStrips.Values)
                {
                    dayStrip.AltMode = m_AltMode;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Entering the control clears the hovered event and the level tooltip, and takes keyboard
        /// focus so Alt presses reach the key handlers.
        /// </summary>
        private void SecurityLevelsControl_MouseEnter(object sender, EventArgs e)
        {
            m_FocusedLevelEventIndex = None;
            utt_SecurityLevels.Hide();
            Invalidate(true);
            Focus();
        }

        private void SecurityLevelsControl_MouseLeave(object sender, EventArgs e)
        {
            m_FocusedLevelEventIndex = None;
        }

        /// <summary>
        /// Central hover handler. Child controls and tooltips forward their moves here. It works
        /// out the focused day, button mode and hovered event, shows or hides the level tooltip,
        /// and repaints only when something visible changed.
        /// </summary>
        private void SecurityLevelsControl_MouseMove(object sender, MouseEventArgs e)
        {
            m_MouseLocation = new Point(e.X, e.Y);
            // Moving from the sender's coordinates through screen coordinates gives this control's
            // client coordinates; a point (5, 10) on a strip located at (40, 36) becomes (45, 46).
            m_MouseLocation = ((Control) sender).PointToScreen(m_MouseLocation);
            m_MouseLocation = PointToClient(m_MouseLocation);

            // Moves that land on the same point are ignored.
            if (m_MouseLocation.Equals(m_OldMouseLocation))
            {
                return;
            }

            m_OldMouseLocation = m_MouseLocation;

            m_FocusedDay = GetFocusedDay(sender);
            m_ButtonMode = ButtonMode.Unknown;
            int activeY = None;

            // The tooltip overlap is tested first; a move over any tooltip also sets it, further
            // down.
            m_Overlap = ControlHitTest(m_MouseLocation, utt_FocusStartTime);

            // The ruler hover areas only exist on the control's own surface. Each shows the level
            // tooltip 290 px wide over the matching strip: left-aligned at the strip's left edge,
            // or right-aligned and ending at its right edge.
            if (sender == this)
            {
                // The sender here is the control itself, so the event location is already in
                // client coordinates.
                m_ButtonMode = GetButtonMode(e.Location);

                if (m_Area1.Contains(m_MouseLocation))
                {
                    utt_SecurityLevels.ToolTipPoint = ds_Week.Location;
                    utt_SecurityLevels.ToolTipSize = new Size(290, ds_Week.Height);
                    utt_SecurityLevels.TextAlign = TextFormatFlags.Default;
                    utt_SecurityLevels.Show();
                }
                else if (m_Area2.Contains(m_MouseLocation))
                {
                    utt_SecurityLevels.ToolTipPoint = new Point(ds_Week.Location.X + ds_Week.Width - 290, ds_Week.Location.Y);
                    utt_SecurityLevels.ToolTipSize = new Size(290, ds_Week.Height);
                    utt_SecurityLevels.TextAlign = TextFormatFlags.Right;
                    utt_SecurityLevels.Show();
                }
                else if (m_Area3.Contains(m_MouseLocation))
                {
                    utt_SecurityLevels.ToolTipPoint = ds_SpecialDayA.Location;
                    utt_SecurityLevels.ToolTipSize = new Size(290, ds_SpecialDayA.Height);
                    utt_SecurityLevels.TextAlign = TextFormatFlags.Default;
                    utt_SecurityLevels.Show();
                }
                else if (m_Area4.Contains(m_MouseLocation))
                {
                    utt_SecurityLevels.ToolTipPoint = new Point(ds_SpecialDayF.Location.X + ds_SpecialDayF.Width - 290, ds_SpecialDayF.Location.Y);
                    utt_SecurityLevels.ToolTipSize = new Size(290, ds_SpecialDayF.Height);
                    utt_SecurityLevels.TextAlign = TextFormatFlags.Right;
                    utt_SecurityLevels.Show();
                }
                else
                {
                    utt_SecurityLevels.Hide();
                }
            }
            else if (sender.GetType() == typeof(DayStrip))
            {
                // Remembers which strip is hovered. The Y value makes every vertical move over a
                // strip count as a change.
                m_FocusedDayStripDay = GetTagValue((DayStrip) sender);
                m_ButtonMode = ButtonMode.Unknown;
                activeY = m_MouseLocation.Y;
            }
            else if (sender.GetType() == typeof(PictureBox))
            {
                int tagValue = GetTagValue((PictureBox) sender);
                // The tag's upper nibble tells an insert button from a copy button.
                m_ButtonMode = (tagValue & InsertButtonsDayUpperMask) > 0 ? ButtonMode.Insert : ButtonMode.Copy;
            }
            else if (sender.GetType() == typeof(Label))
            {
                // Labels act as part of the insert target, like the insert buttons.
                m_ButtonMode = ButtonMode.Insert;
            }
            else if (sender.GetType() == typeof(UnilockToolTip))
            {
                m_Overlap = true;
            }

            // The hovered event comes from the last hovered strip's FocusIndex. It stays None when
            // that strip has no focused event.
            m_FocusedLevelEventIndex = None;
            if (m_FocusedDayStripDay > None)
            {
                DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];

                if (dayStrip.FocusIndex > None)
                {
                    m_FocusedLevelEventIndex = dayStrip.FocusIndex;
                    m_ActiveLevelEvent = dayStrip.GetActiveEvent();
                }
            }

            // The strip keeps ULParam.LocationMark in step with the cursor, so a change in its
            // formatted value means the tooltip time must be redrawn.
            string timeString = ULParam.LocationMark.ToString("HH:mm");
            // Repaints only when the day, mode, hovered event, displayed time or Y changed, or
            // while dragging or overlapping a tooltip. This keeps hover over an unchanged spot
            // from repainting constantly.
            if (m_OldFocusedDay != m_FocusedDay ||
                m_OldButtonMode != m_ButtonMode ||
                m_OldFocusedLevelEventIndex != m_FocusedLevelEventIndex ||
                m_OldActiveLevelEvent != m_ActiveLevelEvent ||
                m_OldTimeString != timeString ||
                m_OldYPos != activeY ||
                m_IsInDragState || m_Overlap)
            {
                if (m_Overlap)
                {
                    utt_SecurityLevels.Hide();
                }

                Invalidate(true);
                // Update paints synchronously, so the tooltip and any dragged point keep up with
                // the cursor.
                Update();

                m_OldFocusedDay = m_FocusedDay;
                m_OldButtonMode = m_ButtonMode;
                m_OldFocusedLevelEventIndex = m_FocusedLevelEventIndex;
                m_OldActiveLevelEvent = m_ActiveLevelEvent;
                m_OldTimeString = timeString;
                m_OldYPos = activeY;
            }
        }

        /// <summary>
        /// A right-click on a child control toggles the context menu at the mouse. Setting
        /// m_IsRemove stops the strip's following MouseLeave from clearing the focused event the
        /// menu commands need.
        /// </summary>
        private void SecurityLevelsControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender != this)
            {
                if (e.Button == MouseButtons.Right)
                {
                    m_IsRemove = true;

                    if (m_MenuOpen)
                    {
                        contextMenuStrip1.Hide();
                        m_MenuOpen = false;
                    }
                    else
                    {
                        contextMenuStrip1.Show(PointToScreen(m_MouseLocation));
                        m_MenuOpen = true;
                    }
                }
            }
        }

        /// <summary>
        /// After a left release on a strip the edit cycle runs. Collect comes first so the dirty
        /// check sees what the strip changed, such as a dragged change point, and Distribute then
        /// sends the renumbered list back to every strip.
        /// </summary>
        private void SecurityLevelsControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sender.GetType() == typeof(DayStrip))
            {
                Collect();
                CheckForChanges();
                Distribute();
                Invalidate(true);
            }
        }
        #endregion

        #region utt_SecurityLevels
        /// <summary>
        /// Forwards moves over the level tooltip so hover tracking continues while the mouse is
        /// over it.
        /// </summary>
        private void ToolTipLevels_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #region checkBox3
        /// <summary>
        /// Copies the button's state into alt mode and every strip. This also runs when KeyDown,
        /// KeyUp, ResetButtons or a double-click set Checked from code.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            m_AltMode = ((CheckBox) sender).CheckState == CheckState.Checked;
            foreach (DayStrip dayStrip in m_DayStrips.Values)
            {
                dayStrip.AltMode = m_AltMode;
            }
        }

        /// <summary>
        /// Shows the highlighted image and the fine-tune hint at the button's bottom-right corner
        /// (location plus size).
        /// </summary>
        private void checkBox3_MouseEnter(object sender, EventArgs e)
        {
            bool checkState = cb_FineTune.Checked;
            cb_FineTune.BackgroundImage = checkState
                                              ? Resources.IMG153_Alt_Draw_Hilite_Selected_21x20
                                              : Resources.IMG153_Alt_Draw_Hilite_21x20;
            ShowToolTipMessage(UnilockResources.TOOLTIP_FINE_TUNE, Point.Add(((Control) sender).Location, ((Control) sender).Size));
        }

        /// <summary>
        /// Restores the plain or selected image to match the check state and hides the hint.
        /// </summary>
        private void checkBox3_MouseLeave(object sender, EventArgs e)
        {
            bool checkState = cb_FineTune.Checked;
            cb_FineTune.BackgroundImage = checkState ? Resources.IMG153_Alt_Draw_Selected_21x20 : Resources.IMG153_Alt_Draw_21x20;
            ((Bitmap)(cb_FineTune.BackgroundImage)).MakeTransparent(ULParam.HoverDarkCol);
            utt_Message.Hide();
        }

        private void checkBox3_MouseDown(object sender, MouseEventArgs e)
        {
            cb_FineTune.BackgroundImage = Resources.IMG153_Alt_Draw_Hilite_Selected_21x20;
        }

        /// <summary>
        /// The image is chosen from Checked because the checkbox has already toggled by the time
        /// the button is released.
        /// </summary>
        private void checkBox3_MouseUp(object sender, MouseEventArgs e)
        {
            bool checkState = cb_FineTune.Checked;
            cb_FineTune.BackgroundImage = checkState
                                              ? Resources.IMG153_Alt_Draw_Selected_21x20
                                              : Resources.IMG153_Alt_Draw_21x20;
            ((Bitmap)(cb_FineTune.BackgroundImage)).MakeTransparent(ULParam.HoverDarkCol);
        }
        #endregion

        #region utt_FocusStartTime
        /// <summary>
        /// Forwards moves over the start-time tooltip; the sender's type then sets m_Overlap in the
        /// shared handler.
        /// </summary>
        private void ToolTipFocusStartTime_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #region utt_Message
        /// <summary>
        /// Forwards moves over the message tooltip to the shared hover handler.
        /// </summary>
        private void ToolTipMessage_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #region Tilføj skift
        /// <summary>
        /// Context-menu insert: adds a change point at the time under the mouse, using the strip's
        /// current level, then runs the edit cycle. Nothing happens unless a strip has been
        /// hovered.
        /// </summary>
        private void InsertShiftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_FocusedDayStripDay > None)
            {
                DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];
                ULLevelEvent levelEvent = new ULLevelEvent(ULParam.LocationMark, dayStrip.GetActiveLevel());
                AddEvent(levelEvent, false, Common.Types.TimeEventType.SecurityLevelTable);
                Distribute();
                Collect();
                CheckForChanges();
                Invalidate(true);
                m_MenuOpen = false;
            }
        }
        #endregion

        #region Fjern skift
        /// <summary>
        /// Context-menu remove: uses the strip's focused event if there is one, otherwise the mouse
        /// time. AddEvent in subtract mode then removes the last change point starting at or before
        /// that mark; with points at Mon 08:00 and Mon 17:00, a mark of Mon 12:00 removes the 08:00
        /// one.
        /// </summary>
        private void RemoveShiftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_FocusedDayStripDay > None)
            {
                DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];
                ULLevelEvent levelEvent = new ULLevelEvent(ULParam.LocationMark, dayStrip.GetActiveLevel());

                if (dayStrip.FocusIndex > None)
                {
                    levelEvent = dayStrip.GetActiveEvent();
                    // The focus is cleared because the focused event is about to disappear.
                    dayStrip.ResetFocusIndex();
                }

                AddEvent(levelEvent, true, Common.Types.TimeEventType.SecurityLevelTable);
                m_FocusedLevelEventIndex = None;
                Distribute();
                Collect();
                CheckForChanges();
                Invalidate(true);
                m_MenuOpen = false;
            }
        }
        #endregion

        #region ContextMenuStrip1
        /// <summary>
        /// A keyboard dismissal clears the flag, so the next right-click opens the menu instead of
        /// closing it.
        /// </summary>
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.Keyboard)
            {
                m_MenuOpen = false;
            }
        }
        #endregion

        #region DayStripN
        /// <summary>
        /// The week strip forwards its key presses so Alt works while it has focus.
        /// </summary>
        private void dayStripNN_KeyDown(object sender, KeyEventArgs e)
        {
            SecurityLevelsControl_KeyDown(sender, e);
        }

        private void dayStripNN_KeyUp(object sender, KeyEventArgs e)
        {
            SecurityLevelsControl_KeyUp(sender, e);
        }

        /// <summary>
        /// A right press goes to the context-menu logic. A left press starts a drag only when the
        /// strip already has a focused event under the mouse.
        /// </summary>
        private void dayStripNN_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SecurityLevelsControl_MouseDown(sender, e);
            }
            else
            {
                m_IsInDragState = ((DayStrip) sender).FocusIndex > None;
                Invalidate(true);
                m_MenuOpen = false;
            }
        }

        /// <summary>
        /// A left release ends the drag and keeps the focused event as the hovered one; the shared
        /// MouseUp then runs the edit cycle.
        /// </summary>
        private void dayStripNN_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_IsInDragState = false;

                if (m_FocusedDayStripDay > None)
                {
                    DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];

                    if (dayStrip.FocusIndex > None)
                    {
                        m_FocusedLevelEventIndex = dayStrip.FocusIndex;
                    }
                }
            }

            SecurityLevelsControl_MouseUp(sender, e);
        }

        private void dayStripNN_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }

        /// <summary>
        /// Leaving a strip hides the time tooltip and clears its focus, except for the one leave
        /// caused by a right-click opening the menu. m_IsRemove is cleared afterwards, so only that
        /// one leave is skipped.
        /// </summary>
        private void dayStripNN_MouseLeave(object sender, EventArgs e)
        {
            if (!m_IsRemove)
            {
                utt_FocusStartTime.Hide();
                DayStrip dayStrip = (DayStrip) sender;

                if (dayStrip.FocusIndex > None)
                {
                    dayStrip.ResetFocusIndex();
                }

                m_FocusedLevelEventIndex = None;
                Invalidate(true);
                Update();
            }

            m_IsRemove = false;
        }

        /// <summary>
        /// A left click on an empty part of a strip, where no event is focused, adds a change point
        /// at the clicked time with the strip's current level. A click on an existing point adds
        /// nothing, because that press is handled as a drag.
        /// </summary>
        private void dayStripNN_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_FocusedDayStripDay > None && m_FocusedLevelEventIndex == None)
                {
                    DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];
                    ULLevelEvent levelEvent = new ULLevelEvent(ULParam.LocationMark, dayStrip.GetActiveLevel());
                    AddEvent(levelEvent, false, Common.Types.TimeEventType.SecurityLevelTable);
                    Distribute();
                    Collect();
                    CheckForChanges();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// A double-click on an existing point turns fine-tune mode off, makes the strip recompute
        /// the time under the mouse, and adds a change point there with the current level.
        /// </summary>
        private void dayStripNN_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_FocusedDayStripDay > None && m_FocusedLevelEventIndex > None)
                {
                    DayStrip dayStrip = m_DayStrips[m_FocusedDayStripDay];
                    dayStrip.AltMode = m_AltMode = false;
                    cb_FineTune.Checked = false;
                    cb_FineTune.BackgroundImage = Resources.IMG153_Alt_Draw_21x20;
                    ((Bitmap)(cb_FineTune.BackgroundImage)).MakeTransparent(ULParam.HoverDarkCol);
                    // Recomputing after alt mode is switched off makes LocationMark reflect normal
                    // mode before the event is built from it.
                    dayStrip.CalculateMouseLocationTime();
                    ULLevelEvent levelEvent = new ULLevelEvent(ULParam.LocationMark, dayStrip.GetActiveLevel());
                    AddEvent(levelEvent, false, Common.Types.TimeEventType.SecurityLevelTable);
                    Distribute();
                    Collect();
                    CheckForChanges();
                    Invalidate(true);
                }
            }
        }
        #endregion

        #region pictureBoxN
        private void pictureBoxNN_MouseLeave(object sender, EventArgs e)
        {
            utt_Message.Hide();
        }
        #endregion

        #region pictureBoxNNCopy
        /// <summary>
        /// Choosing a copy button makes its day the source for the next insert.
        /// </summary>
        private void pictureBoxNNCopy_Click(object sender, EventArgs e)
        {
            SetCopyInsertButtons((PictureBox) sender);
        }

        private void pictureBoxNNCopy_MouseEnter(object sender, EventArgs e)
        {
            utt_FocusStartTime.Hide();
            ((Control) sender).Focus();
            ShowToolTipMessage(Resources.HintDayCopy, Point.Add(((Control) sender).Location, ((Control) sender).Size));
        }

        private void pictureBoxNNCopy_MouseDown(object sender, MouseEventArgs e)
        {
            m_CopyPressed = true;
            Invalidate(true);
        }

        private void pictureBoxNNCopy_MouseUp(object sender, MouseEventArgs e)
        {
            m_CopyPressed = false;
            Invalidate(true);
        }

        private void pictureBoxNNCopy_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #region pictureBoxNNInsert
        /// <summary>
        /// Pastes the source day onto the clicked button's day, then reports the change.
        /// InsertClicked only redistributes, so CheckForChanges is called here.
        /// </summary>
        private void pictureBoxNNInsert_Click(object sender, EventArgs e)
        {
            InsertClicked(sender);
            CheckForChanges();
        }

        private void pictureBoxNNInsert_MouseEnter(object sender, EventArgs e)
        {
            utt_FocusStartTime.Hide();
            ((Control) sender).Focus();
            ShowToolTipMessage(Resources.HintDayInsert, Point.Add(((Control) sender).Location, ((Control) sender).Size));
        }

        private void pictureBoxNNInsert_MouseDown(object sender, MouseEventArgs e)
        {
            m_InsertPressed = true;
            Invalidate(true);
        }

        private void pictureBoxNNInsert_MouseUp(object sender, MouseEventArgs e)
        {
            m_InsertPressed = false;
            Invalidate(true);
        }

        private void pictureBoxNNInsert_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #region labelNN
        /// <summary>
        /// Labels paste like their insert button: a label's tag has no upper nibble, so masking in
        /// InsertClicked leaves the same day number.
        /// </summary>
        private void labelNN_Click(object sender, EventArgs e)
        {
            pictureBoxNNInsert_Click(sender, e);
        }

        private void labelNN_MouseDown(object sender, MouseEventArgs e)
        {
            m_InsertPressed = true;
            Invalidate(true);
        }

        private void labelNN_MouseUp(object sender, MouseEventArgs e)
        {
            m_InsertPressed = false;
            Invalidate(true);
        }

        private void labelNN_MouseEnter(object sender, EventArgs e)
        {

            utt_FocusStartTime.Hide();
            ((Control) sender).Focus();
            // A width of -1 puts the hint at the label's left edge, one pixel in, just below it.
            ShowToolTipMessage(Resources.HintDayInsert, Point.Add(((Control) sender).Location, new Size(-1, ((Control) sender).Size.Height)));

        }

        private void labelNN_MouseLeave(object sender, EventArgs e)
        {
           utt_Message.Hide();
        }

        private void labelNN_MouseMove(object sender, MouseEventArgs e)
        {
            SecurityLevelsControl_MouseMove(sender, e);
        }
        #endregion

        #endregion

        #region Methods

        #region Init

        /// <summary>
        /// Fetches the buffered-graphics manager on first use. It returns false and traces an error
        /// only when none is available, and callers then skip the buffer allocation.
        /// </summary>
        private bool InitializeGraphicManager()
        {
            if (m_GraphicManager == null)
            {
                m_GraphicManager = BufferedGraphicsManager.Current;
            }
            
            bool result = (m_GraphicManager != null);
            if (!result)
            {
                SyvotoTrace.Tracer.TraceError("SecurityLevelsControl::InitializeGraphicManager  Unable to initalize GraphicManager", Array.Empty<object>());
            }
            return result;
        }

        /// <summary>
        /// Clamps the width to the range 97 to 193, then snaps it to the 12-pixel grid.
        /// </summary>
        private void SetDayStripWidth(int width)
        {
            width = Math.Min(193, Math.Max(MinDayStripWidth, width));
            m_LayoutDayStripWidth = width;
            CalculateDayStripWidth();
        }

        /// <summary>
        /// Clamps the height to the range 73 to 303, then snaps it to the 18-pixel grid.
        /// </summary>
        private void SetDayStripHeight(int height)
        {
            height = Math.Min(303, Math.Max(MinDayStripHeight, height));
            m_LayoutDayStripHeight = height;
            CalculateDayStripHeight();
        }

        /// <summary>
        /// Rounds the width down so that width minus the border is a multiple of 12: 140 gives (139
        /// / 12) * 12 + 1 = 133. Repeating it on 133 gives 133 again, so LayoutControls can call it
        /// safely.
        /// </summary>
        private void CalculateDayStripWidth()
        {
            if (m_LayoutDayStripWidth > MinDayStripWidth)
            {
                m_LayoutDayStripWidth = (m_LayoutDayStripWidth - LayoutBorderWidth) / 12;
                m_LayoutDayStripWidth = m_LayoutDayStripWidth * 12 + LayoutBorderWidth;
            }
            else
            {
                m_LayoutDayStripWidth = MinDayStripWidth;
            }
        }

        /// <summary>
        /// Rounds the height down so that height minus the border is a multiple of 18: 300 gives
        /// (299 / 18) * 18 + 1 = 289.
        /// </summary>
        private void CalculateDayStripHeight()
        {
            if (m_LayoutDayStripHeight > MinDayStripHeight)
            {
                m_LayoutDayStripHeight = (m_LayoutDayStripHeight - LayoutBorderWidth) / 18;
                m_LayoutDayStripHeight = m_LayoutDayStripHeight * 18 + LayoutBorderWidth;
            }
            else
            {
                m_LayoutDayStripHeight = MinDayStripHeight;
            }
        }

        #endregion

        #region Level Events

        /// <summary>
        /// Inserts or removes one change point in the list chosen by the type, returning false only
        /// when an insert hits the 32-event limit. For the main table it then leaves the
        /// AutomaticStartDay attribute on just one event.
        /// </summary>
        private bool AddEvent(ULLevelEvent levelEvent, bool subtract, Common.Types.TimeEventType type)
        {
            bool result = true;

            ULTimeEventMark mark = levelEvent.StartMark;
            // An unlisted type leaves this fresh empty list in use, so the change lands nowhere
            // and nothing is stored back.
            List<ULLevelEvent> levelEvents = new List<ULLevelEvent>();

            switch (type)
            {
                case Common.Types.TimeEventType.SecurityLevelTable:
                {
                    // The list is taken by reference, so every change below edits the field's list
                    // directly.
                    levelEvents = m_LevelEvents;
                    break;
                }
                case Common.Types.TimeEventType.SecurityLevelTableInsert:
                {
                    levelEvents = m_LevelEventsInsert;
                    break;
                }
            }

            if (!subtract)
            {
                if (levelEvents.Count == 0)
                {
                    levelEvents.Add(levelEvent);
                }
                else if (levelEvents.Count < 32)
                {
                    // Sorted insert before the first later mark, so equal marks go after existing
                    // ones: with Mon 08:00 and Mon 17:00 held, Mon 12:00 goes to index 1.
                    bool inserted = false;
                    for (int i = 0; i < levelEvents.Count; i++)
                    {
                        if (mark < levelEvents[i].StartMark)
                        {
                            levelEvents.Insert(i, levelEvent);
                            inserted = true;
                            break;
                        }
                    }

                    if (!inserted)
                    {
                        levelEvents.Add(levelEvent);
                    }
                }
                else
                {
                    // At 32 events the new one is rejected and a warning with the limit is shown.
                    // Callers that loop either stop or keep getting the warning.
                    result = false;
                    UMessageBox.Show(
                        string.Format(UnilockResources.ObjectSecurityTimetables_CapacityExceededWarning, 32),
                        UnilockResources.CapacityExceededCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        this
                        );
                }
            }
            else
            {
                // With exactly one event, it is removed whatever the mark.
                if (levelEvents.Count == 1)
                {
                    levelEvents.RemoveAt(0);
                }
                else
                {
                    bool removed = false;
                    // Searching from the end finds the change point in effect at the mark, meaning
                    // the last one starting at or before it.
                    for (int i = levelEvents.Count - 1; i > -1; i--)
                    {
                        if (mark >= levelEvents[i].StartMark)
                        {
                            levelEvents.RemoveAt(i);
                            removed = true;
                            break;
                        }
                    }

                    // When the mark lies before every start, the last event whose StopMark is not
                    // after its StartMark is removed instead.
                    if (!removed)
                    {
                        for (int i = levelEvents.Count - 1; i > -1; i--)
                        {
                            if (levelEvents[i].StopMark <= levelEvents[i].StartMark)
                            {
                                levelEvents.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }

            if (type == Common.Types.TimeEventType.SecurityLevelTable)
            {
                m_LevelEvents = levelEvents;
                // Leaves only one event with the 0x02 attribute bit: each flagged event found
                // clears AutomaticStartDay on the previous flagged one, so the last flagged event
                // in list order keeps it.
                int autoEventIndex = -1;

                for (int i = 0; i < m_LevelEvents.Count; i++)
                {
                    if (((int) m_LevelEvents[i].EventAttribute & 0x02) > 0)
                    {
                        if (autoEventIndex != -1)
                        {
                            ULLevelEvent temp = m_LevelEvents[autoEventIndex];
                            temp.EventAttribute &= ~Common.Types.TimeEventAttribute.AutomaticStartDay;
                            m_LevelEvents[autoEventIndex] = temp;
                        }

                        autoEventIndex = i;
                    }
                }
            }
            else if (type == Common.Types.TimeEventType.SecurityLevelTableInsert)
            {
                m_LevelEventsInsert = levelEvents;
            }

            return result;
        }

        /// <summary>
        /// The snapshot is a new list built by CopyLevelEvents, so it is a separate list from
        /// m_LevelEvents.
        /// </summary>
        private void CreateDirtyCheck()
        {
            CopyLevelEvents(out m_LevelEventsDirtyCheck, m_LevelEvents);
        }

        /// <summary>
        /// Builds each element with ULLevelEvent's copy constructor, in source order.
        /// </summary>
        private void CopyLevelEvents(out List<ULLevelEvent> target, List<ULLevelEvent> source)
        {
            target =
                source
                    .Select(
                        levelEvent =>
                            new ULLevelEvent(levelEvent)
                    )
                    .ToList();
        }

        #endregion

        #region Tables

        /// <summary>
        /// Stores the dirty state, fills the shared argument object and fires SecurityLevelsChanged
        /// asynchronously. It fires on every call that has a subscriber, even when nothing changed.
        /// </summary>
        private void CheckForChanges()
        {
            m_IsDirty = IsTableDirty();

            m_SecurityLevelDataChanged.IsDirty = m_IsDirty;
            m_SecurityLevelDataChanged.NoOfData = m_LevelEvents.Count;

            if (SecurityLevelsChanged != null)
            {
                EventsHelper.FireAsync(SecurityLevelsChanged, m_SecurityLevelDataChanged);
            }
        }

        /// <summary>
        /// Numbers the level events 0 to n-1 in list order and hands every strip the level list and
        /// the background list. The background events are then numbered in their list order.
        /// </summary>
        private void Distribute()
        {
            int index = 0;
            foreach (ULLevelEvent levelEvent in m_LevelEvents)
            {
                levelEvent.Index = index++;
            }

            foreach (DayStrip dayStrip in m_DayStrips.Values)
            {
                dayStrip.SetLevelEvents(m_LevelEvents);
                dayStrip.SetTimeEvents(m_TimeEventsBackground, Common.Types.TimeEventType.SecurityLevelTableRelated);
            }

            index = 0;
            foreach (ULTimeEvent timeEvent in m_TimeEventsBackground)
            {
                timeEvent.Index = index++;
            }
        }

        /// <summary>
        /// Rebuilds m_LevelEvents from what each strip holds, merged in StartMark order, then drops
        /// zero-length events that share their group with other events. With no strips yet, the
        /// list is left alone.
        /// </summary>
        private void Collect()
        {
            if (m_DayStrips.Count == 0)
            {
                return;
            }

            m_LevelEvents.Clear();

            foreach (DayStrip dayStrip in m_DayStrips.Values)
            {
                List<ULLevelEvent> allActive = new List<ULLevelEvent>();
                dayStrip.GetLevelEvents(allActive);

                foreach (ULLevelEvent levelEvent in allActive)
                {
                    bool inserted = false;

                    for (int i = 0; i < m_LevelEvents.Count; i++)
                    {
                        // Sorted insert before the first later mark, so events with equal marks
                        // keep the order in which the strips returned them.
                        if (levelEvent.StartMark < m_LevelEvents[i].StartMark)
                        {
                            m_LevelEvents.Insert(i, levelEvent);
                            inserted = true;
                            break;
                        }
                    }

                    if (!inserted)
                    {
                        m_LevelEvents.Add(levelEvent);
                    }
                }
            }

            int index = 0;
            while (index < m_LevelEvents.Count)
            {
                ULLevelEvent levelEvent = m_LevelEvents[index];

                // A zero-length event (start equals stop) is removed only when its group has more
                // than one member. The group is all week events, or the special events on the same
                // start day. Two zero-length points alone in a group: the first is removed, the
                // second, now alone, stays.
                if (levelEvent.StartMark == levelEvent.StopMark)
                {
                    var groupLevelEvents = levelEvent.IsWeek
                        ? m_LevelEvents.FindAll(l => l.IsWeek)
                        : m_LevelEvents.FindAll(l => !l.IsWeek && l.StartDay == levelEvent.StartDay);

                    if (groupLevelEvents.Count > 1)
                    {
                        m_LevelEvents.Remove(levelEvent);
                        // The index is not advanced after a removal, because the next event has
                        // moved into this slot.
                        continue;
                    }
                }

                // Survivors are renumbered to their final positions.
                levelEvent.Index = index;
                m_LevelEvents[index] = levelEvent;
                index++;
            }
        }

        #endregion

        #region Paint

        /// <summary>
        /// Draws the sunken group borders, then the header highlight for the focused day, then
        /// resets the colours and texts of all other headers. Each BackColor is set only when it
        /// differs, which avoids needless child repaints.
        /// </summary>
        private void DoPaint()
        {
            Graphics graphics = m_ManagedBackBuffer.Graphics;
            Color color;

            //
            // Group border for day strips
            //

            ControlPaint.DrawBorder3D(graphics, LayoutStartX, LayoutStartY - pb_CopyMonday.Height, 7 * (DayStripWidth - 1) + LayoutBorderWidth, DayStripHeight + LayoutBorderWidth + pb_CopyMonday.Height + LayoutBorderWidth, Border3DStyle.Adjust | Border3DStyle.Sunken);

            // Six sunken borders for the special-day columns, each advanced by the strip width
            // plus the divider.
            for (int day = 0; day < 6; day++)
            {
                int x = day * (DayStripWidth + LayoutDividerX);

                ControlPaint.DrawBorder3D(graphics, LayoutStartX + x, LayoutStartY - pb_CopyMonday.Height + DayStripHeight + LayoutDividerY, DayStripWidth, DayStripHeight + LayoutBorderWidth + pb_CopyMonday.Height + LayoutBorderWidth, Border3DStyle.Adjust | Border3DStyle.Sunken);
            }

            //
            // Selection highlight
            //

            if (m_FocusedDay > None)
            {
                int y;
                int x;

                if (IsWeekDay(m_FocusedDay))
                {
                    // Week columns share borders and advance by width minus 1; special columns
                    // advance by width plus 16 in the second row. With width 133, Wednesday (2)
                    // gives X 40 + 264 = 304, and special day B (8) gives 40 + 149 = 189.
                    x = m_FocusedDay * (DayStripWidth - 1);
                    y = LayoutStartY - pb_CopyMonday.Height;
                }
                else
                {
                    x = (m_FocusedDay - 7) * (DayStripWidth + LayoutDividerX);
                    y = LayoutStartY - pb_CopyMonday.Height + DayStripHeight + LayoutDividerY;
                }

                x += LayoutStartX;

                using (ULPen pen = new ULPen())
                {
                    // Insert mode draws a separator line and a rectangle around the insert button
                    // and label; copy mode frames only the copy button; any other mode frames the
                    // whole header.
                    if (m_ButtonMode == ButtonMode.Insert)
                    {
                        graphics.DrawLine(
                            pen.Get(
                                m_InsertPressed
                                    ? ULParam.HoverHighlightBodyPressedCol
                                    : ULParam.HighLightCol
                            ),
                            x + pb_CopyMonday.Width + pb_PasteMonday.Width + 2,
                            y + 1,
                            x + pb_CopyMonday.Width + pb_PasteMonday.Width + 2,
                            y + pb_CopyMonday.Height
                        );

                        Rectangle rect =
                            new Rectangle(
                                x + pb_CopyMonday.Width + 1,
                                y,
                                pb_PasteMonday.Width + l_Monday.Width + 2,
                                pb_CopyMonday.Height + 1);

                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), rect);
                    }
                    else if (m_ButtonMode == ButtonMode.Copy)
                    {
                        Rectangle rect = new Rectangle(x, y, pb_CopyMonday.Width + 1, pb_CopyMonday.Height + 1);
                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), rect);
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(x, y, pb_CopyMonday.Width + pb_PasteMonday.Width + l_Monday.Width + 3, pb_CopyMonday.Height + 1);
                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), rect);
                    }
                }

                // The copy button takes the highlight colour (or the pressed colour) only in copy
                // mode; otherwise it shows the label background.
                color = (m_ButtonMode == ButtonMode.Copy) ?
                        m_CopyPressed ? ULParam.HoverHighlightBodyPressedCol : ULParam.HighLightCol : m_ColorLabelBackground;

                if (m_PictureBoxesCopy[m_FocusedDay].BackColor != color)
                {
                    m_PictureBoxesCopy[m_FocusedDay].BackColor = color;
                }

                // The insert button and the label share one colour, so an insert highlight covers
                // both.
                color = (m_ButtonMode == ButtonMode.Insert) ?
                        m_InsertPressed ? ULParam.HoverHighlightBodyPressedCol : ULParam.HighLightCol : m_ColorLabelBackground;

                if (m_PictureBoxesInsert[m_FocusedDay].BackColor != color)
                {
                    m_PictureBoxesInsert[m_FocusedDay].BackColor = color;
                }

                if (m_Labels[m_FocusedDay].BackColor != color)
                {
                    m_Labels[m_FocusedDay].BackColor = color;
                }

                m_Labels[m_FocusedDay].Text = DayName(m_FocusedDay.ToString());
            }

            //
            // Clean up and set text
            //

            color = BackColor;

            // Headers other than the focused one go back to the control's BackColor, undoing any
            // earlier highlight.
            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesCopy)
            {
                if (pair.Key != m_FocusedDay && pair.Value.BackColor != color)
                {
                    pair.Value.BackColor = color;
                }
            }

            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesInsert)
            {
                if (pair.Key != m_FocusedDay && pair.Value.BackColor != color)
                {
                    pair.Value.BackColor = color;
                }
            }

            foreach (KeyValuePair<int, Label> pair in m_Labels)
            {
                if (pair.Key != m_FocusedDay)
                {
                    if (pair.Value.BackColor != color)
                    {
                        pair.Value.BackColor = color;
                    }

                    pair.Value.Text = DayName(pair.Key.ToString());
                }
            }
        }

        /// <summary>
        /// Picks tick and label spacing for a strip. A strip starting on day 0 gets 8 major ticks
        /// (7 day intervals) and 29 labels at 6-hour steps, which is 7 × 24 / 6 + 1; other strips
        /// get 2 major ticks (1 interval) and 5 labels at 6-hour steps.
        /// </summary>
        private RulerParameters GetRuler(DayStrip dayStrip)
        {
            RulerParameters rulerParameters = new RulerParameters();

            if (dayStrip.StartDay.Day == 0)
            {
                rulerParameters.Tics0 = 8;
                rulerParameters.Tics1 = 4;
                rulerParameters.Tics2 = 2;

                rulerParameters.Tics0Length = 5;
                rulerParameters.Tics1Length = 3;
                rulerParameters.Tics2Length = 1;

                rulerParameters.Text0 = 29;
                rulerParameters.Text1 = 6;
            }
            else
            {
                rulerParameters.Tics0 = 2;
                rulerParameters.Tics1 = 4;
                rulerParameters.Tics2 = 2;

                rulerParameters.Tics0Length = 5;
                rulerParameters.Tics1Length = 3;
                rulerParameters.Tics2Length = 1;

                rulerParameters.Text0 = 5;
                rulerParameters.Text1 = 6;
            }

            return rulerParameters;
        }

        /// <summary>
        /// Draws a tick and each security level's short name at that level's Y position beside the
        /// strip, and returns the rectangle covering the names for hover testing. On the left side
        /// the area is fixed: for a strip at X 40 it spans X 13 to 37.
        /// </summary>
        private Rectangle DrawRuler(DayStrip dayStrip, bool onTheRight)
        {
            Rectangle area = new Rectangle();

            Graphics graphics = m_ManagedBackBuffer.Graphics;

            using (ULSolidBrush brush = new ULSolidBrush())
            {
                using (ULPen pen = new ULPen())
                {
                    if (onTheRight)
                    {
                        int x = dayStrip.Location.X + dayStrip.Width + 3;
                        int xText = x + 3;

                        area.X = x;
                        area.Y = dayStrip.Location.Y;
                        area.Height = dayStrip.Height;

                        foreach (Common.Types.DataContracts.Enums.SecurityLevelType securityLevelType in Enum.GetValues(typeof (Common.Types.DataContracts.Enums.SecurityLevelType)))
                        {
                            int y = dayStrip.Location.Y + ULLevelEvent.EventYPos(securityLevelType, dayStrip.Height);
                            graphics.DrawLine(pen.Get(), x, y, xText, y);

                            // The shared ULParam.DateFont is disposed before it is replaced and by
                            // the using block, so it is replaced straight after. Other users of the
                            // shared font then never see a disposed object, and no font is leaked.
                            ULParam.DateFont.Dispose();
                            ULParam.DateFont = new Font("Verdana", 8);
                            using (ULParam.DateFont)
                            {
                                string name = ULLevelEventDescription.GetShortText(securityLevelType);
                                Size size = TextRenderer.MeasureText(name, ULParam.DateFont, new Size(30, 16), TextFormatFlags.Default);
                                graphics.DrawString(name, ULParam.DateFont, brush.Get(), xText + 1, y - size.Height / 2);

                                // The right-hand area grows to the widest name plus 4 px.
                                area.Width = Math.Max(area.Width, (size.Width + 4));
                            }
                            ULParam.DateFont = new Font("Verdana", 8);
                        }
                    }
                    else
                    {
                        int x = dayStrip.Location.X - 3;
                        int xText = x - 3;

                        area.X = xText - 21;
                        area.Y = dayStrip.Location.Y;
                        area.Width = 24;
                        area.Height = dayStrip.Height;

                        foreach (Common.Types.DataContracts.Enums.SecurityLevelType securityLevelType in Enum.GetValues(typeof (Common.Types.DataContracts.Enums.SecurityLevelType)))
                        {
                            int y = dayStrip.Location.Y + ULLevelEvent.EventYPos(securityLevelType, dayStrip.Height);
                            graphics.DrawLine(pen.Get(), x, y, xText, y);

                            ULParam.DateFont.Dispose();
                            ULParam.DateFont = new Font("Verdana", 8);
                            using (ULParam.DateFont)
                            {
                                string name = ULLevelEventDescription.GetShortText(securityLevelType);
                                Size size = TextRenderer.MeasureText(name, ULParam.DateFont, new Size(30, 16), TextFormatFlags.Default);
                                graphics.DrawString(name, ULParam.DateFont, brush.Get(), xText - 21, y - size.Height / 2);
                            }
                            ULParam.DateFont = new Font("Verdana", 8);
                        }
                    }
                }
            }

            return area;
        }

        /// <summary>
        /// Draws the level short names into the level tooltip's own graphics, at Y positions
        /// computed for the week strip's height, so the names line up with the strip rows beside
        /// it.
        /// </summary>
        private void DrawLevelToolTip()
        {
            Graphics graphics = utt_SecurityLevels.theGraphics;

            using (ULSolidBrush brush = new ULSolidBrush())
            {
                foreach (Common.Types.DataContracts.Enums.SecurityLevelType securityLevelType in Enum.GetValues(typeof(Common.Types.DataContracts.Enums.SecurityLevelType)))
                {
                    int y = ULLevelEvent.EventYPos(securityLevelType, ds_Week.Height);

                    ULParam.DateFont.Dispose();
                    ULParam.DateFont = new Font("Verdana", 8);
                    using (ULParam.DateFont)
                    {
                        string name = ULLevelEventDescription.GetShortText(securityLevelType);
                        Size size = TextRenderer.MeasureText(name, ULParam.DateFont, new Size(30, 16), TextFormatFlags.Default);
                        graphics.DrawString(name, ULParam.DateFont, brush.Get(), 1, y - size.Height / 2);
                    }

                    ULParam.DateFont = new Font("Verdana", 8);
                }
            }
        }

        /// <summary>
        /// Draws three tiers of ticks under a strip: evenly spaced major ticks, each interval split
        /// into Tics1 parts and each part into Tics2. For the week strip 924 px wide, the spacing
        /// is 132, 33 and 16.5 px, with tick lengths of 5, 3 and 1 px.
        /// </summary>
        private void DrawTimeRuler(DayStrip dayStrip)
        {
            Graphics graphics = m_ManagedBackBuffer.Graphics;
            RulerParameters parameters = GetRuler(dayStrip);

            int x = dayStrip.Location.X;
            int y = dayStrip.Location.Y + dayStrip.Height + LayoutBorderWidth + LayoutBorderWidth;

            int width = dayStrip.Width - LayoutBorderWidth;

            int y0 = y + parameters.Tics0Length + LayoutBorderWidth;
            int y1 = y + parameters.Tics1Length + LayoutBorderWidth;
            int y2 = y + parameters.Tics2Length + LayoutBorderWidth;

            // There are Tics0 - 1 intervals between Tics0 major ticks; text1 and text2 count the
            // finer divisions across the whole width.
            float text0 = parameters.Tics0 - 1;
            float text1 = parameters.Tics1 * text0;
            float text2 = parameters.Tics2 * text1;

            using (ULPen pen = new ULPen())
            {
                for (int i0 = 0; i0 < parameters.Tics0; i0++)
                {
                    float f0 = i0 * width / text0;

                    int fx0 = (int) (x + f0);
                    graphics.DrawLine(pen.Get(), fx0, y0, fx0, y);

                    // Returning at the last major tick stops subdivisions from being drawn past
                    // the strip's right end.
                    if (i0 == parameters.Tics0 - 1)
                    {
                        return;
                    }

                    for (int i1 = 0; i1 < parameters.Tics1; i1++)
                    {
                        float f1 = i1 * width / text1;

                        int fx1 = (int) (x + f0 + f1);
                        graphics.DrawLine(pen.Get(), fx1, y1, fx1, y);

                        for (int i2 = 0; i2 < parameters.Tics2; i2++)
                        {
                            float f2 = i2 * width / text2;

                            int fx2 = (int) (x + f0 + f1 + f2);
                            graphics.DrawLine(pen.Get(), fx2, y2, fx2, y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws Text0 time labels under the strip, centred on points labelStep apart, starting
        /// from today's midnight and advancing Text1 hours each. Only the time of day is meant to
        /// show.
        /// </summary>
        private void DrawLabels(DayStrip dayStrip)
        {
            int y = dayStrip.Location.Y + dayStrip.Height + LayoutBorderWidth + LayoutBorderWidth + 4 + LayoutBorderWidth;
            int x = dayStrip.Location.X;

            RectangleF rect = new RectangleF(x, y, 30, 16);
            DateTime dateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            RulerParameters parameters = GetRuler(dayStrip);

            float divider = dayStrip.StopDay.Day - dayStrip.StartDay.Day + 1;
            // The number of days spanned sets how many label steps fill the width. For a one-day
            // strip 133 wide: 132 / (24 / 6) = 33 px per label.
            float labelStep = (dayStrip.Width - LayoutBorderWidth) / (divider * 24.0F / parameters.Text1);

            ULParam.DateFont.Dispose();
            ULParam.DateFont = new Font("Verdana", 8);
            using (ULParam.DateFont)
            {
                string s = dateTime.ToString(parameters.Text0Format);

                using (ULSolidBrush brush = new ULSolidBrush())
                {
                    Graphics graphics = m_ManagedBackBuffer.Graphics;

                    // Measured once from the first label; every label reuses this width.
                    Size size = TextRenderer.MeasureText(s, ULParam.DateFont, new Size(30, 16), TextFormatFlags.HorizontalCenter);

                    for (int i = 0; i < parameters.Text0; i++)
                    {
                        rect.Width = size.Width;
                        rect.X = x - size.Width / 2 + (int) (i * labelStep) - LayoutBorderWidth;
                        graphics.DrawString(s, ULParam.DateFont, brush.Get(), rect, new StringFormat { Alignment = StringAlignment.Center });
                        dateTime = dateTime.AddHours(parameters.Text1);
                        s = dateTime.ToString(parameters.Text0Format);
                    }
                }
            }

            ULParam.DateFont = new Font("Verdana", 8);
        }

        /// <summary>
        /// Positions and sizes the strips and header controls from the snapped strip size, and
        /// gives each strip its start and stop day types. The week strip spans days 0 to Sunday,
        /// and each special strip covers only its own tag. With width 133 and height 289 the week
        /// strip is 925 × 289 at (40, 36), and the second row starts at Y 385.
        /// </summary>
        private void LayoutControls()
        {
            SuspendLayout();

            CalculateDayStripWidth();

            int daystripheight = DayStripHeight + LayoutBorderWidth;

            foreach (KeyValuePair<int, DayStrip> pair in m_DayStrips)
            {
                int x;
                int y;

                if (IsWeekDay(pair.Key))
                {
                    x = LayoutStartX;
                    y = LayoutStartY + 2;
                    // Seven columns sharing six borders: 7 × (133 - 1) + 1 = 925.
                    pair.Value.Size = new Size(7 * (DayStripWidth - 1) + LayoutBorderWidth, DayStripHeight);
                }
                else
                {
                    x = LayoutStartX + (pair.Key - 7) * (DayStripWidth + LayoutDividerX);
                    y = LayoutStartY + 2 + DayStripHeight + LayoutDividerY;
                    pair.Value.Size = new Size(DayStripWidth, DayStripHeight);
                }

                pair.Value.Location = new Point(x, y);
                pair.Value.SetStartDayType(ULTimeEventMark.GetDayType(pair.Key));
                pair.Value.SetStopDayType(pair.Key == 0 ? ULTimeEventMark.GetDayType((int)ULParam.CalendarPeriods.SU) : ULTimeEventMark.GetDayType(pair.Key));
            }

            // Makes the hover-dark colour transparent in every checkbox image.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(CheckBox))
                {
                    ((Bitmap) ((CheckBox) Controls[i]).BackgroundImage).MakeTransparent(ULParam.HoverDarkCol);
                }
            }

            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesCopy)
            {
                ((Bitmap) pair.Value.Image).MakeTransparent(m_ColorTransparent);
                int x;
                int y;

                if (IsWeekDay(pair.Key))
                {
                    // Copy buttons sit one pixel inside their column's left edge; the header Y 34
                    // + 2 - 30 - 1 = 5 puts them directly above the strip.
                    x = LayoutStartX + pair.Key * (DayStripWidth - 1) + 1;
                    y = LayoutStartY + 2 - l_Monday.Height - 1;
                }
                else
                {
                    x = LayoutStartX + (pair.Key - 7) * (DayStripWidth + LayoutDividerX) + 1;
                    y = LayoutStartY + 1 + daystripheight + LayoutDividerY - l_Monday.Height - 1;
                }

                pair.Value.Location = new Point(x, y);
            }

            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesInsert)
            {
                ((Bitmap) pair.Value.Image).MakeTransparent(m_ColorTransparent);
                int x;
                int y;

                if (IsWeekDay(pair.Key))
                {
                    // Insert buttons follow the copy button, with a 2-pixel offset from the column
                    // edge.
                    x = LayoutStartX + pair.Key * (DayStripWidth - 1) + 2 + pb_CopyMonday.Width;
                    y = LayoutStartY + 2 - l_Monday.Height - 1;
                }
                else
                {
                    x = LayoutStartX + (pair.Key - 7) * (DayStripWidth + LayoutDividerX) + 2 + pb_CopyMonday.Width;
                    y = LayoutStartY + 1 + daystripheight + LayoutDividerY - l_Monday.Height - 1;
                }

                pair.Value.Location = new Point(x, y);
            }

            foreach (KeyValuePair<int, Label> pair in m_Labels)
            {
                int x;
                int y;

                if (IsWeekDay(pair.Key))
                {
                    x = LayoutStartX + pair.Key * (DayStripWidth - 1) + 2 + pb_CopyMonday.Width + LayoutBorderWidth + pb_PasteMonday.Width;
                    y = LayoutStartY + 2 - l_Monday.Height - 1;
                }
                else
                {
                    x = LayoutStartX + (pair.Key - 7) * (DayStripWidth + LayoutDividerX) + 2 + pb_CopyMonday.Width + LayoutBorderWidth + pb_PasteMonday.Width;
                    y = LayoutStartY + 1 + daystripheight + LayoutDividerY - l_Monday.Height - 1;
                }

                pair.Value.Location = new Point(x, y);
                // Each label takes what is left of the column after both buttons and 4 px of
                // margin.
                pair.Value.Width = DayStripWidth - pb_CopyMonday.Width - pb_PasteMonday.Width - 4;
            }

            ResumeLayout();
        }

        #endregion

        #region Support

        /// <summary>
        /// Maps the sender of a mouse event to a day number: strips by hit-testing the mouse point,
        /// buttons by tag with the insert bit removed, labels by tag, and the control or a tooltip
        /// by testing headers and then strips. Anything else gives None.
        /// </summary>
        private int GetFocusedDay(object sender)
        {
            if (sender.GetType() == typeof (DayStrip))
            {
                return GetDayStripDay(m_MouseLocation);
            }

            if (sender.GetType() == typeof (PictureBox))
            {
                int tag = GetTagValue((PictureBox) sender);

                if ((tag & InsertButtonsDayUpperMask) > 0)
                {
                    tag = tag & InsertButtonsDayLowerMask;
                }

                return tag;
            }

            if (sender.GetType() == typeof (Label))
            {
                return GetTagValue((Label) sender);
            }

            if (sender.Equals(this) || sender.GetType() == typeof(UnilockToolTip))
            {
                return GetControlDay(m_MouseLocation);
            }

            return None;
        }

        /// <summary>
        /// Returns the hovered strip's GetCurrentTag value rather than its Tag, or -1 when the
        /// point is outside every strip.
        /// </summary>
        private int GetDayStripDay(Point location)
        {
            foreach (DayStrip dayStrip in m_DayStrips.Values)
            {
                if (ControlHitTest(location, dayStrip))
                {
                    return dayStrip.GetCurrentTag();
                }
            }

            return -1;
        }

        /// <summary>
        /// Header controls are tested before the strips; the first match in key order wins.
        /// </summary>
        private int GetControlDay(Point location)
        {
            foreach (int day in m_Labels.Keys)
            {
                if (ControlHitTest(location, m_PictureBoxesCopy[day]))
                {
                    return day;
                }

                if (ControlHitTest(location, m_PictureBoxesInsert[day]))
                {
                    return day;
                }

                if (ControlHitTest(location, m_Labels[day]))
                {
                    return day;
                }
            }

            return GetDayStripDay(location);
        }

        /// <summary>
        /// Days 0 to 6 are week columns in the top row; higher numbers are special-day columns in
        /// the second row.
        /// </summary>
        private static bool IsWeekDay(int day)
        {
            return (day < 7);
        }

        /// <summary>
        /// Parses the Tag as an integer; a missing or non-numeric Tag throws.
        /// </summary>
        private static int GetTagValue(Control control)
        {
            return Convert.ToInt32(control.Tag.ToString());
        }

        /// <summary>
        /// The copy button is tested before the insert button and label of the same day.
        /// </summary>
        private ButtonMode GetButtonMode(Point location)
        {
            foreach (int day in m_Labels.Keys)
            {
                if (ControlHitTest(location, m_PictureBoxesCopy[day]))
                {
                    return ButtonMode.Copy;
                }

                if (ControlHitTest(location, m_PictureBoxesInsert[day]) || ControlHitTest(location, m_Labels[day]))
                {
                    return ButtonMode.Insert;
                }
            }

            return ButtonMode.Unknown;
        }

        /// <summary>
        /// Uses the control's Location and Size, which are in parent coordinates, so the point must
        /// be in this control's client coordinates, as MouseMove produces.
        /// </summary>
        private static bool ControlHitTest(Point location, Control control)
        {
            Rectangle rectangle = new Rectangle(control.Location, control.Size);
            return rectangle.Contains(location);
        }

        /// <summary>
        /// Takes the day as a string and parses it back to an int. Week days get culture names,
        /// special days get the NameSpecialDay properties, and an unmatched number gives an empty
        /// string.
        /// </summary>
        private string DayName(string day)
        {
            var name = string.Empty;

            switch (Convert.ToInt32(day))
            {
                case (int)ULParam.CalendarPeriods.MO:
                    name = ULCulture.DayName(DayOfWeek.Monday); break;
                
                case (int)ULParam.CalendarPeriods.TU:
                    name = ULCulture.DayName(DayOfWeek.Tuesday); break;
                
                case (int)ULParam.CalendarPeriods.WE:
                    name = ULCulture.DayName(DayOfWeek.Wednesday); break;
                
                case (int)ULParam.CalendarPeriods.TH:
                    name = ULCulture.DayName(DayOfWeek.Thursday); break;
                
                case (int)ULParam.CalendarPeriods.FR:
                    name = ULCulture.DayName(DayOfWeek.Friday); break;
                
                case (int)ULParam.CalendarPeriods.SA:
                    name = ULCulture.DayName(DayOfWeek.Saturday); break;
                
                case (int)ULParam.CalendarPeriods.SU:
                    name = ULCulture.DayName(DayOfWeek.Sunday); break;

                case (int)ULParam.CalendarPeriods.E1:
                    name = NameSpecialDayA; break;
                
                case (int)ULParam.CalendarPeriods.E2:
                    name = NameSpecialDayB; break;
                
                case (int)ULParam.CalendarPeriods.E3:
                    name = NameSpecialDayC; break;
                
                case (int)ULParam.CalendarPeriods.E4:
                    name = NameSpecialDayD; break;
                
                case (int)ULParam.CalendarPeriods.E5:
                    name = NameSpecialDayE; break;
                
                case (int)ULParam.CalendarPeriods.E6:
                    name = NameSpecialDayF; break;
            }

            return name;
        }

        /// <summary>
        /// Shows the active copy image on the chosen button and the plain image on all others, and
        /// records the chosen day as the paste source. An exception for one button is ignored, so
        /// the rest still get their images.
        /// </summary>
        private void SetCopyInsertButtons(PictureBox source)
        {
            foreach (var pair in m_PictureBoxesCopy)
            {
                try
                {
                    if (pair.Value.Equals(source))
                    {
                        pair.Value.Image = Resources.IMG153_Copy_Active_11_9;
                        m_ActiveDay = pair.Key;
                    }
                    else
                    {
                        pair.Value.Image = Resources.IMG153_Copy_11x9;
                    }

                    ((Bitmap)pair.Value.Image).MakeTransparent(m_ColorTransparent);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies the source day's change points onto the target day. The copies keep their times
        /// and security levels and replace whatever the target day held. For example, Monday with
        /// 08:00 and 17:00, pasted onto Wednesday (tag 18, day 2), leaves Wednesday with exactly
        /// 08:00 and 17:00.
        /// </summary>
        private void InsertClicked(object sender)
        {
            if (m_ActiveDay == -1)
            {
                return;
            }

            // Masking accepts both insert-button tags (16 and up) and label tags (0 to 12).
            int toDay = GetTagValue((Control) sender) & InsertButtonsDayLowerMask;

            // Pasting a day onto itself would delete its own points before re-adding them, so it
            // is skipped.
            if (m_ActiveDay == toDay)
            {
                return;
            }

            m_LevelEventsInsert.Clear();
            ULLevelEvent levelEvent;
            foreach (ULLevelEvent level in m_LevelEvents)
            {
                levelEvent = new ULLevelEvent(level.StartMark, level.SecurityLevel);
                ULTimeEventMark startMark = levelEvent.StartMark;
                if (startMark.Day == m_ActiveDay)
                {
                    // Start and stop are both set to the retargeted mark; the stop is left for the
                    // strips to work out after redistribution.
                    levelEvent.StopMark = levelEvent.StartMark =
                                          new ULTimeEventMark(ULTimeEventMark.GetDayType(toDay), levelEvent.StartMark.Hour, levelEvent.StartMark.Minute);

                    m_LevelEventsInsert.Add(levelEvent);
                }
            }

            // The target day's old points are removed from the end, so RemoveAt does not skip
            // entries.
            for (int i = m_LevelEvents.Count - 1; i >= 0; i--)
            {
                levelEvent = m_LevelEvents[i];
                ULTimeEventMark startMark = levelEvent.StartMark;
                if (startMark.Day == toDay)
                {
                    m_LevelEvents.RemoveAt(i);
                }
            }

            foreach (ULLevelEvent level in m_LevelEventsInsert)
            {
                ULTimeEventMark startMark = level.StartMark;
                if (startMark.Day == toDay)
                {
                    // Copies go in through AddEvent so they land sorted; pasting stops at the
                    // first copy refused by the 32-event limit.
                    if (!AddEvent(level, false, Common.Types.TimeEventType.SecurityLevelTable))
                    {
                        break;
                    }
                }
            }

            // Only redistribution and a repaint happen here; the click handler runs
            // CheckForChanges afterwards.
            Distribute();
            Invalidate(true);
            Update();
        }

        /// <summary>
        /// One message tooltip is reused for all hints; each call replaces its text and position.
        /// </summary>
        private void ShowToolTipMessage(string text, Point position)
        {
            utt_Message.ToolTipText = text;
            utt_Message.ToolTipPoint = position;
            utt_Message.Show();
        }
        
        #endregion
        #endregion

        #region Component Designer

        private IContainer components;
        private DayStrip ds_Week;
        private DayStrip ds_SpecialDayF;
        private DayStrip ds_SpecialDayE;
        private DayStrip ds_SpecialDayD;
        private DayStrip ds_SpecialDayC;
        private DayStrip ds_SpecialDayB;
        private DayStrip ds_SpecialDayA;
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
        private PictureBox pb_PasteMonday;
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
        private UnilockToolTip utt_FocusStartTime;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem InsertShiftToolStripMenuItem;
        private ToolStripMenuItem RemoveShiftToolStripMenuItem;
        private UnilockToolTip utt_SecurityLevels;
        private CheckBox cb_FineTune;
        private UnilockToolTip utt_Message;

        /// <summary>
        /// Disposes the components container before the base control; the back buffer is released
        /// by MemoryCleanup and on resize instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires every child control. The Tag values set here are the keys the Load
        /// handler uses: labels 0 to 12, copy buttons 0 to 12, insert buttons 16 to 28, strips 0
        /// and 7 to 12. Only the week strip gets key handlers and Wraparound. The fixed positions
        /// here are replaced when a resize runs LayoutControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SecurityLevelsControl));
            this.l_Monday = new Label();
            this.l_Tuesday = new Label();
            this.l_Wednesday = new Label();
            this.l_Thursday = new Label();
            this.l_Friday = new Label();
            this.l_Saturday = new Label();
            this.l_Sunday = new Label();
            this.l_SpecialDayA = new Label();
            this.l_SpecialDayB = new Label();
            this.l_SpecialDayC = new Label();
            this.l_SpecialDayD = new Label();
            this.l_SpecialDayE = new Label();
            this.l_SpecialDayF = new Label();
            this.pb_CopyMonday = new PictureBox();
            this.pb_PasteMonday = new PictureBox();
            this.pb_CopyTuesday = new PictureBox();
            this.pb_CopyWednesday = new PictureBox();
            this.pb_CopyThursday = new PictureBox();
            this.pb_CopyFriday = new PictureBox();
            this.pb_CopySaturday = new PictureBox();
            this.pb_CopySunday = new PictureBox();
            this.pb_CopySpecialDayA = new PictureBox();
            this.pb_CopySpecialDayB = new PictureBox();
            this.pb_CopySpecialDayC = new PictureBox();
            this.pb_CopySpecialDayD = new PictureBox();
            this.pb_CopySpecialDayE = new PictureBox();
            this.pb_CopySpecialDayF = new PictureBox();
            this.pb_PasteTuesday = new PictureBox();
            this.pb_PasteWednesday = new PictureBox();
            this.pb_PasteThursday = new PictureBox();
            this.pb_PasteFriday = new PictureBox();
            this.pb_PasteSaturday = new PictureBox();
            this.pb_PasteSunday = new PictureBox();
            this.pb_PasteSpecialDayA = new PictureBox();
            this.pb_PasteSpecialDayB = new PictureBox();
            this.pb_PasteSpecialDayC = new PictureBox();
            this.pb_PasteSpecialDayD = new PictureBox();
            this.pb_PasteSpecialDayE = new PictureBox();
            this.pb_PasteSpecialDayF = new PictureBox();
            this.cb_FineTune = new CheckBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.InsertShiftToolStripMenuItem = new ToolStripMenuItem();
            this.RemoveShiftToolStripMenuItem = new ToolStripMenuItem();
            this.utt_SecurityLevels = new UnilockToolTip();
            this.utt_Message = new UnilockToolTip();
            this.utt_FocusStartTime = new UnilockToolTip();
            this.ds_SpecialDayF = new DayStrip();
            this.ds_SpecialDayE = new DayStrip();
            this.ds_SpecialDayD = new DayStrip();
            this.ds_SpecialDayC = new DayStrip();
            this.ds_SpecialDayB = new DayStrip();
            this.ds_SpecialDayA = new DayStrip();
            this.ds_Week = new DayStrip();
            ((ISupportInitialize)(this.pb_CopyMonday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteMonday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopyTuesday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopyWednesday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopyThursday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopyFriday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySaturday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySunday)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayA)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayB)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayC)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayD)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayE)).BeginInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayF)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteTuesday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteWednesday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteThursday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteFriday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSaturday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSunday)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayA)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayB)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayC)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayD)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayE)).BeginInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayF)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_Monday
            // 
            this.l_Monday.BackColor = SystemColors.Control;
            this.l_Monday.Cursor = Cursors.Hand;
            this.l_Monday.FlatStyle = FlatStyle.Popup;
            this.l_Monday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Monday.ForeColor = Color.Black;
            this.l_Monday.Location = new Point(95, 14);
            this.l_Monday.Name = "l_Monday";
            this.l_Monday.Size = new Size(51, 30);
            this.l_Monday.TabIndex = 32;
            this.l_Monday.Tag = "0";
            this.l_Monday.Text = "MO";
            this.l_Monday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Monday.Click += new EventHandler(this.labelNN_Click);
            this.l_Monday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Monday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Monday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Monday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Monday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Tuesday
            // 
            this.l_Tuesday.Cursor = Cursors.Hand;
            this.l_Tuesday.FlatStyle = FlatStyle.Flat;
            this.l_Tuesday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Tuesday.Location = new Point(230, 14);
            this.l_Tuesday.Name = "l_Tuesday";
            this.l_Tuesday.Size = new Size(51, 30);
            this.l_Tuesday.TabIndex = 58;
            this.l_Tuesday.Tag = "1";
            this.l_Tuesday.Text = "TU";
            this.l_Tuesday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Tuesday.Click += new EventHandler(this.labelNN_Click);
            this.l_Tuesday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Tuesday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Tuesday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Tuesday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Tuesday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Wednesday
            // 
            this.l_Wednesday.Cursor = Cursors.Hand;
            this.l_Wednesday.FlatStyle = FlatStyle.Flat;
            this.l_Wednesday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Wednesday.Location = new Point(374, 14);
            this.l_Wednesday.Name = "l_Wednesday";
            this.l_Wednesday.Size = new Size(51, 30);
            this.l_Wednesday.TabIndex = 59;
            this.l_Wednesday.Tag = "2";
            this.l_Wednesday.Text = "WE";
            this.l_Wednesday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Wednesday.Click += new EventHandler(this.labelNN_Click);
            this.l_Wednesday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Wednesday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Wednesday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Wednesday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Wednesday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Thursday
            // 
            this.l_Thursday.Cursor = Cursors.Hand;
            this.l_Thursday.FlatStyle = FlatStyle.Flat;
            this.l_Thursday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Thursday.Location = new Point(544, 14);
            this.l_Thursday.Name = "l_Thursday";
            this.l_Thursday.Size = new Size(51, 30);
            this.l_Thursday.TabIndex = 60;
            this.l_Thursday.Tag = "3";
            this.l_Thursday.Text = "TH";
            this.l_Thursday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Thursday.Click += new EventHandler(this.labelNN_Click);
            this.l_Thursday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Thursday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Thursday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Thursday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Thursday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Friday
            // 
            this.l_Friday.Cursor = Cursors.Hand;
            this.l_Friday.FlatStyle = FlatStyle.Flat;
            this.l_Friday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Friday.Location = new Point(678, 14);
            this.l_Friday.Name = "l_Friday";
            this.l_Friday.Size = new Size(51, 30);
            this.l_Friday.TabIndex = 61;
            this.l_Friday.Tag = "4";
            this.l_Friday.Text = "FR";
            this.l_Friday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Friday.Click += new EventHandler(this.labelNN_Click);
            this.l_Friday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Friday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Friday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Friday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Friday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Saturday
            // 
            this.l_Saturday.Cursor = Cursors.Hand;
            this.l_Saturday.FlatStyle = FlatStyle.Flat;
            this.l_Saturday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Saturday.Location = new Point(815, 14);
            this.l_Saturday.Name = "l_Saturday";
            this.l_Saturday.Size = new Size(51, 30);
            this.l_Saturday.TabIndex = 62;
            this.l_Saturday.Tag = "5";
            this.l_Saturday.Text = "SA";
            this.l_Saturday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Saturday.Click += new EventHandler(this.labelNN_Click);
            this.l_Saturday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Saturday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Saturday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Saturday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Saturday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_Sunday
            // 
            this.l_Sunday.Cursor = Cursors.Hand;
            this.l_Sunday.FlatStyle = FlatStyle.Flat;
            this.l_Sunday.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_Sunday.Location = new Point(953, 14);
            this.l_Sunday.Name = "l_Sunday";
            this.l_Sunday.Size = new Size(51, 30);
            this.l_Sunday.TabIndex = 63;
            this.l_Sunday.Tag = "6";
            this.l_Sunday.Text = "SU";
            this.l_Sunday.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Sunday.Click += new EventHandler(this.labelNN_Click);
            this.l_Sunday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_Sunday.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_Sunday.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_Sunday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_Sunday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayA
            // 
            this.l_SpecialDayA.Cursor = Cursors.Hand;
            this.l_SpecialDayA.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayA.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayA.Location = new Point(74, 386);
            this.l_SpecialDayA.Name = "l_SpecialDayA";
            this.l_SpecialDayA.Size = new Size(51, 30);
            this.l_SpecialDayA.TabIndex = 64;
            this.l_SpecialDayA.Tag = "7";
            this.l_SpecialDayA.Text = "A";
            this.l_SpecialDayA.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayA.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayA.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayA.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayA.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayA.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayA.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayB
            // 
            this.l_SpecialDayB.AccessibleDescription = "";
            this.l_SpecialDayB.AccessibleName = "";
            this.l_SpecialDayB.Cursor = Cursors.Hand;
            this.l_SpecialDayB.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayB.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayB.Location = new Point(240, 386);
            this.l_SpecialDayB.Name = "l_SpecialDayB";
            this.l_SpecialDayB.Size = new Size(51, 30);
            this.l_SpecialDayB.TabIndex = 65;
            this.l_SpecialDayB.Tag = "8";
            this.l_SpecialDayB.Text = "B";
            this.l_SpecialDayB.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayB.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayB.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayB.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayB.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayB.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayB.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayC
            // 
            this.l_SpecialDayC.Cursor = Cursors.Hand;
            this.l_SpecialDayC.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayC.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayC.Location = new Point(398, 386);
            this.l_SpecialDayC.Name = "l_SpecialDayC";
            this.l_SpecialDayC.Size = new Size(51, 30);
            this.l_SpecialDayC.TabIndex = 66;
            this.l_SpecialDayC.Tag = "9";
            this.l_SpecialDayC.Text = "C";
            this.l_SpecialDayC.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayC.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayC.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayC.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayC.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayC.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayC.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayD
            // 
            this.l_SpecialDayD.Cursor = Cursors.Hand;
            this.l_SpecialDayD.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayD.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayD.Location = new Point(556, 386);
            this.l_SpecialDayD.Name = "l_SpecialDayD";
            this.l_SpecialDayD.Size = new Size(51, 30);
            this.l_SpecialDayD.TabIndex = 67;
            this.l_SpecialDayD.Tag = "10";
            this.l_SpecialDayD.Text = "D";
            this.l_SpecialDayD.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayD.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayD.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayD.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayD.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayD.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayD.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayE
            // 
            this.l_SpecialDayE.Cursor = Cursors.Hand;
            this.l_SpecialDayE.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayE.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayE.Location = new Point(705, 386);
            this.l_SpecialDayE.Name = "l_SpecialDayE";
            this.l_SpecialDayE.Size = new Size(51, 30);
            this.l_SpecialDayE.TabIndex = 68;
            this.l_SpecialDayE.Tag = "11";
            this.l_SpecialDayE.Text = "E";
            this.l_SpecialDayE.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayE.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayE.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayE.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayE.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayE.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayE.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // l_SpecialDayF
            // 
            this.l_SpecialDayF.Cursor = Cursors.Hand;
            this.l_SpecialDayF.FlatStyle = FlatStyle.Flat;
            this.l_SpecialDayF.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.l_SpecialDayF.Location = new Point(865, 386);
            this.l_SpecialDayF.Name = "l_SpecialDayF";
            this.l_SpecialDayF.Size = new Size(51, 30);
            this.l_SpecialDayF.TabIndex = 69;
            this.l_SpecialDayF.Tag = "12";
            this.l_SpecialDayF.Text = "F";
            this.l_SpecialDayF.TextAlign = ContentAlignment.MiddleLeft;
            this.l_SpecialDayF.Click += new EventHandler(this.labelNN_Click);
            this.l_SpecialDayF.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
            this.l_SpecialDayF.MouseEnter += new EventHandler(this.labelNN_MouseEnter);
            this.l_SpecialDayF.MouseLeave += new EventHandler(this.labelNN_MouseLeave);
            this.l_SpecialDayF.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
            this.l_SpecialDayF.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
            // 
            // pb_CopyMonday
            // 
            this.pb_CopyMonday.BackColor = SystemColors.Control;
            this.pb_CopyMonday.Cursor = Cursors.Hand;
            this.pb_CopyMonday.Image = ((Image)(resources.GetObject("pb_CopyMonday.Image")));
            this.pb_CopyMonday.InitialImage = Resources.IMG153_Copy_11x9;
            this.pb_CopyMonday.Location = new Point(40, 14);
            this.pb_CopyMonday.Name = "pb_CopyMonday";
            this.pb_CopyMonday.Size = new Size(14, 30);
            this.pb_CopyMonday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopyMonday.TabIndex = 70;
            this.pb_CopyMonday.TabStop = false;
            this.pb_CopyMonday.Tag = "0";
            this.pb_CopyMonday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopyMonday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopyMonday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopyMonday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopyMonday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopyMonday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_PasteMonday
            // 
            this.pb_PasteMonday.BackColor = SystemColors.Control;
            this.pb_PasteMonday.Cursor = Cursors.Hand;
            this.pb_PasteMonday.Image = Resources.IMG153_Insert_Active_11x9;
            this.pb_PasteMonday.InitialImage = ((Image)(resources.GetObject("pb_PasteMonday.InitialImage")));
            this.pb_PasteMonday.Location = new Point(64, 14);
            this.pb_PasteMonday.Name = "pb_PasteMonday";
            this.pb_PasteMonday.Size = new Size(14, 30);
            this.pb_PasteMonday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteMonday.TabIndex = 71;
            this.pb_PasteMonday.TabStop = false;
            this.pb_PasteMonday.Tag = "16";
            this.pb_PasteMonday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteMonday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteMonday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteMonday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteMonday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteMonday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_CopyTuesday
            // 
            this.pb_CopyTuesday.Cursor = Cursors.Hand;
            this.pb_CopyTuesday.Image = ((Image)(resources.GetObject("pb_CopyTuesday.Image")));
            this.pb_CopyTuesday.InitialImage = ((Image)(resources.GetObject("pb_CopyTuesday.InitialImage")));
            this.pb_CopyTuesday.Location = new Point(165, 14);
            this.pb_CopyTuesday.Name = "pb_CopyTuesday";
            this.pb_CopyTuesday.Size = new Size(14, 30);
            this.pb_CopyTuesday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopyTuesday.TabIndex = 72;
            this.pb_CopyTuesday.TabStop = false;
            this.pb_CopyTuesday.Tag = "1";
            this.pb_CopyTuesday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopyTuesday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopyTuesday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopyTuesday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopyTuesday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopyTuesday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopyWednesday
            // 
            this.pb_CopyWednesday.Cursor = Cursors.Hand;
            this.pb_CopyWednesday.Image = ((Image)(resources.GetObject("pb_CopyWednesday.Image")));
            this.pb_CopyWednesday.InitialImage = ((Image)(resources.GetObject("pb_CopyWednesday.InitialImage")));
            this.pb_CopyWednesday.Location = new Point(313, 14);
            this.pb_CopyWednesday.Name = "pb_CopyWednesday";
            this.pb_CopyWednesday.Size = new Size(14, 30);
            this.pb_CopyWednesday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopyWednesday.TabIndex = 74;
            this.pb_CopyWednesday.TabStop = false;
            this.pb_CopyWednesday.Tag = "2";
            this.pb_CopyWednesday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopyWednesday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopyWednesday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopyWednesday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopyWednesday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopyWednesday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopyThursday
            // 
            this.pb_CopyThursday.Cursor = Cursors.Hand;
            this.pb_CopyThursday.Image = ((Image)(resources.GetObject("pb_CopyThursday.Image")));
            this.pb_CopyThursday.InitialImage = ((Image)(resources.GetObject("pb_CopyThursday.InitialImage")));
            this.pb_CopyThursday.Location = new Point(457, 14);
            this.pb_CopyThursday.Name = "pb_CopyThursday";
            this.pb_CopyThursday.Size = new Size(14, 30);
            this.pb_CopyThursday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopyThursday.TabIndex = 75;
            this.pb_CopyThursday.TabStop = false;
            this.pb_CopyThursday.Tag = "3";
            this.pb_CopyThursday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopyThursday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopyThursday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopyThursday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopyThursday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopyThursday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopyFriday
            // 
            this.pb_CopyFriday.Cursor = Cursors.Hand;
            this.pb_CopyFriday.Image = ((Image)(resources.GetObject("pb_CopyFriday.Image")));
            this.pb_CopyFriday.InitialImage = ((Image)(resources.GetObject("pb_CopyFriday.InitialImage")));
            this.pb_CopyFriday.Location = new Point(615, 14);
            this.pb_CopyFriday.Name = "pb_CopyFriday";
            this.pb_CopyFriday.Size = new Size(14, 30);
            this.pb_CopyFriday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopyFriday.TabIndex = 76;
            this.pb_CopyFriday.TabStop = false;
            this.pb_CopyFriday.Tag = "4";
            this.pb_CopyFriday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopyFriday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopyFriday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopyFriday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopyFriday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopyFriday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySaturday
            // 
            this.pb_CopySaturday.Cursor = Cursors.Hand;
            this.pb_CopySaturday.Image = ((Image)(resources.GetObject("pb_CopySaturday.Image")));
            this.pb_CopySaturday.InitialImage = ((Image)(resources.GetObject("pb_CopySaturday.InitialImage")));
            this.pb_CopySaturday.Location = new Point(766, 14);
            this.pb_CopySaturday.Name = "pb_CopySaturday";
            this.pb_CopySaturday.Size = new Size(14, 30);
            this.pb_CopySaturday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySaturday.TabIndex = 77;
            this.pb_CopySaturday.TabStop = false;
            this.pb_CopySaturday.Tag = "5";
            this.pb_CopySaturday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySaturday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySaturday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySaturday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySaturday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySaturday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySunday
            // 
            this.pb_CopySunday.Cursor = Cursors.Hand;
            this.pb_CopySunday.Image = ((Image)(resources.GetObject("pb_CopySunday.Image")));
            this.pb_CopySunday.InitialImage = ((Image)(resources.GetObject("pb_CopySunday.InitialImage")));
            this.pb_CopySunday.Location = new Point(895, 14);
            this.pb_CopySunday.Name = "pb_CopySunday";
            this.pb_CopySunday.Size = new Size(14, 30);
            this.pb_CopySunday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySunday.TabIndex = 78;
            this.pb_CopySunday.TabStop = false;
            this.pb_CopySunday.Tag = "6";
            this.pb_CopySunday.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySunday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySunday.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySunday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySunday.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySunday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayA
            // 
            this.pb_CopySpecialDayA.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayA.Image = ((Image)(resources.GetObject("pb_CopySpecialDayA.Image")));
            this.pb_CopySpecialDayA.InitialImage = ((Image)(resources.GetObject("pb_CopySpecialDayA.InitialImage")));
            this.pb_CopySpecialDayA.Location = new Point(30, 386);
            this.pb_CopySpecialDayA.Name = "pb_CopySpecialDayA";
            this.pb_CopySpecialDayA.Size = new Size(14, 30);
            this.pb_CopySpecialDayA.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayA.TabIndex = 84;
            this.pb_CopySpecialDayA.TabStop = false;
            this.pb_CopySpecialDayA.Tag = "7";
            this.pb_CopySpecialDayA.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayA.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayA.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayA.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayA.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayA.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayB
            // 
            this.pb_CopySpecialDayB.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayB.Image = ((Image)(resources.GetObject("pb_CopySpecialDayB.Image")));
            this.pb_CopySpecialDayB.InitialImage = ((Image)(resources.GetObject("pb_CopySpecialDayB.InitialImage")));
            this.pb_CopySpecialDayB.Location = new Point(196, 386);
            this.pb_CopySpecialDayB.Name = "pb_CopySpecialDayB";
            this.pb_CopySpecialDayB.Size = new Size(14, 30);
            this.pb_CopySpecialDayB.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayB.TabIndex = 85;
            this.pb_CopySpecialDayB.TabStop = false;
            this.pb_CopySpecialDayB.Tag = "8";
            this.pb_CopySpecialDayB.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayB.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayB.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayB.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayB.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayB.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayC
            // 
            this.pb_CopySpecialDayC.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayC.Image = ((Image)(resources.GetObject("pb_CopySpecialDayC.Image")));
            this.pb_CopySpecialDayC.InitialImage = ((Image)(resources.GetObject("pb_CopySpecialDayC.InitialImage")));
            this.pb_CopySpecialDayC.Location = new Point(337, 386);
            this.pb_CopySpecialDayC.Name = "pb_CopySpecialDayC";
            this.pb_CopySpecialDayC.Size = new Size(14, 30);
            this.pb_CopySpecialDayC.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayC.TabIndex = 86;
            this.pb_CopySpecialDayC.TabStop = false;
            this.pb_CopySpecialDayC.Tag = "9";
            this.pb_CopySpecialDayC.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayC.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayC.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayC.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayC.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayC.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayD
            // 
            this.pb_CopySpecialDayD.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayD.Image = ((Image)(resources.GetObject("pb_CopySpecialDayD.Image")));
            this.pb_CopySpecialDayD.InitialImage = ((Image)(resources.GetObject("pb_CopySpecialDayD.InitialImage")));
            this.pb_CopySpecialDayD.Location = new Point(498, 386);
            this.pb_CopySpecialDayD.Name = "pb_CopySpecialDayD";
            this.pb_CopySpecialDayD.Size = new Size(14, 30);
            this.pb_CopySpecialDayD.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayD.TabIndex = 87;
            this.pb_CopySpecialDayD.TabStop = false;
            this.pb_CopySpecialDayD.Tag = "10";
            this.pb_CopySpecialDayD.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayD.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayD.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayD.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayD.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayD.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayE
            // 
            this.pb_CopySpecialDayE.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayE.Image = ((Image)(resources.GetObject("pb_CopySpecialDayE.Image")));
            this.pb_CopySpecialDayE.InitialImage = ((Image)(resources.GetObject("pb_CopySpecialDayE.InitialImage")));
            this.pb_CopySpecialDayE.Location = new Point(644, 386);
            this.pb_CopySpecialDayE.Name = "pb_CopySpecialDayE";
            this.pb_CopySpecialDayE.Size = new Size(14, 30);
            this.pb_CopySpecialDayE.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayE.TabIndex = 88;
            this.pb_CopySpecialDayE.TabStop = false;
            this.pb_CopySpecialDayE.Tag = "11";
            this.pb_CopySpecialDayE.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayE.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayE.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayE.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayE.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayE.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_CopySpecialDayF
            // 
            this.pb_CopySpecialDayF.Cursor = Cursors.Hand;
            this.pb_CopySpecialDayF.Image = Resources.IMG153_Copy_11x9;
            this.pb_CopySpecialDayF.InitialImage = Resources.IMG153_Copy_11x9;
            this.pb_CopySpecialDayF.Location = new Point(802, 386);
            this.pb_CopySpecialDayF.Name = "pb_CopySpecialDayF";
            this.pb_CopySpecialDayF.Size = new Size(14, 30);
            this.pb_CopySpecialDayF.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_CopySpecialDayF.TabIndex = 89;
            this.pb_CopySpecialDayF.TabStop = false;
            this.pb_CopySpecialDayF.Tag = "12";
            this.pb_CopySpecialDayF.Click += new EventHandler(this.pictureBoxNNCopy_Click);
            this.pb_CopySpecialDayF.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
            this.pb_CopySpecialDayF.MouseEnter += new EventHandler(this.pictureBoxNNCopy_MouseEnter);
            this.pb_CopySpecialDayF.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_CopySpecialDayF.MouseMove += new MouseEventHandler(this.pictureBoxNNCopy_MouseMove);
            this.pb_CopySpecialDayF.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
            // 
            // pb_PasteTuesday
            // 
            this.pb_PasteTuesday.Cursor = Cursors.Hand;
            this.pb_PasteTuesday.Image = ((Image)(resources.GetObject("pb_PasteTuesday.Image")));
            this.pb_PasteTuesday.InitialImage = ((Image)(resources.GetObject("pb_PasteTuesday.InitialImage")));
            this.pb_PasteTuesday.Location = new Point(183, 14);
            this.pb_PasteTuesday.Name = "pb_PasteTuesday";
            this.pb_PasteTuesday.Size = new Size(14, 30);
            this.pb_PasteTuesday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteTuesday.TabIndex = 73;
            this.pb_PasteTuesday.TabStop = false;
            this.pb_PasteTuesday.Tag = "17";
            this.pb_PasteTuesday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteTuesday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteTuesday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteTuesday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteTuesday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteTuesday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteWednesday
            // 
            this.pb_PasteWednesday.Cursor = Cursors.Hand;
            this.pb_PasteWednesday.Image = ((Image)(resources.GetObject("pb_PasteWednesday.Image")));
            this.pb_PasteWednesday.InitialImage = ((Image)(resources.GetObject("pb_PasteWednesday.InitialImage")));
            this.pb_PasteWednesday.Location = new Point(331, 14);
            this.pb_PasteWednesday.Name = "pb_PasteWednesday";
            this.pb_PasteWednesday.Size = new Size(14, 30);
            this.pb_PasteWednesday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteWednesday.TabIndex = 79;
            this.pb_PasteWednesday.TabStop = false;
            this.pb_PasteWednesday.Tag = "18";
            this.pb_PasteWednesday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteWednesday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteWednesday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteWednesday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteWednesday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteWednesday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteThursday
            // 
            this.pb_PasteThursday.Cursor = Cursors.Hand;
            this.pb_PasteThursday.Image = ((Image)(resources.GetObject("pb_PasteThursday.Image")));
            this.pb_PasteThursday.InitialImage = ((Image)(resources.GetObject("pb_PasteThursday.InitialImage")));
            this.pb_PasteThursday.Location = new Point(475, 14);
            this.pb_PasteThursday.Name = "pb_PasteThursday";
            this.pb_PasteThursday.Size = new Size(14, 30);
            this.pb_PasteThursday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteThursday.TabIndex = 80;
            this.pb_PasteThursday.TabStop = false;
            this.pb_PasteThursday.Tag = "19";
            this.pb_PasteThursday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteThursday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteThursday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteThursday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteThursday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteThursday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteFriday
            // 
            this.pb_PasteFriday.Cursor = Cursors.Hand;
            this.pb_PasteFriday.Image = ((Image)(resources.GetObject("pb_PasteFriday.Image")));
            this.pb_PasteFriday.InitialImage = ((Image)(resources.GetObject("pb_PasteFriday.InitialImage")));
            this.pb_PasteFriday.Location = new Point(639, 14);
            this.pb_PasteFriday.Name = "pb_PasteFriday";
            this.pb_PasteFriday.Size = new Size(14, 30);
            this.pb_PasteFriday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteFriday.TabIndex = 81;
            this.pb_PasteFriday.TabStop = false;
            this.pb_PasteFriday.Tag = "20";
            this.pb_PasteFriday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteFriday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteFriday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteFriday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteFriday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteFriday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSaturday
            // 
            this.pb_PasteSaturday.Cursor = Cursors.Hand;
            this.pb_PasteSaturday.Image = ((Image)(resources.GetObject("pb_PasteSaturday.Image")));
            this.pb_PasteSaturday.InitialImage = ((Image)(resources.GetObject("pb_PasteSaturday.InitialImage")));
            this.pb_PasteSaturday.Location = new Point(784, 14);
            this.pb_PasteSaturday.Name = "pb_PasteSaturday";
            this.pb_PasteSaturday.Size = new Size(14, 30);
            this.pb_PasteSaturday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSaturday.TabIndex = 82;
            this.pb_PasteSaturday.TabStop = false;
            this.pb_PasteSaturday.Tag = "21";
            this.pb_PasteSaturday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSaturday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSaturday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSaturday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSaturday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSaturday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSunday
            // 
            this.pb_PasteSunday.Cursor = Cursors.Hand;
            this.pb_PasteSunday.Image = ((Image)(resources.GetObject("pb_PasteSunday.Image")));
            this.pb_PasteSunday.InitialImage = ((Image)(resources.GetObject("pb_PasteSunday.InitialImage")));
            this.pb_PasteSunday.Location = new Point(913, 14);
            this.pb_PasteSunday.Name = "pb_PasteSunday";
            this.pb_PasteSunday.Size = new Size(14, 30);
            this.pb_PasteSunday.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSunday.TabIndex = 83;
            this.pb_PasteSunday.TabStop = false;
            this.pb_PasteSunday.Tag = "22";
            this.pb_PasteSunday.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSunday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSunday.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSunday.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSunday.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSunday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayA
            // 
            this.pb_PasteSpecialDayA.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayA.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayA.Image")));
            this.pb_PasteSpecialDayA.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayA.InitialImage")));
            this.pb_PasteSpecialDayA.Location = new Point(52, 386);
            this.pb_PasteSpecialDayA.Name = "pb_PasteSpecialDayA";
            this.pb_PasteSpecialDayA.Size = new Size(14, 30);
            this.pb_PasteSpecialDayA.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayA.TabIndex = 90;
            this.pb_PasteSpecialDayA.TabStop = false;
            this.pb_PasteSpecialDayA.Tag = "23";
            this.pb_PasteSpecialDayA.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayA.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayA.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayA.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayA.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayA.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayB
            // 
            this.pb_PasteSpecialDayB.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayB.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayB.Image")));
            this.pb_PasteSpecialDayB.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayB.InitialImage")));
            this.pb_PasteSpecialDayB.Location = new Point(218, 386);
            this.pb_PasteSpecialDayB.Name = "pb_PasteSpecialDayB";
            this.pb_PasteSpecialDayB.Size = new Size(14, 30);
            this.pb_PasteSpecialDayB.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayB.TabIndex = 91;
            this.pb_PasteSpecialDayB.TabStop = false;
            this.pb_PasteSpecialDayB.Tag = "24";
            this.pb_PasteSpecialDayB.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayB.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayB.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayB.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayB.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayB.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayC
            // 
            this.pb_PasteSpecialDayC.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayC.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayC.Image")));
            this.pb_PasteSpecialDayC.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayC.InitialImage")));
            this.pb_PasteSpecialDayC.Location = new Point(362, 386);
            this.pb_PasteSpecialDayC.Name = "pb_PasteSpecialDayC";
            this.pb_PasteSpecialDayC.Size = new Size(14, 30);
            this.pb_PasteSpecialDayC.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayC.TabIndex = 92;
            this.pb_PasteSpecialDayC.TabStop = false;
            this.pb_PasteSpecialDayC.Tag = "25";
            this.pb_PasteSpecialDayC.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayC.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayC.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayC.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayC.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayC.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayD
            // 
            this.pb_PasteSpecialDayD.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayD.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayD.Image")));
            this.pb_PasteSpecialDayD.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayD.InitialImage")));
            this.pb_PasteSpecialDayD.Location = new Point(520, 386);
            this.pb_PasteSpecialDayD.Name = "pb_PasteSpecialDayD";
            this.pb_PasteSpecialDayD.Size = new Size(14, 30);
            this.pb_PasteSpecialDayD.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayD.TabIndex = 93;
            this.pb_PasteSpecialDayD.TabStop = false;
            this.pb_PasteSpecialDayD.Tag = "26";
            this.pb_PasteSpecialDayD.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayD.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayD.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayD.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayD.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayD.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayE
            // 
            this.pb_PasteSpecialDayE.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayE.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayE.Image")));
            this.pb_PasteSpecialDayE.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayE.InitialImage")));
            this.pb_PasteSpecialDayE.Location = new Point(666, 386);
            this.pb_PasteSpecialDayE.Name = "pb_PasteSpecialDayE";
            this.pb_PasteSpecialDayE.Size = new Size(14, 30);
            this.pb_PasteSpecialDayE.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayE.TabIndex = 94;
            this.pb_PasteSpecialDayE.TabStop = false;
            this.pb_PasteSpecialDayE.Tag = "27";
            this.pb_PasteSpecialDayE.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayE.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayE.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayE.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayE.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayE.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // pb_PasteSpecialDayF
            // 
            this.pb_PasteSpecialDayF.Cursor = Cursors.Hand;
            this.pb_PasteSpecialDayF.Image = ((Image)(resources.GetObject("pb_PasteSpecialDayF.Image")));
            this.pb_PasteSpecialDayF.InitialImage = ((Image)(resources.GetObject("pb_PasteSpecialDayF.InitialImage")));
            this.pb_PasteSpecialDayF.Location = new Point(824, 386);
            this.pb_PasteSpecialDayF.Name = "pb_PasteSpecialDayF";
            this.pb_PasteSpecialDayF.Size = new Size(14, 30);
            this.pb_PasteSpecialDayF.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_PasteSpecialDayF.TabIndex = 95;
            this.pb_PasteSpecialDayF.TabStop = false;
            this.pb_PasteSpecialDayF.Tag = "28";
            this.pb_PasteSpecialDayF.Click += new EventHandler(this.pictureBoxNNInsert_Click);
            this.pb_PasteSpecialDayF.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
            this.pb_PasteSpecialDayF.MouseEnter += new EventHandler(this.pictureBoxNNInsert_MouseEnter);
            this.pb_PasteSpecialDayF.MouseLeave += new EventHandler(this.pictureBoxNN_MouseLeave);
            this.pb_PasteSpecialDayF.MouseMove += new MouseEventHandler(this.pictureBoxNNInsert_MouseMove);
            this.pb_PasteSpecialDayF.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
            // 
            // cb_FineTune
            // 
            this.cb_FineTune.Appearance = Appearance.Button;
            this.cb_FineTune.BackColor = SystemColors.Control;
            this.cb_FineTune.BackgroundImage = Resources.IMG153_Alt_Draw_21x20;
            this.cb_FineTune.BackgroundImageLayout = ImageLayout.Center;
            this.cb_FineTune.CausesValidation = false;
            this.cb_FineTune.CheckAlign = ContentAlignment.MiddleCenter;
            this.cb_FineTune.FlatAppearance.BorderColor = Color.DarkBlue;
            this.cb_FineTune.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 194, 115);
            this.cb_FineTune.FlatAppearance.MouseDownBackColor = Color.FromArgb(152, 181, 226);
            this.cb_FineTune.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 225, 172);
            this.cb_FineTune.FlatStyle = FlatStyle.Flat;
            this.cb_FineTune.Location = new Point(10, 11);
            this.cb_FineTune.Name = "cb_FineTune";
            this.cb_FineTune.Size = new Size(23, 22);
            this.cb_FineTune.TabIndex = 96;
            this.cb_FineTune.UseVisualStyleBackColor = false;
            this.cb_FineTune.CheckedChanged += new EventHandler(this.checkBox3_CheckedChanged);
            this.cb_FineTune.MouseDown += new MouseEventHandler(this.checkBox3_MouseDown);
            this.cb_FineTune.MouseEnter += new EventHandler(this.checkBox3_MouseEnter);
            this.cb_FineTune.MouseLeave += new EventHandler(this.checkBox3_MouseLeave);
            this.cb_FineTune.MouseUp += new MouseEventHandler(this.checkBox3_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AutoSize = false;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.InsertShiftToolStripMenuItem,
                this.RemoveShiftToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.ShowItemToolTips = false;
            this.contextMenuStrip1.Size = new Size(67, 48);
            this.contextMenuStrip1.Closed += new ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // InsertShiftToolStripMenuItem
            // 
            this.InsertShiftToolStripMenuItem.AutoSize = false;
            this.InsertShiftToolStripMenuItem.Name = "InsertShiftToolStripMenuItem";
            this.InsertShiftToolStripMenuItem.Size = new Size(66, 22);
            this.InsertShiftToolStripMenuItem.Text = "Tilføj skift";
            this.InsertShiftToolStripMenuItem.Click += new EventHandler(this.InsertShiftToolStripMenuItem_Click);
            // 
            // RemoveShiftToolStripMenuItem
            // 
            this.RemoveShiftToolStripMenuItem.AutoSize = false;
            this.RemoveShiftToolStripMenuItem.Name = "RemoveShiftToolStripMenuItem";
            this.RemoveShiftToolStripMenuItem.Size = new Size(66, 22);
            this.RemoveShiftToolStripMenuItem.Text = "Fjern skift";
            this.RemoveShiftToolStripMenuItem.Click += new EventHandler(this.RemoveShiftToolStripMenuItem_Click);
            // 
            // utt_SecurityLevels
            // 
            this.utt_SecurityLevels.Anchor = AnchorStyles.None;
            this.utt_SecurityLevels.BackColor = Color.FromArgb(255, 212, 133);
            this.utt_SecurityLevels.Cursor = Cursors.Hand;
            this.utt_SecurityLevels.ForeColor = SystemColors.ControlText;
            this.utt_SecurityLevels.Location = new Point(923, 426);
            this.utt_SecurityLevels.Name = "utt_SecurityLevels";
            this.utt_SecurityLevels.Size = new Size(106, 291);
            this.utt_SecurityLevels.SizeMode = ToolTipSizeMode.Free;
            this.utt_SecurityLevels.TabIndex = 98;
            this.utt_SecurityLevels.Text = "unilockToolTip1";
            this.utt_SecurityLevels.ToolTipFont = new Font("Tahoma", 8.25F);
            this.utt_SecurityLevels.ToolTipPoint = new Point(923, 426);
            this.utt_SecurityLevels.ToolTipSize = new Size(106, 291);
            this.utt_SecurityLevels.ToolTipText = "";
            this.utt_SecurityLevels.Visible = false;
            this.utt_SecurityLevels.MouseMove += new MouseEventHandler(this.ToolTipLevels_MouseMove);
            // 
            // utt_Message
            // 
            this.utt_Message.BackColor = Color.FromArgb(255, 244, 149);
            this.utt_Message.Cursor = Cursors.Hand;
            this.utt_Message.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.utt_Message.ForeColor = Color.Black;
            this.utt_Message.Location = new Point(50, 348);
            this.utt_Message.Name = "utt_Message";
            this.utt_Message.Size = new Size(36, 21);
            this.utt_Message.SizeMode = ToolTipSizeMode.Fixed;
            this.utt_Message.TabIndex = 99;
            this.utt_Message.Text = "unilockToolTip1";
            this.utt_Message.ToolTipFont = new Font("Tahoma", 8.25F);
            this.utt_Message.ToolTipPoint = new Point(50, 348);
            this.utt_Message.ToolTipSize = new Size(33, 14);
            this.utt_Message.ToolTipText = "";
            this.utt_Message.Visible = false;
            this.utt_Message.MouseMove += new MouseEventHandler(this.ToolTipMessage_MouseMove);
            // 
            // utt_FocusStartTime
            // 
            this.utt_FocusStartTime.BackColor = Color.FromArgb(255, 192, 111);
            this.utt_FocusStartTime.Cursor = Cursors.Hand;
            this.utt_FocusStartTime.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.utt_FocusStartTime.ForeColor = Color.Black;
            this.utt_FocusStartTime.Location = new Point(10, 348);
            this.utt_FocusStartTime.Name = "utt_FocusStartTime";
            this.utt_FocusStartTime.Size = new Size(36, 21);
            this.utt_FocusStartTime.SizeMode = ToolTipSizeMode.Fixed;
            this.utt_FocusStartTime.TabIndex = 97;
            this.utt_FocusStartTime.Text = "BlaBla";
            this.utt_FocusStartTime.ToolTipFont = new Font("Tahoma", 8.25F);
            this.utt_FocusStartTime.ToolTipPoint = new Point(10, 348);
            this.utt_FocusStartTime.ToolTipSize = new Size(33, 14);
            this.utt_FocusStartTime.ToolTipText = "";
            this.utt_FocusStartTime.Visible = false;
            this.utt_FocusStartTime.MouseMove += new MouseEventHandler(this.ToolTipFocusStartTime_MouseMove);
            // 
            // ds_SpecialDayF
            // 
            this.ds_SpecialDayF.AltMode = false;
            this.ds_SpecialDayF.BackColor = Color.Snow;
            this.ds_SpecialDayF.Cursor = Cursors.Cross;
            this.ds_SpecialDayF.Location = new Point(769, 426);
            this.ds_SpecialDayF.Name = "ds_SpecialDayF";
            this.ds_SpecialDayF.Size = new Size(148, 291);
            this.ds_SpecialDayF.TabIndex = 13;
            this.ds_SpecialDayF.Tag = "12";
            this.ds_SpecialDayF.Wraparound = false;
            this.ds_SpecialDayF.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayF.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayF.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayF.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayF.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayF.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_SpecialDayE
            // 
            this.ds_SpecialDayE.AltMode = false;
            this.ds_SpecialDayE.BackColor = Color.Snow;
            this.ds_SpecialDayE.Cursor = Cursors.Cross;
            this.ds_SpecialDayE.Location = new Point(617, 426);
            this.ds_SpecialDayE.Name = "ds_SpecialDayE";
            this.ds_SpecialDayE.Size = new Size(148, 291);
            this.ds_SpecialDayE.TabIndex = 12;
            this.ds_SpecialDayE.Tag = "11";
            this.ds_SpecialDayE.Wraparound = false;
            this.ds_SpecialDayE.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayE.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayE.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayE.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayE.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayE.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_SpecialDayD
            // 
            this.ds_SpecialDayD.AltMode = false;
            this.ds_SpecialDayD.BackColor = Color.Snow;
            this.ds_SpecialDayD.Cursor = Cursors.Cross;
            this.ds_SpecialDayD.Location = new Point(465, 426);
            this.ds_SpecialDayD.Name = "ds_SpecialDayD";
            this.ds_SpecialDayD.Size = new Size(148, 291);
            this.ds_SpecialDayD.TabIndex = 11;
            this.ds_SpecialDayD.Tag = "10";
            this.ds_SpecialDayD.Wraparound = false;
            this.ds_SpecialDayD.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayD.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayD.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayD.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayD.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayD.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_SpecialDayC
            // 
            this.ds_SpecialDayC.AltMode = false;
            this.ds_SpecialDayC.BackColor = Color.Snow;
            this.ds_SpecialDayC.Cursor = Cursors.Cross;
            this.ds_SpecialDayC.Location = new Point(314, 426);
            this.ds_SpecialDayC.Name = "ds_SpecialDayC";
            this.ds_SpecialDayC.Size = new Size(148, 291);
            this.ds_SpecialDayC.TabIndex = 10;
            this.ds_SpecialDayC.Tag = "9";
            this.ds_SpecialDayC.Wraparound = false;
            this.ds_SpecialDayC.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayC.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayC.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayC.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayC.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayC.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_SpecialDayB
            // 
            this.ds_SpecialDayB.AltMode = false;
            this.ds_SpecialDayB.BackColor = Color.Snow;
            this.ds_SpecialDayB.Cursor = Cursors.Cross;
            this.ds_SpecialDayB.Location = new Point(161, 426);
            this.ds_SpecialDayB.Name = "ds_SpecialDayB";
            this.ds_SpecialDayB.Size = new Size(148, 291);
            this.ds_SpecialDayB.TabIndex = 9;
            this.ds_SpecialDayB.Tag = "8";
            this.ds_SpecialDayB.Wraparound = false;
            this.ds_SpecialDayB.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayB.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayB.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayB.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayB.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayB.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_SpecialDayA
            // 
            this.ds_SpecialDayA.AltMode = false;
            this.ds_SpecialDayA.BackColor = Color.Snow;
            this.ds_SpecialDayA.Cursor = Cursors.Cross;
            this.ds_SpecialDayA.Location = new Point(9, 426);
            this.ds_SpecialDayA.Name = "ds_SpecialDayA";
            this.ds_SpecialDayA.Size = new Size(148, 291);
            this.ds_SpecialDayA.TabIndex = 8;
            this.ds_SpecialDayA.Tag = "7";
            this.ds_SpecialDayA.Wraparound = false;
            this.ds_SpecialDayA.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_SpecialDayA.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_SpecialDayA.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_SpecialDayA.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_SpecialDayA.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_SpecialDayA.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // ds_Week
            // 
            this.ds_Week.AltMode = false;
            this.ds_Week.BackColor = Color.Snow;
            this.ds_Week.Cursor = Cursors.Cross;
            this.ds_Week.Location = new Point(19, 55);
            this.ds_Week.Name = "ds_Week";
            this.ds_Week.Size = new Size(937, 291);
            this.ds_Week.TabIndex = 1;
            this.ds_Week.TabStop = false;
            this.ds_Week.Tag = "0";
            this.ds_Week.Wraparound = true;
            this.ds_Week.KeyDown += new KeyEventHandler(this.dayStripNN_KeyDown);
            this.ds_Week.KeyUp += new KeyEventHandler(this.dayStripNN_KeyUp);
            this.ds_Week.MouseClick += new MouseEventHandler(this.dayStripNN_MouseClick);
            this.ds_Week.MouseDoubleClick += new MouseEventHandler(this.dayStripNN_MouseDoubleClick);
            this.ds_Week.MouseDown += new MouseEventHandler(this.dayStripNN_MouseDown);
            this.ds_Week.MouseLeave += new EventHandler(this.dayStripNN_MouseLeave);
            this.ds_Week.MouseMove += new MouseEventHandler(this.dayStripNN_MouseMove);
            this.ds_Week.MouseUp += new MouseEventHandler(this.dayStripNN_MouseUp);
            // 
            // SecurityLevelsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.utt_SecurityLevels);
            this.Controls.Add(this.utt_Message);
            this.Controls.Add(this.utt_FocusStartTime);
            this.Controls.Add(this.ds_SpecialDayF);
            this.Controls.Add(this.ds_SpecialDayE);
            this.Controls.Add(this.ds_SpecialDayD);
            this.Controls.Add(this.ds_SpecialDayC);
            this.Controls.Add(this.ds_SpecialDayB);
            this.Controls.Add(this.ds_SpecialDayA);
            this.Controls.Add(this.ds_Week);
            this.Controls.Add(this.pb_CopyMonday);
            this.Controls.Add(this.pb_PasteMonday);
            this.Controls.Add(this.l_Monday);
            this.Controls.Add(this.cb_FineTune);
            this.Controls.Add(this.pb_CopySpecialDayA);
            this.Controls.Add(this.pb_CopySpecialDayB);
            this.Controls.Add(this.pb_CopySpecialDayC);
            this.Controls.Add(this.pb_CopySpecialDayD);
            this.Controls.Add(this.pb_CopySpecialDayE);
            this.Controls.Add(this.pb_CopySpecialDayF);
            this.Controls.Add(this.pb_PasteSpecialDayA);
            this.Controls.Add(this.pb_PasteSpecialDayB);
            this.Controls.Add(this.pb_PasteSpecialDayC);
            this.Controls.Add(this.pb_PasteSpecialDayD);
            this.Controls.Add(this.pb_PasteSpecialDayE);
            this.Controls.Add(this.pb_PasteSpecialDayF);
            this.Controls.Add(this.l_SpecialDayA);
            this.Controls.Add(this.l_SpecialDayB);
            this.Controls.Add(this.l_SpecialDayC);
            this.Controls.Add(this.l_SpecialDayD);
            this.Controls.Add(this.l_SpecialDayE);
            this.Controls.Add(this.l_SpecialDayF);
            this.Controls.Add(this.pb_CopyTuesday);
            this.Controls.Add(this.pb_CopyWednesday);
            this.Controls.Add(this.pb_CopyThursday);
            this.Controls.Add(this.pb_CopyFriday);
            this.Controls.Add(this.pb_CopySaturday);
            this.Controls.Add(this.pb_CopySunday);
            this.Controls.Add(this.pb_PasteTuesday);
            this.Controls.Add(this.pb_PasteWednesday);
            this.Controls.Add(this.pb_PasteThursday);
            this.Controls.Add(this.pb_PasteFriday);
            this.Controls.Add(this.pb_PasteSaturday);
            this.Controls.Add(this.pb_PasteSunday);
            this.Controls.Add(this.l_Tuesday);
            this.Controls.Add(this.l_Wednesday);
            this.Controls.Add(this.l_Thursday);
            this.Controls.Add(this.l_Friday);
            this.Controls.Add(this.l_Saturday);
            this.Controls.Add(this.l_Sunday);
            this.Name = "SecurityLevelsControl";
            this.Size = new Size(1043, 720);
            this.Load += new EventHandler(this.SecurityLevelsControl_Load);
            this.BackColorChanged += new EventHandler(this.SecurityLevelsControl_BackColorChanged);
            this.KeyDown += new KeyEventHandler(this.SecurityLevelsControl_KeyDown);
            this.KeyUp += new KeyEventHandler(this.SecurityLevelsControl_KeyUp);
            this.MouseDown += new MouseEventHandler(this.SecurityLevelsControl_MouseDown);
            this.MouseEnter += new EventHandler(this.SecurityLevelsControl_MouseEnter);
            this.MouseLeave += new EventHandler(this.SecurityLevelsControl_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.SecurityLevelsControl_MouseMove);
            this.MouseUp += new MouseEventHandler(this.SecurityLevelsControl_MouseUp);
            this.Resize += new EventHandler(this.SecurityLevelsControl_Resize);
            ((ISupportInitialize)(this.pb_CopyMonday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteMonday)).EndInit();
            ((ISupportInitialize)(this.pb_CopyTuesday)).EndInit();
            ((ISupportInitialize)(this.pb_CopyWednesday)).EndInit();
            ((ISupportInitialize)(this.pb_CopyThursday)).EndInit();
            ((ISupportInitialize)(this.pb_CopyFriday)).EndInit();
            ((ISupportInitialize)(this.pb_CopySaturday)).EndInit();
            ((ISupportInitialize)(this.pb_CopySunday)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayA)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayB)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayC)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayD)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayE)).EndInit();
            ((ISupportInitialize)(this.pb_CopySpecialDayF)).EndInit();
            ((ISupportInitialize)(this.pb_PasteTuesday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteWednesday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteThursday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteFriday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSaturday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSunday)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayA)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayB)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayC)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayD)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayE)).EndInit();
            ((ISupportInitialize)(this.pb_PasteSpecialDayF)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Which part of a day header the mouse is over: none (Unknown), the copy button, or the
        /// insert button or label.
        /// </summary>
        private enum ButtonMode
        {
            Unknown,
            Copy,
            Insert
        }
    }
}
