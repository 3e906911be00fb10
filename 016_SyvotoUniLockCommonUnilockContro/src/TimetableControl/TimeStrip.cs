/*
 * Draws a strip of one or more day rows into an off-screen buffer and lets the user hover, grab
 * and drag time-event bars on it. Host code fills the three event lists through SetEvents, calls
 * TestLocation as the pointer moves to find the event and grip under it, and reads GetDragEvents
 * or GetDragEvent during and after a drag. Mouse down picks a drag or insert state from the grip
 * left by the last TestLocation. Mouse move rebuilds the drag result whenever ULParam.ThisTime
 * changes, and mouse up ends both states. Painting runs OnPaint, then DoPaint (background, then
 * events) into m_ManagedBackBuffer, then copies it to the screen; PaintTimeEvent shares the day
 * being drawn with MakeTimeEventRegion through m_LoopDay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
	internal class TimeStrip : UserControl
	{
		#region Membervariables

		/// <summary>
		/// Pixel distance within which the pointer counts as on an edge; TestLocation accepts |x -
		/// edge| &lt;= 2, a band five pixels wide.
		/// </summary>
		private const Int32 GRIP_TOLERANCE = 2;
		/// <summary>
		/// Refreshed by SetTodayMark on each timer tick and used to place the red "now" marker.
		/// </summary>
		private DateTime m_Today = DateTime.Now;
		/// <summary>
		/// Last ULParam.ThisTime seen; mouse move recomputes a drag only when this differs from the
		/// current value.
		/// </summary>
		private DateTime m_OldTime;

		/// <summary>
		/// Comes from BufferedGraphicsManager.Current; the back buffer below is reallocated on
		/// every resize and disposed on application exit.
		/// </summary>
		private BufferedGraphicsContext m_GraphicManager;
		private BufferedGraphics m_ManagedBackBuffer;
		private GradientBar m_SpecialDayBar;
		private GradientBar m_ExceptionBar;
		private Color m_SelectColor;
		/// <summary>
		/// Set by TestLocation and read by mouse down, SetSubtractionMode and GetGripEnd, so it
		/// always reflects the last hit test.
		/// </summary>
		private GripState m_GripState;

		/// <summary>
		/// Index into m_TimeEvents of the event found by the last TestLocation, or -1 when none.
		/// </summary>
		private Int32 m_FocusIndex = -1;
		/// <summary>
		/// Toggled by Shift while not inserting; while set, TestLocation does no hit testing and
		/// the cursor is an I-beam.
		/// </summary>
		private bool m_SubtractionMode;
		/// <summary>
		/// Last pointer position; GetCurrentDay and GetCurrentTag map its Y to a day row.
		/// </summary>
		private Point m_MouseLocation;

		private ULTimeEventMark m_DragStart;
		private ULTimeEventMark m_DragStop;
		private ULTimeEventMark m_StartDay;
		private ULTimeEventMark m_StopDay;
		/// <summary>
		/// Day under the pointer when the drag began; every mark built during that drag uses this
		/// day.
		/// </summary>
		private CalendarPeriodType m_DragDay;

		/// <summary>
		/// Number of day rows, StopDay - StartDay + 1; it is the divisor for row layout in painting
		/// and hit testing.
		/// </summary>
		private Int32 m_NDays;
		/// <summary>
		/// Day currently being painted by PaintTimeEvent; MakeTimeEventRegion reads it to place the
		/// row.
		/// </summary>
		private Int32 m_LoopDay;
		/// <summary>
		/// -1 means nothing selected; any other value makes RenderObjects paint m_DragEvent in the
		/// hover colour.
		/// </summary>
		private Int32 m_SelectedIndex = -1;

		/// <summary>
		/// Holds SpecialDay and Exception events drawn under the line events.
		/// </summary>
		private readonly List<ULTimeEvent> m_TimeEventsBackground = new List<ULTimeEvent>();
		private readonly List<ULTimeEvent> m_TimeEvents = new List<ULTimeEvent>();
		/// <summary>
		/// Line events shown as an insert preview, cleared when the insert state ends.
		/// </summary>
		private readonly List<ULTimeEvent> m_TimeEventsInsert = new List<ULTimeEvent>();
		/// <summary>
		/// Result of the current drag: the dragged event when its marks are in order, plus any
		/// remainder split off at midnight.
		/// </summary>
		private readonly List<ULTimeEvent> m_TimeEventsFinalDrag = new List<ULTimeEvent>();
		private ULTimeEvent m_DragEvent = new ULTimeEvent();
		/// <summary>
		/// The event taken from m_TimeEvents when the drag began; its marks are the reference for
		/// each order test during the drag.
		/// </summary>
		private ULTimeEvent m_StartDragEvent = new ULTimeEvent();
		/// <summary>
		/// Tics0 gives the number of vertical grid lines drawn in the background.
		/// </summary>
		private readonly RulerParameters m_RulerData = new RulerParameters();

		/// <summary>
		/// Windows Forms timer that calls SetTodayMark on the UI thread.
		/// </summary>
		private readonly Timer m_Timer = new Timer();

		private IContainer components;

		#endregion

		#region Constructor

		public TimeStrip() 
		{
			DoInitStuff();
		}

		#endregion

		#region Properties - IsInSomeState & ExceptionTopColor

		/// <summary>
		/// These four colours feed SetGradientColors; they are left out of designer serialization
		/// and must be set in code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ExceptionTopColor { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ExceptionBottomColor { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SpecialDayTopColor { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SpecialDayBottomColor { get; set; }

		/// <summary>
		/// Public state flags set and cleared by the drag and insert methods; the host may also
		/// read or set them.
		/// </summary>
		public bool IsInDragState { get; set; }
		public bool IsInSelectState { get; set; }
		public bool IsInInsertState { get; set; }
		public bool IsInSplitState { get; set; }

		#endregion

		#region Properties - StartDay, StopDay, StartDayType & StopDayType

		/// <summary>
		/// Exposes only the numeric day of the range start; the day types can only be written.
		/// </summary>
		public Int32 StartDay { get { return m_StartDay.Day; } }
		public CalendarPeriodType StartDayType { set { m_StartDay.SetDayType(value); } }
		public Int32 StopDay { get { return m_StopDay.Day; } }
		public CalendarPeriodType StopDayType { set { m_StopDay.SetDayType(value); } }

		#endregion

		#region Public Methods - SetGradientColors, StopDragState, StopInsertState & TestLocation

		/// <summary>
		/// The bars are first built in the constructor from the colours set at that time, so call
		/// this again after changing any of the four colours.
		/// </summary>
		public void SetGradientColors()
		{
			m_SpecialDayBar = new GradientBar(SpecialDayTopColor, SpecialDayBottomColor, true);
			m_ExceptionBar = new GradientBar(ExceptionTopColor, ExceptionBottomColor, true);
		}

		/// <summary>
		/// m_TimeEventsFinalDrag is left untouched, so GetDragEvents still returns the last drag
		/// result after this, while GetDragEvent returns a fresh empty event.
		/// </summary>
		public void StopDragState() 
		{
			IsInDragState = false;
			m_GripState = GripState.NoneGrip;
			m_DragEvent = new ULTimeEvent();
		}

		public void StopInsertState()
		{
			IsInInsertState = false;
			m_TimeEventsInsert.Clear();
		}

		/// <summary>
		/// Finds which line event and which grip lie under the pointer and returns that event's
		/// Index, or -1. The row centre is half a row below the row top, e.g. Height 140 with 7
		/// rows gives 139/14 = 9, and row 2 adds 140*2/7 = 40, so y = 49 and the pointer must lie
		/// within 8 pixels of it. Edges are tested first (own start, own stop, left border, right
		/// border), then the body. During a drag the focused event is returned without testing
		/// again.
		/// </summary>
		public Int32 TestLocation(Point location)
		{
			Int32 id = -1;
            if (!IsInDragState)
            {
                m_FocusIndex = -1;
                m_GripState = GripState.NoneGrip;
                var day = GetCurrentDay();
                // Y of the centre of the first row; integer division.
                var y = (Height - 1) / (2 * m_NDays);
                y += Height * (day - m_StartDay.DayType) / m_NDays;
                var sameY = location.Y >= y - 8 && location.Y <= y + 8;
                if (sameY && !m_SubtractionMode)
                {
                    for (var i = 0; i < m_TimeEvents.Count; i++)
                    {
                        var te = m_TimeEvents[i];
                        if (te.EventType == TimeEventType.Line && te.IsIncluded(day))
                        {
                            var found = false;
                            Int32 X1;
                            Int32 X2;
                            // A bi-week event whose start and stop fall on the same day wraps
                            // around, so its start is right of its stop and both ends use their
                            // own x.
                            if (te.IsBiWeek)
                            {
                                if (te.StartMark.DayType == day && (day == te.StopMark.DayType))
                                {
                                    X1 = te.StartX();
                                    X2 = te.StopX();
                                }
                                else
                                {
                                    // When the event runs in from an earlier day its left end is
                                    // the strip border, and when it runs on past this day its
                                    // right end is the strip width.
                                    X1 = te.IsAfterStartMark(day) ? 1 : te.StartX();
                                    X2 = te.IsBeforeStopMark(day) ? Width : te.StopX();
                                }
                            }
                            else
                            {
                                X1 = te.IsAfterStartMark(day) ? 1 : te.StartX();
                                X2 = te.IsBeforeStopMark(day) ? Width : te.StopX();
                            }
                            if (te.StartMark.DayType == day && Math.Abs(location.X - X1) <= GRIP_TOLERANCE)
                            {
                                m_GripState = GripState.StartGrip;
                                found = true;
                            }
                            else if (te.StopMark.DayType == day && Math.Abs(location.X - X2) <= GRIP_TOLERANCE)
                            {
                                m_GripState = GripState.StopGrip;
                                found = true;
                            }
                            else if (te.IsAfterStartMark(day) && location.X <= GRIP_TOLERANCE)
                            {
                                m_GripState = GripState.LeftGrip;
                                found = true;
                            }
                            else if (te.IsBeforeStopMark(day) && Math.Abs(location.X - (Width - 1)) <= GRIP_TOLERANCE)
                            {
                                m_GripState = GripState.RightGrip;
                                found = true;
                            }
                            else if (te.IsBiWeek && te.StartMark.DayType == day && (day == te.StopMark.DayType))
                            {
                                if ((3 < location.X && location.X < X2 - GRIP_TOLERANCE)
                                    || (X1 + GRIP_TOLERANCE < location.X && location.X < Width - GRIP_TOLERANCE))
                                {
                                    m_GripState = GripState.CenterGrip;
                                    found = true;
                                }
                            }
                            else if (X1 + GRIP_TOLERANCE < location.X && location.X < X2 - GRIP_TOLERANCE)
                            {
                                m_GripState = GripState.CenterGrip;
                                found = true;
                            }
                            if (found)
                            {
                                m_FocusIndex = i;
                                m_TimeEvents[m_FocusIndex] = te;
                                id = m_TimeEvents[m_FocusIndex].Index;
                                break;
                            }
                        }
                    }
                }
            }
            else
			{
				// In a drag, m_FocusIndex still holds the index StartDragState used.
				id = m_TimeEvents[m_FocusIndex].Index;
			}
			// Reapplies the cursor for the grip just found.
			SetSubtractionMode(m_SubtractionMode);
			m_OldTime = ULParam.ThisTime;
			return id;
		}

		#endregion

		#region Public Methods - GetDragEvents, GetDragEvent, GetEvents, SetEvents & ClearEvents

		/// <summary>
		/// Returns the internal list itself, so later drags change what the caller holds; GetEvents
		/// returns a new list instead.
		/// </summary>
		public List<ULTimeEvent> GetDragEvents()
		{
			return m_TimeEventsFinalDrag;
		}

		public ULTimeEvent GetDragEvent()
		{
			return m_DragEvent;
		}

		public List<ULTimeEvent> GetEvents()
		{
			return m_TimeEvents.ToList();
		}

		/// <summary>
		/// Replaces one of the three lists, chosen by type; any other type changes nothing. Insert
		/// and Line accept Line events, and TimeBackground accepts SpecialDay and Exception events.
		/// In week mode an event is kept when it overlaps the strip's range (starts no later than
		/// StopDay, ends no earlier than StartDay, by enum order); otherwise it must both start and
		/// stop on the strip's day.
		/// </summary>
		public void SetEvents(List<ULTimeEvent> source, TimeEventType type)
		{
			if (type == TimeEventType.Line)
			{
				m_TimeEvents.Clear();
				for (var i = 0; i < source.Count; i++)
				{
					if (source[i].EventType == TimeEventType.Line)
					{
						if (m_StartDay.IsWeek)
						{
							if ((Int32)source[i].StartMark.DayType <= (Int32)m_StopDay.DayType)
							{
								if ((Int32)source[i].StopMark.DayType >= (Int32)m_StartDay.DayType)
								{
									m_TimeEvents.Add(source[i]);
								}
							}
						}
						else
						{
							if (source[i].StartMark.DayType == m_StartDay.DayType)
							{
								if (source[i].StopMark.DayType == m_StartDay.DayType)
								{
									m_TimeEvents.Add(source[i]);
								}
							}
						}
					}
				}
			}
			else if (type == TimeEventType.TimeBackground)
			{
				m_TimeEventsBackground.Clear();
				for (var i = 0; i < source.Count; i++)
				{
					if (source[i].EventType == TimeEventType.SpecialDay || source[i].EventType == TimeEventType.Exception)
					{
						if (m_StartDay.IsWeek)
						{
							if ((Int32)source[i].StartMark.DayType <= (Int32)m_StopDay.DayType)
							{
								if ((Int32)source[i].StopMark.DayType >= (Int32)m_StartDay.DayType)
								{
									m_TimeEventsBackground.Add(source[i]);
								}
							}
						}
						else
						{
							if (source[i].StartMark.DayType == m_StartDay.DayType)
							{
								if (source[i].StopMark.DayType == m_StartDay.DayType)
								{
									m_TimeEventsBackground.Add(source[i]);
								}
							}
						}
					}
				}
			}
			else if (type == TimeEventType.Insert)
			{
				m_TimeEventsInsert.Clear();
				for (var i = 0; i < source.Count; i++)
				{
					if (source[i].EventType == TimeEventType.Line)
					{
						if (m_StartDay.IsWeek)
						{
							if ((Int32)source[i].StartMark.DayType <= (Int32)m_StopDay.DayType)
							{
								if ((Int32)source[i].StopMark.DayType >= (Int32)m_StartDay.DayType)
								{
									m_TimeEventsInsert.Add(source[i]);
								}
							}
						}
						else
						{
							if (source[i].StartMark.DayType == m_StartDay.DayType)
							{
								if (source[i].StopMark.DayType == m_StartDay.DayType)
								{
									m_TimeEventsInsert.Add(source[i]);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears only the line events; background and insert lists stay.
		/// </summary>
		public void ClearEvents()
		{
			m_TimeEvents.Clear();
		}

		#endregion

		#region Public Methods - GetGripEnd, SetSubtractionMode, GetCurrentDay & GetCurrentTag

		/// <summary>
		/// Only the event's own start, stop or body are reported; the border grips return NoneGrip.
		/// </summary>
		public GripState GetGripEnd()
		{
			if (m_GripState == GripState.StartGrip || m_GripState == GripState.StopGrip || m_GripState == GripState.CenterGrip) return m_GripState;
			return GripState.NoneGrip;
		}

		/// <summary>
		/// I-beam in subtraction mode, a horizontal resize cursor on any edge grip, otherwise a
		/// cross.
		/// </summary>
		public void SetSubtractionMode(bool mode)
		{
			m_SubtractionMode = mode;
			if (m_SubtractionMode) Cursor = Cursors.IBeam;
			else if (m_GripState == GripState.StartGrip || m_GripState == GripState.StopGrip
				|| m_GripState == GripState.LeftGrip || m_GripState == GripState.RightGrip)
				Cursor = Cursors.SizeWE;
			else Cursor = Cursors.Cross;
		}

		/// <summary>
		/// A start day number above 6 means a single-day strip that returns its own day type.
		/// Otherwise Y selects one of seven rows; e.g. Height 140 and Y 45 give 315/140 = 2, plus 1
		/// = 3.
		/// </summary>
		public CalendarPeriodType GetCurrentDay()
		{
			if (m_StartDay.Day > 6) return m_StartDay.DayType;
			return (CalendarPeriodType)(((7 * m_MouseLocation.Y) / Height) + 1);
		}

		/// <summary>
		/// Same row mapping as GetCurrentDay but zero-based; a single-day strip returns its Tag
		/// parsed as an integer.
		/// </summary>
		public Int32 GetCurrentTag()
		{
			if (m_StartDay.Day > 6) return Convert.ToInt32(Tag.ToString());
			return (((7 * m_MouseLocation.Y) / Height));
		}

		#endregion

		#region Protected Methods - OnPaint

		/// <summary>
		/// The whole buffer is redrawn on each paint before it is copied to the screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			DoPaint();
			m_ManagedBackBuffer.Render(e.Graphics);
		}

		#endregion

		#region Control events - TimeStrip_MouseDown, TimeStrip_MouseMove, TimeStrip_MouseUp, key events & control resize

		/// <summary>
		/// Uses the grip from the last TestLocation: edge grips start a drag, no grip or
		/// subtraction mode starts an insert with nothing selected, and a body grip starts an
		/// insert with the focused event selected.
		/// </summary>
		private void TimeStrip_MouseDown(object sender, MouseEventArgs e)
		{
			m_MouseLocation = e.Location;
			if (m_GripState == GripState.StartGrip || m_GripState == GripState.StopGrip
				|| m_GripState == GripState.LeftGrip || m_GripState == GripState.RightGrip)
				StartDragState();
			else if (m_GripState == GripState.NoneGrip || m_SubtractionMode)
			{
				StartInsertState(e.Location);
				m_SelectedIndex = -1;
			}
			else if (m_GripState == GripState.CenterGrip)
			{
				StartInsertState(e.Location);
				m_SelectedIndex = m_FocusIndex;
			}
			Refresh();
		}

		/// <summary>
		/// Only acts while dragging. Each grip case clears the result, builds a new mark at
		/// ULParam.LocationMark on the drag day, and checks that the marks stay in order; the other
		/// mark keeps the value StartDragState gave it. For example, with a non-wrapping stop at
		/// 17:00, dragging the start to 18:30 fails the order test and leaves the result list
		/// empty.
		/// </summary>
		private void TimeStrip_MouseMove(object sender, MouseEventArgs e)
		{
			var inOrder = false;
			m_MouseLocation = e.Location; // To be able to "know" when and where to draw stuff...
			if (IsInDragState)
			{
				if (m_OldTime != ULParam.ThisTime)
				{
					switch (m_GripState)
					{
						case GripState.StartGrip:							//		||	||	Start of TE is dragged
							m_TimeEventsFinalDrag.Clear();
							m_DragStart = new ULTimeEventMark(m_DragDay,
								ULParam.LocationMark.Hour,
								ULParam.LocationMark.Minute);
							// For a wrapping event, a start on a day it does not reach from before
							// is accepted; otherwise the new start must not pass before its stop.
							if (m_StartDragEvent.IsBiWeek)
							{
								if (!m_StartDragEvent.IsAfterStartMark(m_DragDay)) inOrder = true;
								else if (m_StartDragEvent.StopMark <= m_DragStart) inOrder = true;
							}
							else if (m_DragStart <= m_StartDragEvent.StopMark) inOrder = true;
							break;
						case GripState.StopGrip:							//	||	||		Stop of TE is dragged
							m_TimeEventsFinalDrag.Clear();
							m_DragStop = new ULTimeEventMark(m_DragDay,
								ULParam.LocationMark.Hour,
								ULParam.LocationMark.Minute);
							if (m_StartDragEvent.IsBiWeek)
							{
								if (!m_StartDragEvent.IsBeforeStopMark(m_DragDay)) inOrder = true;
								else if (m_DragStop <= m_StartDragEvent.StartMark) inOrder = true;
							}
							else if (m_StartDragEvent.StartMark <= m_DragStop) inOrder = true;
							break;
						case GripState.LeftGrip:							//		|	||		Left edge is dragged
							m_TimeEventsFinalDrag.Clear();
							m_DragStart = new ULTimeEventMark(m_DragDay,
								ULParam.LocationMark.Hour,
								ULParam.LocationMark.Minute);
							// Any time after 00:00 splits off the original start up to the
							// midnight before the new start as a separate event.
							if (ULParam.LocationMark.Hour > 0 || ULParam.LocationMark.Minute > 0)
							{
								var te = new ULTimeEvent(m_StartDragEvent.StartMark, m_DragStart.PreviousMidnight, TimeEventType.Line);
								m_TimeEventsFinalDrag.Add(te);
							}
							if (m_DragDay != m_StartDragEvent.StopMark.DayType) inOrder = true;
							else if (m_DragStart <= m_StartDragEvent.StopMark) inOrder = true;
							break;
						case GripState.RightGrip:							//	||		|	Right edge is dragged
							m_TimeEventsFinalDrag.Clear();
							m_DragStop = new ULTimeEventMark(m_DragDay,
								ULParam.LocationMark.Hour,
								ULParam.LocationMark.Minute);
							if (m_DragDay != m_StartDragEvent.StartMark.DayType) inOrder = true;
							else if (m_StartDragEvent.StartMark <= m_DragStop) inOrder = true;
							// Below hour 24, the part from the next midnight to the original stop
							// is kept as a separate event.
							if (ULParam.LocationMark.Hour < 24)
							{
								var te = new ULTimeEvent(m_DragStop.NextMidnight, m_StartDragEvent.StopMark, TimeEventType.Line);
								m_TimeEventsFinalDrag.Add(te);
							}
							break;
						default:
							break;
					}
					if (inOrder)
					{
						m_DragEvent.SetMarks(m_DragStart, m_DragStop);
						// The result is marked Selected rather than Dragged so it paints in the
						// selected colour.
						m_DragEvent.EventAttribute &= ~TimeEventAttribute.Dragged;
						m_DragEvent.EventAttribute |= TimeEventAttribute.Selected;
						m_TimeEventsFinalDrag.Add(m_DragEvent);
					}
					m_OldTime = ULParam.ThisTime;
				}
				Refresh();
			}
		}

		private void TimeStrip_MouseUp(object sender, MouseEventArgs e)
		{
			m_MouseLocation = e.Location;
			if (IsInDragState) StopDragState();
			if (IsInInsertState) StopInsertState();
			// Takes focus back so Shift key events reach the control.
			Focus();
		}

		/// <summary>
		/// The back buffer is sized to the client area, so it is rebuilt here; m_NDays is also set
		/// only here.
		/// </summary>
		private void TimeStrip_Resize(object sender, EventArgs e)
		{
			if (m_ManagedBackBuffer != null) m_ManagedBackBuffer.Dispose();
			if (InitalizeGraphicManager())
			{
				m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
				m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
			}
			m_NDays = m_StopDay.Day - m_StartDay.Day + 1;
		}

		private void TimeStrip_KeyDown(object sender, KeyEventArgs e)
		{
			// Ignored while inserting, so the mode cannot change in the middle of an insert.
			if (e.KeyCode == Keys.ShiftKey && !IsInInsertState) m_SubtractionMode = true;
		}

		private void TimeStrip_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey && !IsInInsertState) m_SubtractionMode = false;
		}

		/// <summary>
		/// Focus lets the Shift handlers receive key events while the pointer is over the strip.
		/// </summary>
		private void TimeStrip_MouseEnter(object sender, EventArgs e)
		{
			Focus();
		}

		#endregion

		#region Private Methods - DoInitStuff & InitalizeGraphicManager & const

		/// <summary>
		/// InitializeComponent runs first so the buffer is allocated at the designer size of
		/// 601x26. The minute timer keeps the today marker current, and the back buffer is disposed
		/// on application exit.
		/// </summary>
		private void DoInitStuff()
		{
			InitializeComponent();
			if (InitalizeGraphicManager())
			{
				m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
				m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
			}
			// Setup a timer reporting time [ms]
			m_Timer.Tick += SetTodayMark;
			m_Today = DateTime.Now;
			m_Timer.Interval = 60000;// Once every minute
			m_Timer.Start();
			Application.ApplicationExit += MemoryCleanup;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetGradientColors();
		}

		/// <summary>
		/// Uses the shared BufferedGraphicsManager.Current; a null result is traced and reported as
		/// false, and the buffer is then not allocated.
		/// </summary>
		private bool InitalizeGraphicManager()
		{
			if (m_GraphicManager == null) m_GraphicManager = BufferedGraphicsManager.Current;
			var retVal = m_GraphicManager != null;
			if (!retVal) SyvotoTrace.Tracer.TraceError("TimeStrip::InitalizeGraphicManager  Unable to initalize GraphicManager");
			return retVal;
		}


		#endregion

		#region Private Methods - SetTodayMark, DoPaint & MemoryCleanup

		/// <summary>
		/// Only a strip whose range ends on Sunday repaints each minute; any other strip stops the
		/// timer on its first tick, so its m_Today stays at that tick.
		/// </summary>
		private void SetTodayMark(object myObject, EventArgs myEventArgs)
		{
			m_Today = DateTime.Now;
			if (m_StopDay.DayType == CalendarPeriodType.Sunday)
			{
				Invalidate();
				Update();
			}
			else m_Timer.Stop(); // Not necessary to update...
		}

		/// <summary>
		/// Background first, so event bars paint on top of the grid and day bars.
		/// </summary>
		private void DoPaint()
		{
			RenderBackgroundObjects();
			RenderObjects();
		}

		private void MemoryCleanup(object sender, EventArgs e)
		{
			if (m_ManagedBackBuffer != null) m_ManagedBackBuffer.Dispose();
		}

		#endregion

		#region Private Methods - RenderObjects & RenderBackgroundObjects

		/// <summary>
		/// Colour priority is Dragged, then Hovered, then Selected, then normal; m_SelectColor
		/// carries the colour into PaintTimeEvent. The drag preview and insert previews are painted
		/// last, in the hover colour, over the stored events.
		/// </summary>
		private void RenderObjects()
		{
			for (var i = 0; i < m_TimeEvents.Count; i++)
			{
				if (m_TimeEvents[i].EventType == TimeEventType.Line)
				{
					if ((m_TimeEvents[i].EventAttribute & TimeEventAttribute.Dragged) != 0)
						m_SelectColor = ULParam.DragCol;
					else if ((m_TimeEvents[i].EventAttribute & TimeEventAttribute.Hovered) != 0)
						m_SelectColor = ULParam.HoverDarkCol;
					else if ((m_TimeEvents[i].EventAttribute & TimeEventAttribute.Selected) != 0)
						m_SelectColor = ULParam.SelectedCol;
					else m_SelectColor = ULParam.NormalDarkCol;
					PaintTimeEvent(m_TimeEvents[i]);
				}
			}
			if (m_SelectedIndex != -1)
			{
				m_SelectColor = ULParam.HoverDarkCol;
				PaintTimeEvent(m_DragEvent);
			}
			for (var i = 0; i < m_TimeEventsInsert.Count; i++)
			{
				if (m_TimeEventsInsert[i].EventType == TimeEventType.Line)
				{
					m_SelectColor = ULParam.HoverDarkCol;
					PaintTimeEvent(m_TimeEventsInsert[i]);
				}
			}
		}

		private void RenderBackgroundObjects()
		{
			var graphic = m_ManagedBackBuffer.Graphics;
			using(var TEBack = new ULSolidBrush())
				graphic.FillRectangle(TEBack.Get(BackColor), new Rectangle(0, 0, Width, Height));
			// nTics counts the gaps between Tics0 lines; e.g. Width 601 and Tics0 25 give 24 gaps,
			// and tic 12 lands at 598*12/24 + 1 = 300.
			var nTics = m_RulerData.Tics0 - 1;
			var x0 = new Point(0, 1);
			var x1 = new Point(0, Height - 2);
			using (var pen = new ULPen())
			{
				for (var iTic = 0; iTic <= nTics; iTic++)
				{
					var x = ((Width - 3) * iTic) / nTics + 1;
					x0.X = x1.X = x;
					graphic.DrawLine(pen.Get(Color.FromKnownColor(KnownColor.Gainsboro)), x0, x1);
				}
				// Tag "0" marks the seven-row strip: the first five rows use the normal border
				// colour and the last two the weekend colour; other strips get a single rectangle.
				if (Tag.ToString() == "0")
				{
					// First and last - Vertical lines
					graphic.DrawLine(pen.Get(ULParam.NormalBorderCol), 0, 0, 0, (5 * (Height - 1) / 7) - 1);
					graphic.DrawLine(pen.Get(), Width - 1, 0, Width - 1, (5 * (Height - 1) / 7) - 1);
					graphic.DrawLine(pen.Get(ULParam.WeekendBorderCol), 0, 5 * (Height - 1) / 7, 0, Height - 1);
					graphic.DrawLine(pen.Get(), Width - 1, 5 * (Height - 1) / 7, Width - 1, Height - 1);

					// 8 Horizontal lines
					for (var i = 0; i <= 7; i++)
					{
						graphic.DrawLine(pen.Get(i < 5 ? ULParam.NormalBorderCol : ULParam.WeekendBorderCol), 0, i * (Height - 1) / 7,
							Width - 1, i * (Height - 1) / 7);
					}
				}
				else graphic.DrawRectangle(pen.Get(ULParam.FictiveBorderCol), 0, 0, Width - 1, Height - 1);

				for (var i = 0; i < m_TimeEventsBackground.Count; i++)
				{
					if (m_TimeEventsBackground[i].EventType == TimeEventType.SpecialDay) PaintTimeEvent(m_TimeEventsBackground[i]);
				}
				// Exceptions are drawn in a second pass so they cover special days.
				for (var i = 0; i < m_TimeEventsBackground.Count; i++)
				{
					if (m_TimeEventsBackground[i].EventType == TimeEventType.Exception) PaintTimeEvent(m_TimeEventsBackground[i]);
				}
				if (Tag.ToString() == "0")
				{
					// Time of day scaled to the width, e.g. Width 601 at 14:30 gives 601*14.5/24 =
					// 363. Sunday (DayOfWeek 0) maps to row 6 and Monday to row 0.
					var todayTimeX = (Int32)((Width * (Single)m_Today.Hour + Width * (Single)m_Today.Minute / 60) / 24);
					var todayDayY = (m_Today.DayOfWeek == 0) ? 6 : ((Int32)m_Today.DayOfWeek - 1);
					var todayDayY2 = todayDayY + 1;
					x0 = new Point(todayTimeX, ((Height - 1) * todayDayY) / 7 + 1);
					x1 = new Point(todayTimeX, ((Height - 1) * todayDayY2) / 7 - 1);
					graphic.DrawLine(pen.Get(Color.Red), x0, x1);
				}
			}
		}

		#endregion

		#region Private Methods - PaintTimeEvent & MakeTimeEventRegion

		/// <summary>
		/// Walks each day of the strip, setting m_LoopDay, with x1 at the border when the event
		/// starts earlier and x2 past the width when it ends later. Special days are inset by
		/// Height/(8*m_NDays), e.g. 3 pixels for Height 26 and one row, giving a 20-pixel bar drawn
		/// only on the start day. Exceptions use twice the inset and are drawn on every day they
		/// cover. Line events are filled as a region in m_SelectColor.
		/// </summary>
		private void PaintTimeEvent(ULTimeEvent timeEvent)
		{
			var type = timeEvent.EventType;
			var graphic = m_ManagedBackBuffer.Graphics;
			for (m_LoopDay = m_StartDay.Day; m_LoopDay <= m_StopDay.Day; m_LoopDay++)
			{
				var x1 = timeEvent.StartDay < m_LoopDay ? 1 : timeEvent.StartX() + 1;
				var x2 = m_LoopDay < timeEvent.StopDay ? Width + 1 : timeEvent.StopX() + 1;
				Rectangle rectangle;
				switch (type)
				{
					case TimeEventType.SpecialDay:
						var gdHeight = Height / (8 * m_NDays);
						rectangle = new Rectangle(x1, gdHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
							x2 - x1 + 1, (Height / m_NDays) - (2 * gdHeight));
						if (timeEvent.StartDay == m_LoopDay) m_SpecialDayBar.Render(rectangle, graphic, true);
						break;
					case TimeEventType.Exception:
						gdHeight = 2 * (Height / (8 * m_NDays));
						rectangle = new Rectangle(x1, gdHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
							x2 - x1 + 1, (Height / m_NDays) - (2 * gdHeight));
						if (timeEvent.StartDay <= m_LoopDay && m_LoopDay <= timeEvent.StopDay) m_ExceptionBar.Render(rectangle, graphic, true);
						break;
					case TimeEventType.Line:
						if (timeEvent.IsIncluded(ULTimeEventMark.GetDayType(m_LoopDay)))
						{
							var region = MakeTimeEventRegion(timeEvent);
							using(var solidBrush = new ULSolidBrush()) graphic.FillRegion(solidBrush.Get(m_SelectColor), region);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Builds a bar for m_LoopDay's row with 2-pixel end caps that reach 6 pixels further up
		/// and down. isLeft and isRight mean the bar runs into that border, so no cap is drawn
		/// there. For Height 26 and one row, gdHeight = 25/2 - 1 = 11, giving a bar 4 high at y 11,
		/// with caps 16 high at y 5.
		/// </summary>
		private Region MakeTimeEventRegion(ULTimeEvent timeEvent)
		{
			var x1 = 0;
			var x2 = 0;
			var isLeft = false;
			var isRight = false;
			if (timeEvent.StartMark.Day == m_LoopDay && m_LoopDay == timeEvent.StopMark.Day)
			{
				if (timeEvent.IsBiWeek)
				{
					isLeft = true;
					x2 = timeEvent.StopX() + 1;
					x1 = timeEvent.StartX() + 1;
					isRight = true;
				}
				else
				{
					x1 = timeEvent.StartX() + 1;
					x2 = timeEvent.StopX() + 1;
				}
			}
			else
			{
				if (timeEvent.StartMark.Day == m_LoopDay)
				{
					x1 = timeEvent.StartX() + 1;
					isRight = true;
				}
				else if (m_LoopDay == timeEvent.StopMark.Day)
				{
					isLeft = true;
					x2 = timeEvent.StopX() + 1;
				}
				else
				{
					isLeft = true;
					isRight = true;
				}
			}
			var gdHeight = ((Height - 1) / (2 * m_NDays)) - 1;
			var gdSideHeight = gdHeight - 6;
			var returnValue = new Region();
			returnValue.MakeEmpty();
			Rectangle rectangle;
			// A wrapping event, with both ends on this day, is drawn as two pieces: from the left
			// border to its stop and from its start to the right border.
			if (timeEvent.IsBiWeek && x1 > 0 && x2 > 0)
			{
				var partRect = new Rectangle(1, gdHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
					x2 - 1, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdHeight));
				var partRect2 = new Rectangle(x1 + 2, gdHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
					Width - x1 - 1, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdHeight));
				rectangle = new Rectangle(x1, gdSideHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
					2, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdSideHeight));
				returnValue.Union(rectangle);
				rectangle = new Rectangle(x2 - 1, gdSideHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
					2, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdSideHeight));
				returnValue.Union(rectangle);
				returnValue.Union(partRect);
				returnValue.Union(partRect2);
			}
			else
			{
				// A zero x means that end was not set for this day, so the bar reaches the left
				// border or the full width.
				if (x1 < 1) x1 = 1;
				if (x2 < 1) x2 = Width;
				// Between caps, e.g. x1 101 and x2 201 give caps at 101-102 and 200-201 and a bar
				// from 103 to 199 (width 97).
				var partRect = new Rectangle(x1 + 2, gdHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
					x2 - x1 - 3, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdHeight));
				if (isLeft)
				{
					partRect.X = x1;
					partRect.Width += 2;
				}
				else
				{
					rectangle = new Rectangle(x1, gdSideHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
						2, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdSideHeight));
					returnValue.Union(rectangle);
				}
				if (isRight)
				{
					partRect.Width += 2;
				}
				else
				{
					rectangle = new Rectangle(x2 - 1, gdSideHeight + Height * (m_LoopDay - m_StartDay.Day) / m_NDays,
						2, ((Height + (m_NDays - 1)) / m_NDays) - (2 * gdSideHeight));
					returnValue.Union(rectangle);
				}
				returnValue.Union(partRect);
			}
			return returnValue;
		}

		#endregion

		#region Start Methods - StartDragState & StartInsertState

		/// <summary>
		/// Needs m_FocusIndex to point to a valid event, as set by TestLocation. The stored event
		/// is marked Dragged so it paints in the drag colour. A border grip starts the preview at
		/// 00:00 (left) or ends it at 24:00 (right) on the drag day, keeping the other original
		/// end.
		/// </summary>
		private void StartDragState()
		{
			m_SelectedIndex = m_FocusIndex;
			m_DragDay = GetCurrentDay();
			m_StartDragEvent = m_TimeEvents[m_SelectedIndex];
			m_StartDragEvent.EventAttribute = TimeEventAttribute.Dragged;
			m_TimeEvents[m_SelectedIndex] = m_StartDragEvent;
			m_DragStart = m_StartDragEvent.StartMark;
			m_DragStop = m_StartDragEvent.StopMark;
			if (m_GripState == GripState.StartGrip || m_GripState == GripState.StopGrip)
			{
				m_DragEvent = m_StartDragEvent;
			}
			else if (m_GripState == GripState.LeftGrip)
			{
				var markK = new ULTimeEventMark(m_DragDay, 0, 0);
				m_DragEvent = new ULTimeEvent(markK, m_StartDragEvent.StopMark, TimeEventType.Line);
			}
			else if (m_GripState == GripState.RightGrip)
			{
				var markK = new ULTimeEventMark(m_DragDay, 24, 0);
				m_DragEvent = new ULTimeEvent(m_StartDragEvent.StartMark, markK, TimeEventType.Line);
			}
			m_DragEvent.PixelWidth = m_StartDragEvent.PixelWidth;
			m_DragEvent.EventAttribute = TimeEventAttribute.Hovered;
			m_TimeEventsFinalDrag.Clear();
			m_TimeEventsFinalDrag.Add(m_DragEvent);
			IsInSelectState = true;
			if (m_GripState == GripState.StartGrip
				|| m_GripState == GripState.StopGrip || m_GripState == GripState.LeftGrip || m_GripState == GripState.RightGrip)
				IsInDragState = true;
		}

		/// <summary>
		/// Records the current time so a later drag compares against it.
		/// </summary>
		private void StartInsertState(Point location)
		{
			IsInInsertState = true;
			var start = location;
			start.Y = 0;
			m_OldTime = ULParam.ThisTime;
		}

		#endregion

		#region Private Methods - Dispose & InitializeComponents

		/// <summary>
		/// Disposes the designer components, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the default look and size and wires every mouse, key and resize handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			//
			// TimeStrip
			//
			BackColor = Color.Snow;
			Cursor = Cursors.Cross;
			DoubleBuffered = true;
			Name = "TimeStrip";
			Size = new Size(601, 26);
			//
			MouseMove += TimeStrip_MouseMove;
			KeyUp += TimeStrip_KeyUp;
			MouseDown += TimeStrip_MouseDown;
			Resize += TimeStrip_Resize;
			MouseUp += TimeStrip_MouseUp;
			MouseEnter += TimeStrip_MouseEnter;
			KeyDown += TimeStrip_KeyDown;
			ResumeLayout(false);
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Which part of an event the pointer is on: its own start or stop, the left or right
		/// border where it continues from or onto another day, or its body. The values are distinct
		/// bits, though the code compares them only for equality.
		/// </summary>
		[Flags]
		public enum GripState
		{
			NoneGrip = 0,
			StartGrip = 1,
			StopGrip = 2,
			CenterGrip = 4,
			LeftGrip = 8,
			RightGrip = 16,
			// No grip is dragged.
			Off = NoneGrip
		}

		#endregion
	}
}
