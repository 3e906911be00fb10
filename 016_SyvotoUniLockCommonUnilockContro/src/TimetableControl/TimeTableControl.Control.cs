using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using CommonData = Syvoto.UniLock.Common.Types.DataContracts;
using Enums = Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UMessageBox = Syvoto.SharedLibrary.Winforms.UMessageBox;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    public partial class TimeTableControl : UserControl
    {
        /// <summary>
		/// Sets de final positions of the control elements.
		/// </summary>
		private void LayoutControls()
        {
            // Layout is suspended so the many Location and Size changes below cause one layout
            // pass at ResumeLayout instead of one per change.
            SuspendLayout();

            // The width is snapped to a whole number of quarter hours before it is handed to the
            // events, so event pixel positions and the strip agree.
            CalculateTimeStripWidth();

            SetEventWidth(TimeStripWidth);

            cb_Delete.Location = new Point(2, 21);
            cb_Continuous.Location = new Point(28, 21);
            cb_FineTune.Location = new Point(54, 21);

            m_LayoutPanelHeight = m_LayoutTimeStripHeight + 1;
            m_LayoutHeaderPos = 20;

            int lXPos;
            int lYPos;

            #region TimeStrips
            //timestrips
            foreach (KeyValuePair<int, TimeStrip> pair in m_TimeStrips)
            {
                //x position
                lXPos = m_LayoutStartX - 1;
                // Every strip starts at its own day. Weekday strips stop at day 6 below, while
                // special-day strips start and stop on the same day.
                pair.Value.StartDayType = ULTimeEventMark.GetDayType(pair.Key);

                // Keys below 7 are weekdays and the rest are special days (see IsWeekDay).
                if (IsWeekDay(pair.Key))
                {
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight;

                    // A weekday strip runs up to day 6, so it covers the rows of the whole week.
                    pair.Value.StopDayType = ULTimeEventMark.GetDayType(6);

                    // The height spans seven rows plus 8 px for row separators. With a row height
                    // of 21 the strip is 7 * 21 + 8 = 155 px high.
                    pair.Value.Size = new Size(m_LayoutTimeStripWidth + 2, 7 * m_LayoutTimeStripHeight + 8);
                }
                else
                {
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight + (pair.Key - 5) * 7;

                    pair.Value.StopDayType = ULTimeEventMark.GetDayType(pair.Key);

                    pair.Value.Size = new Size(m_LayoutTimeStripWidth + 2, m_LayoutTimeStripHeight + 2);
                }

                pair.Value.Location = new Point(lXPos, lYPos);
            }
            #endregion

            #region Set Checkbox transparent
            //checkboxes
            for (int i = 0; i < Controls.Count; i++)
            {
                // An exact type match is used, so subclasses of CheckBox are not made transparent
                // here.
                if (Controls[i].GetType() == typeof(CheckBox))
                {
                    var b = (Bitmap)((CheckBox)Controls[i]).BackgroundImage;
                    // Pixels in the hover colour become transparent, so the control background
                    // shows through the checkbox image.
                    b.MakeTransparent(ULParam.HoverDarkCol);
                }
            }
            #endregion
            #region PictureBojes
            //picturBoxes - copy
            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesCopy)
            {
                var b = (Bitmap)pair.Value.Image;
                // The image is made transparent in place, so this acts on the bitmap object that
                // the PictureBox currently shows.
                b.MakeTransparent(m_ColorTransparent);
                //x position
                lXPos = 3;

                if (IsWeekDay(pair.Key))
                {
                    //heigth
                    pair.Value.Height = m_LayoutTimeStripHeight;
                    //y position
                    lYPos = 48 + pair.Key * m_LayoutPanelHeight;
                }
                else
                {
                    //heigth
                    pair.Value.Height = m_LayoutPanelHeight - 1;
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight + (pair.Key - 5) * 7 + 1;
                }

                pair.Value.Location = new Point(lXPos, lYPos);
            }

            //picturBoxes - insert
            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesInsert)
            {
                var b = (Bitmap)pair.Value.Image;
                b.MakeTransparent(m_ColorTransparent);
                //x position
                lXPos = 2 + pb_CopyMonday.Width + 2;

                if (IsWeekDay(pair.Key))
                {
                    //heigth
                    pair.Value.Height = m_LayoutTimeStripHeight;
                    //y position
                    lYPos = 48 + pair.Key * m_LayoutPanelHeight;
                }
                else
                {
                    //heigth
                    pair.Value.Height = m_LayoutPanelHeight - 1;
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight + (pair.Key - 5) * 7 + 1;
                }

                pair.Value.Location = new Point(lXPos, lYPos);
            }
            #endregion
            #region Labels
            //labels - insert
            foreach (KeyValuePair<int, Label> pair in m_Labels)
            {
                //x position
                lXPos = 2 + pb_CopyMonday.Width + pb_PasteMonday.Width + 3;

                if (IsWeekDay(pair.Key))
                {
                    //heigth
                    pair.Value.Height = m_LayoutTimeStripHeight;
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight + 1;
                }
                else
                {
                    //heigth
                    pair.Value.Height = m_LayoutPanelHeight - 1;
                    //y position
                    lYPos = LayoutStartY + pair.Key * m_LayoutPanelHeight + (pair.Key - 5) * 7 + 1;
                }

                pair.Value.Location = new Point(lXPos, lYPos);
            }
            #endregion

            // Distribute runs after ResumeLayout, so the events get the final strip width once all
            // controls have been positioned.
            ResumeLayout();

            Distribute();
        }

		/// <summary>
		/// Sets the TimStrip height.
		/// </summary>
		/// <param name="height">Desired height in pixels.</param>
		private void SetTimeStripHeight(int height)
        {
            // The height is clamped to 19..45 px and then rounded up to an odd number. For
            // example, 20 becomes 21, 44 becomes 45, and 45 stays 45. The upper clamp is odd, so
            // rounding never goes past 45.
            height = Math.Min(45, Math.Max(19, height));

            //calculates next odd number
            for (; height % 2 == 0; height++) { }

            m_LayoutTimeStripHeight = height;
        }

		/// <summary>
		/// Sets the LayoutStrip width.
		/// </summary>
		/// <param name="width">Desired width in pixels.</param>
		private void SetTimeStripWidth(int width)
        {
            // The width is clamped to 99..1443 px. CalculateTimeStripWidth then snaps it down to
            // 96k + 1. For example, 500 becomes 96 * 5 + 1 = 481, and 1443 becomes 1441.
            width = Math.Min(1443, Math.Max(99, width));
            m_LayoutTimeStripWidth = width;
            CalculateTimeStripWidth();

            // This is the number of pixels per minute. 1441 px gives (1441 - 1) / 1440 = 1.0, and
            // 481 px gives 480 / 1440 ≈ 0.33. It must be computed after snapping, or the
            // minute-to-pixel mapping drifts from the drawn grid.
            m_LayoutDelta = (m_LayoutTimeStripWidth - 1) / 1440f;
        }

		/// <summary>
		/// Calculates the strip width dependent on quarter hour steps.
		/// </summary>
		private void CalculateTimeStripWidth()
        {
            // There are 96 quarter hours in a day. The width is floored to 96k + 1 px so that
            // every quarter hour lands on a whole pixel, with the extra pixel for the closing
            // 24:00 line. For example, 300 gives (299 / 96) * 96 + 1 = 289.
            if (m_LayoutTimeStripWidth > 97)
            {
                m_LayoutTimeStripWidth = (m_LayoutTimeStripWidth - 1) / 96;
                m_LayoutTimeStripWidth = (m_LayoutTimeStripWidth * 96) + 1;
            }
            else
            {
                // 97 px is the narrowest width, giving one pixel per quarter hour.
                m_LayoutTimeStripWidth = 97;
            }
        }

		#region Drawing
		/// <summary>
		/// Sets a checkboxes background image.
		/// </summary>
		/// <param name="sender">checkbox to be changed</param>
		/// <param name="highLite">hilite or regular</param>
		/// <param name="selected">draw as selected regardless of the checked state</param>
		private void SetCheckBoxImage(CheckBox sender, bool highLite, bool selected = false)
        {
            // A non-bitwise OR is used here. The button is drawn as selected when it is checked or
            // when the caller forces the selected look.
            bool e = (sender.Checked | selected);

            if (sender == cb_Delete)
            {
                if (highLite)
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Subtract_Hilite_Selected_21x20 : Resources.IMG153_Subtract_Hilite_21x20;
                }
                else
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Subtract_Selected_21x20 : Resources.IMG153_Subtract_21x20;
                }
            }
            else if (sender == cb_Continuous)
            {
                if (highLite)
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Control_Draw_Hilite_Selected_21x20 : Resources.IMG153_Control_Draw_Hilite_21x20;
                }
                else
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Control_Draw_Selected_21x20 : Resources.IMG153_Control_Draw_21x20;
                }
            }
            else if (sender == cb_FineTune)
            {
                if (highLite)
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Alt_Draw_Hilite_Selected_21x20 : Resources.IMG153_Alt_Draw_Hilite_21x20;
                }
                else
                {
                    sender.BackgroundImage = e ? Resources.IMG153_Alt_Draw_Selected_21x20 : Resources.IMG153_Alt_Draw_21x20;
                }
            }
        }

		/// <summary>
		/// Gets a tooltip matching the mouse currently hovering over a checkbox.
		/// </summary>
		/// <param name="sender">the checkbox</param>
		/// <returns>the languate mapped tooltip</returns>
		private string GetToolTipMessage(CheckBox sender)
        {
            if (sender == cb_Delete)
            {
                return UnilockResources.TOOLTIP_DELETE_TIME_PERIOD;
            }
            else if (sender == cb_Continuous)
            {
                return UnilockResources.TOOLTIP_CONTINOUS_TIME_PERIOD;
            }
            else if (sender == cb_FineTune)
            {
                return UnilockResources.TOOLTIP_FINE_TUNE;
            }
            else
            {
                // Any checkbox other than the three mode buttons has no tooltip text.
                return null;
            }
        }

		/// <summary>
		/// Displays a tooltip message above the very top left corner of the TimetableControl.
		/// </summary>
		/// <param name="text">tooltip message text</param>
		/// <param name="position">at which position the tooltip message is supposed to appear</param>
		private void ShowToolTipMessage(string text, Point position)
        {
            utt_Message.ToolTipText = text;
            utt_Message.ToolTipPoint = position;
            utt_Message.Show();
        }
        #endregion drawing

        /// <summary>
        /// Checks if the UserControle should be redrawn
        /// </summary>
        /// <param name="sender">sender which has to be checked</param>
        /// <returns>true if a redraw has to be done</returns>
        private bool CheckChanged(object sender)
        {
            bool lCheck = false;
            bool lNewSender = true;
            int lX = m_MouseLocation.X;

            // m_LongTime is reset to the last accepted time, so CalcMouseTime compares against
            // that value and not against an intermediate one.
            m_LongTime = m_OldLongTime;
            m_OldFocusedDay = m_FocusedDay;

            // A tooltip sender does not update the focused day, because hovering the tooltip must
            // not move focus off the strip beneath it.
            if (sender.GetType() != typeof(UnilockToolTip))
            {
                m_FocusedDay = GetFocusedDay(sender);
            }

            CalcMouseTime();

            //check if new sender
            if (!sender.Equals(m_OldSender))
            {
                // A different sender counts as a change, unless it is the same day and both the
                // old and new mode are Insert. This stops a redraw when the mouse moves between a
                // day's paste button and its label.
                lNewSender = false;

                if ((m_FocusedDay == m_OldFocusedDay) && (m_ButtonMode == ButtonMode.Insert) && (m_OldButtonMode == ButtonMode.Insert))
                {
                    lNewSender = true;
                }
            }

            ////generall check
            if ((m_FocusedDay != m_OldFocusedDay) || (m_ButtonMode != m_OldButtonMode) || (!lNewSender))
            {
                m_OldSender = sender;
                m_OldButtonMode = m_ButtonMode;
                lCheck = true;
            }

            //check if tooltippoint has changed
            if (m_ToolTipPointOld != m_ToolTipPoint)
            {
                m_ToolTipPointOld = m_ToolTipPoint;
                lCheck = true;
            }

            //check if time has changed
            if (Math.Abs(m_LongTime - m_OldLongTime) >= m_MinTimeDelta)
            {
                m_OldLongTime = m_LongTime;
                // The mouse X is written back because CalcMouseTime works on a local copy and must
                // not move the stored location.
                m_MouseLocation.X = lX;
                lCheck = true;
            }

            return lCheck;
        }

        /// <summary>
        /// Calculates the minimal time stamp of the focused TimeStrip depending 
        /// on the current mouse position.
        /// </summary>
        private void CalcMouseTime()
        {
            var lX = m_MouseLocation.X;

            // The mouse counts as inside until the checks below prove otherwise.
            m_IsInsideStrip = true;

            //if inside TimeStripwidth but outside startTime or stopTime
            if ((lX >= m_LayoutStartX - m_LayoutDelta / 2 - 1) && (lX < m_LayoutStartX))
            {
                lX++;
            }
            else if ((lX <= m_LayoutTimeStripWidth + m_LayoutStartX + m_LayoutDelta / 2 + 1) && (lX > m_LayoutStartX + m_LayoutTimeStripWidth))
            {
                lX--;
            }
            //if not inside TimeStripwidth
            else if ((lX < m_LayoutStartX - m_LayoutDelta / 2 - 1) || (lX > m_LayoutTimeStripWidth + m_LayoutStartX + m_LayoutDelta / 2 + 1))
            {
                m_IsInsideStrip = false;
            }

            // -2 marks "no time position" until a changed time sets a real pixel position below.
            ULParam.TimePos = -2;
            m_ToolTipPointOld = m_ToolTipPoint;

            float lLongTime;
            // In fine-tune drag, the mouse offset from the drag start is divided by 6, giving six
            // times finer control. The step is then 1 minute. The added 0.5 rounds to the nearest
            // minute when cast to long.
            if (m_AltMode && m_IsInDragState)
            {
                m_MinTimeDelta = 1;
                float lDelta = (lX - m_DragStartX) / 6.0f;
                lLongTime = 0.5f + (60 * (24 * ((m_DragStartX + lDelta - m_LayoutStartX) / (m_LayoutTimeStripWidth - 1))));
                m_LongTime = (long)lLongTime;
            }
            else
            {
                //Sets the time.
                m_MinTimeDelta = InsertButtonsDayLowerMask;
                // The time in minutes is taken from the pixel position. Half a step is added and
                // the result is floored to a multiple of the step, which rounds to the nearest
                // step.
                lLongTime = m_MinTimeDelta / 2f + (60 * (24 * ((lX - m_LayoutStartX) / (float)(m_LayoutTimeStripWidth - 1))));
                // With a step of s minutes, a raw time of 6.9 * s becomes s * floor(7.4) = 7 * s.
                m_LongTime = m_MinTimeDelta * (((long)lLongTime) / m_MinTimeDelta);
            }

            // A negative old time means no time has been shown yet, so the first calculation
            // always publishes a position.
            if ((Math.Abs(m_LongTime - m_OldLongTime) >= m_MinTimeDelta) || (m_OldLongTime < 0))
            {
                // The minutes are clamped to 0..1440, so the tolerance zones at the strip ends
                // cannot produce times before 00:00 or after 24:00.
                m_TmpLongTime = Math.Max(Math.Min(m_LongTime, 1440), 0);
                lX = (int)(m_TmpLongTime * m_LayoutDelta) + m_LayoutStartX;
                // 600000000 ticks is one minute (60 s at 10,000,000 ticks per second), so the
                // value becomes a TimeSpan of that many minutes.
                m_TmpLongTime = m_TmpLongTime * 600000000;
                TimeSpan tempTime = new TimeSpan(m_TmpLongTime);
                ULParam.ThisTime = ULParam.Genesis;
                ULParam.ThisTime += tempTime;
                m_ToolTipText = ULParam.ThisTime.ToString("t");
                ULParam.TimePos = lX;
                // Genesis plus 1440 minutes falls on the next day, which is why the time is shown
                // as hour 24 rather than 0.
                ULParam.LocationMark.Hour = ULParam.ThisTime.Hour + (ULParam.ThisTime.Day == 2 ? 24 : 0);
                ULParam.LocationMark.Minute = ULParam.ThisTime.Minute;
                // The tooltip is centred on the time line and placed directly above the header
                // row.
                m_ToolTipPoint.X = lX - toolTipTime.Width / 2;
                m_ToolTipPoint.Y = m_LayoutHeaderPos - toolTipTime.Height;
            }
        }

        /// <summary>
        /// Tests if the current TimeStrip has changed and 
        /// sets the focus events accordingly.
        /// </summary>
        /// <param name="location">the mouse's current location</param>
        /// <param name="timeStrip">the current TimeStrip</param>
        private bool TimeStripHitTest(Point location, TimeStrip timeStrip)
        {
            bool lChanged = false;

            // The index is -1 or another value from TestLocation. The comparison with the previous
            // index below keeps repaints to hover changes.
            m_FocusedTimeEventIndex = timeStrip.TestLocation(location);

            if (m_FocusedTimeEventIndex != m_OldFocusedTimeEventIndex)
            {
                SetFocusEvent();
                m_OldFocusedTimeEventIndex = m_FocusedTimeEventIndex;
                lChanged = true;
            }

            return lChanged;
        }

        /// <summary>
        /// Sets the event attribute according to the time strip.
        /// </summary>
        private void SetFocusEvent()
        {
            // Only the hovered event keeps MouseOver. The flag is cleared on all others, so at
            // most one event is highlighted.
            for (int i = 0; i < m_TimeEvents.Count; i++)
            {
                ULTimeEvent lUlTimeEvent = m_TimeEvents[i];

                if (i == m_FocusedTimeEventIndex)
                {
                    lUlTimeEvent.EventAttribute = lUlTimeEvent.EventAttribute | TimeEventAttribute.MouseOver;
                }
                else
                {
                    lUlTimeEvent.EventAttribute = lUlTimeEvent.EventAttribute & ~TimeEventAttribute.MouseOver;
                }

                m_TimeEvents[i] = lUlTimeEvent;
            }
			
			// Distribute pushes the updated attributes to the strips before invalidating, so the
			// repaint shows the new hover state.
			Distribute();
			Invalidate(false);

			// Update forces the paint right away, so the highlight follows the mouse without
			// waiting for the message queue.
			Update();
        }

        /// <summary>
        /// Sets the select for the current time event from the time strip
        /// </summary>
        private void SetSelectEvent()
        {
            for (int i = 0; i < m_TimeEvents.Count; i++)
            {
                ULTimeEvent lTimeEvent = m_TimeEvents[i];

                // During a drag only the dragged event gets the Drag flag. The Selected flag is
                // removed from the others.
                if (m_IsInDragState)
                {
                    if (i == m_SelectedTimeEventIndex)
                    {
                        lTimeEvent.EventAttribute = lTimeEvent.EventAttribute | TimeEventAttribute.Drag;
                    }
                    else
                    {
                        lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.Selected;
                    }
                }
                else
                {
                    // A centre-grip release only swaps Drag for Selected. Any other release also
                    // clears MouseOver on the selected event.
                    if (m_DragEnd == TimeStrip.GripState.CenterGrip)
                    {
                        if (i == m_SelectedTimeEventIndex)
                        {
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute | TimeEventAttribute.Selected;
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.Drag;
                        }
                        else
                        {
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.Selected;
                        }
                    }
                    else
                    {
                        if (i == m_SelectedTimeEventIndex)
                        {
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.Drag;
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.MouseOver;
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute | TimeEventAttribute.Selected;
                        }
                        else
                        {
                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute & ~TimeEventAttribute.Selected;
                        }
                    }
                }

                // The width is reapplied so that every event matches the current strip width
                // before Distribute.
                lTimeEvent.PixelWidth = TimeStripWidth;

                m_TimeEvents[i] = lTimeEvent;
            }

            Distribute();
        }

        /// <summary>
        /// Adds a time event to the targeted time events list. 
        /// If the time event is overlapping another it is 
        /// joined with the old one.
        /// </summary>
        /// <param name="timeEvent">the time event to be joined</param>
        /// <param name="subtract">subtract or draw</param>
        /// <param name="type">the time event type</param>
        /// <returns>index of newly added event in TimeEvent list</returns>
        private int AddEvent(ULTimeEvent timeEvent, bool subtract, TimeEventType type)
        {
            // A zero-length event is ignored and 0 is returned. Callers cannot tell this apart
            // from an insert at index 0.
            if (timeEvent.StartMark == timeEvent.StopMark)
            {
                return 0;
            }

            List<ULTimeEvent> lTimeEvents = new List<ULTimeEvent>();

            switch (type)
            {
                case TimeEventType.Regular:
                    // For Regular, the local list is the same object as m_TimeEvents, so the merge
                    // steps below change the field directly.
                    lTimeEvents = m_TimeEvents;
                    break;
                case TimeEventType.InsertMode:
                    lTimeEvents = m_TimeEventsInsert;
                    break;
            }

            int lNewIndex = 0;
            // Only Regular events are merged or subtracted. Any other event type just reassigns
            // the list it already points to.
            if (timeEvent.EventType == TimeEventType.Regular)
            {
                //if not subtraction
                if (!subtract)
                {
                    //for all time events
                    int lCounter = 0;
                    // The counter is not advanced after a removal. The grown event is checked
                    // again against the element that moved into this slot, so chains of overlaps
                    // merge into one event.
                    while (lCounter < lTimeEvents.Count)
                    {
                        //if joins neighbour the joined event becomes the new one
                        if (lTimeEvents[lCounter].IsOverlaping(timeEvent))
                        {
                            timeEvent.SetMarks(lTimeEvents[lCounter].NewStartMark(timeEvent, false),
                                lTimeEvents[lCounter].NewStopMark(timeEvent, false));
                            lTimeEvents.RemoveAt(lCounter);
                        }
                        else
                        {
                            lCounter++;
                        }
                    }

                    //if no old events are left, add
                    if (lTimeEvents.Count == 0)
                    {
                        lTimeEvents.Add(timeEvent);
                        lNewIndex = lTimeEvents.Count - 1;
                    }
                    //add as last if this is the last
                    else if (timeEvent.StartMark > lTimeEvents.Last().StopMark)
                    {
                        lTimeEvents.Add(timeEvent);
                        lNewIndex = lTimeEvents.Count - 1;
                    }
                    //add sorted
                    else
                    {
                        // The event is inserted before the first event with a later start, which
                        // keeps the list sorted.
                        for (lCounter = 0; lCounter < lTimeEvents.Count; lCounter++)
                        {
                            //find place where to insert
                            if (timeEvent.StartMark < lTimeEvents[lCounter].StartMark)
                            {
                                lTimeEvents.Insert(lCounter, timeEvent);
                                lNewIndex = lCounter; //save to set state
                                break;
                            }
                        }
                    }
                }
                //subtraction
                else
                {
                    // The list is walked backwards and every kept event goes in ahead of those
                    // already kept (a split's right part directly after its left part), so the
                    // result keeps the original ascending order.
                    List<ULTimeEvent> lNewTimeEvents = new List<ULTimeEvent>();
                    for (int i = lTimeEvents.Count - 1; i >= 0; i--)
                    {
                        if (lTimeEvents[i].EventType == TimeEventType.Regular)
                        {
                            ULTimeEvent lUlTimeEvent = lTimeEvents[i];
                            //if not overlapping
                            if (!lUlTimeEvent.IsOverlaping(timeEvent))
                            {
                                // Zero-length leftovers are dropped here and in each branch below,
                                // so an event with equal start and stop never reaches the list.
                                if (lUlTimeEvent.StopMark != lUlTimeEvent.StartMark)
                                {
                                    lNewTimeEvents.Insert(0, lUlTimeEvent);
                                }
                            }
                            //else if not in new time event
                            else if (!timeEvent.IsIncluded(lUlTimeEvent))
                            {
                                //if inside
                                if (lUlTimeEvent.Split(timeEvent))
                                {
                                    //subtracted event is splitting the event to both sides outside
                                    ULTimeEventMark lStartMark = lUlTimeEvent.StartMark;
                                    ULTimeEventMark lStopMark = timeEvent.StartMark;
                                    ULTimeEvent lNewUlTimeEvent = new ULTimeEvent(lStartMark, lStopMark, TimeEventType.Regular);
                                    int lRightIndex = 0;
                                    if (lNewUlTimeEvent.StopMark != lNewUlTimeEvent.StartMark)
                                    {
                                        // The left part is inserted first and the right part is
                                        // then inserted directly after it.
                                        lNewTimeEvents.Insert(0, lNewUlTimeEvent);
                                        lRightIndex = 1;
                                    }

                                    lStartMark = timeEvent.StopMark;
                                    lStopMark = lUlTimeEvent.StopMark;
                                    lNewUlTimeEvent = new ULTimeEvent(lStartMark, lStopMark, TimeEventType.Regular);
                                    if (lNewUlTimeEvent.StopMark != lNewUlTimeEvent.StartMark)
                                    {
                                        lNewTimeEvents.Insert(lRightIndex, lNewUlTimeEvent);
                                    }
                                }

                                //subtracted event is overlapping only
                                else
                                {
                                    // A partial overlap trims the event down to the side that lies
                                    // outside the subtracted span.
                                    lUlTimeEvent.SetMarks(lUlTimeEvent.NewStartMark(timeEvent, true),
                                        lUlTimeEvent.NewStopMark(timeEvent, true));
                                    if (lUlTimeEvent.StopMark != lUlTimeEvent.StartMark)
                                    {
                                        lNewTimeEvents.Insert(0, lUlTimeEvent);
                                    }
                                }
                            }
                        }
                    }

                    // After this assignment, a Regular call stores the rebuilt list in
                    // m_TimeEvents below.
                    lTimeEvents = lNewTimeEvents;
                }
            }

            //keeps the selected state only on the last selected event.

            if (type == TimeEventType.Regular)
            {
                m_TimeEvents = lTimeEvents;
                int lIndex = -1;
                // Only the last event with the Selected flag keeps it. Every earlier selected
                // event loses the flag as the loop moves on.
                for (int i = 0; i < m_TimeEvents.Count; i++)
                {
                    //if selected flag is set
                    if (m_TimeEvents[i].EventAttribute.HasFlag(TimeEventAttribute.Selected))
                    {
                        //unset selected flag of previous event
                        if (lIndex != -1)
                        {
                            ULTimeEvent lUlTimeEvent = m_TimeEvents[lIndex];
                            lUlTimeEvent.EventAttribute = lUlTimeEvent.EventAttribute & ~TimeEventAttribute.Selected;
                            m_TimeEvents[lIndex] = lUlTimeEvent;
                        }

                        lIndex = i;
                    }
                }
            }
            else if (type == TimeEventType.InsertMode)
            {
                m_TimeEventsInsert = lTimeEvents;
            }

            // New and split events get the current pixel width before any drawing.
            SetEventWidth(TimeStripWidth);

            return lNewIndex;
        }

        /// <summary>
        /// Called once when the cursor enters the DragState.
        /// </summary>
        private void StartDragState()
        {
            // SetSelectEvent sees m_IsInDragState and marks the selected event with Drag.
            SetSelectEvent();
            Invalidate();
            Update();
        }

        /// <summary>
        /// Called once when the cursor leaves the DragState.
        /// </summary>
        private void StopDragState()
        {
            // The flag must be cleared before SetSelectEvent, so the events are marked Selected
            // and not Drag.
            m_IsInDragState = false;
            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.StopDragState();
            }

            SetSelectEvent();

            // Setting the index to -1 makes SetFocusEvent clear MouseOver on every event. Copying
            // it to the old index stops the next hit test from seeing a stale change.
            m_FocusedTimeEventIndex = -1;
            SetFocusEvent();
            m_OldFocusedTimeEventIndex = m_FocusedTimeEventIndex;
            // NoneGrip is set last, because SetSelectEvent above still reads the grip the drag
            // ended with.
            m_DragEnd = TimeStrip.GripState.NoneGrip;
        }

        /// <summary>
        /// Called once when the cursor enters the InsertState.
        /// </summary>
        /// <param name="timeStrip">TimeStrip that has been clicked</param>
        private void StartInsertState(TimeStrip timeStrip)
        {
            // The insert starts as a zero-length event at the pressed time. AddEvent would ignore
            // it until the mouse moves.
            ULTimeEventMark lTimeMark = new ULTimeEventMark(timeStrip.GetCurrentDay(),
                m_InsertStartEventMark.Hour, m_InsertStartEventMark.Minute);
            m_InsertFirstTimeEvent = new ULTimeEvent(lTimeMark, lTimeMark, TimeEventType.Regular);
            m_InsertFirstTimeEvent.PixelWidth = TimeStripWidth;

            m_InsertLastTimeEvent = m_InsertFirstTimeEvent;

            SetSelectEvent();
            Invalidate(true);
            Update();
        }

        /// <summary>
        /// Called once when the cursor leaves the InsertState.
        /// </summary>
        private void StopInsertState()
        {
            m_IsInInsertState = false;
            // Insert-mode events are only a preview while drawing, so they are discarded when the
            // state ends.
            m_TimeEventsInsert.Clear();
            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.StopInsertState();
            }

            m_DragEnd = TimeStrip.GripState.NoneGrip;
        }

        /// <summary>
        /// Changes the image for all copy paste buttons,
        /// dependent on whether they are active or not.
        /// </summary>
        /// <param name="source">the picturebox that should be activated</param>
        private void SetCopyInsertButtons(PictureBox source)
        {
            foreach (KeyValuePair<int, PictureBox> pair in m_PictureBoxesCopy)
            {
                try
                {
                    if (pair.Value.Equals(source))
                    {

                        // Only the clicked copy button shows the active image, and its day becomes
                        // the copy source.
                        pair.Value.Image = Resources.IMG153_Copy_Active_11_9;
                        m_ActiveDay = pair.Key;
                    }
                    else
                    {
                        pair.Value.Image = Resources.IMG153_Copy_11x9;
                    }

                    var b = (Bitmap)pair.Value.Image;
                    // The images are replaced above, so transparency has to be applied again to
                    // the new bitmaps.
                    b.MakeTransparent(m_ColorTransparent);
                }
                catch (Exception e)
                {
                    // A failure on one button is traced and the loop goes on with the remaining
                    // buttons.
                    SyvotoTrace.Tracer.TraceError("TimeTableControl::SetCopyInsertButtons Exception  {0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// Handles clicks on the paste scheme button.
        /// Inserts the time strip of the current day to the clicked day.
        /// </summary>
        /// <param name="sender">the picturebox that has been clicked</param>
        private void InsertClicked(object sender)
        {
            // Pasting needs a source chosen with a copy button first. -1 means none is chosen.
            if (m_ActiveDay == -1)
            {
                return;
            }

            // The lower mask takes the day number out of the button tag.
            int lTag = GetTagValue((Control)sender) & InsertButtonsDayLowerMask;

            foreach (int pair in m_TimeStrips.Keys)
            {
                // All weekdays share the strip under key 0, so a weekday target is matched to that
                // strip.
                if ((pair == lTag) || ((pair == 0) && IsWeekDay(lTag)))
                {
                    // A false result means there was no source, the source was the target, or
                    // nothing changed, and the paste stops.
                    if (!InsertEvents(lTag))
                    {
                        break;
                    }

                    for (int i = 0; i < m_TimeEvents.Count; i++)
                    {
                        ULTimeEvent lTimeEvent = m_TimeEvents[i];
                        //sets the current day to focus
                        if ((lTimeEvent.StartDay <= lTag) && (lTimeEvent.StopDay >= lTag))
                        {
                            for (int j = 0; j < m_TimeEvents.Count; j++)
                            {
                                ULTimeEvent lUlTimeEvent2 = m_TimeEvents[j];
                                lUlTimeEvent2.EventAttribute = lUlTimeEvent2.EventAttribute & ~TimeEventAttribute.Selected;
                                m_TimeEvents[j] = lUlTimeEvent2;
                            }

                            lTimeEvent.EventAttribute = lTimeEvent.EventAttribute | TimeEventAttribute.Selected;
                            m_TimeEvents[i] = lTimeEvent;
                            break;
                        }
                    }

                    // Only the first matching strip is handled.
                    break;
                }
            }

            Distribute();
            Invalidate(true);
            Update();
        }

        /// <summary>
        /// Sorts the time strips of current selected and target to be inserted to correct days.
        /// Then fills all other days with the current selected strip
        /// </summary>
        /// <param name="targetDay">day where to insert the currently active time strip</param>
        private bool InsertEvents(int targetDay)
        {
            //If no active copy nessesary.
            if (m_ActiveDay == -1)
            {
                // There is no source day to copy from.
                return false;
            }

            Enums.CalendarPeriodType lDayTargetPeriodType = ULTimeEventMark.GetDayType(targetDay);
            TimeStrip lCurrentTimeStrip = new TimeStrip();
            TimeStrip lTargetTimeStrip = new TimeStrip();
            List<ULTimeEvent> lOldTimeEvents;

            // A snapshot is taken before any change, so the schedule can be restored if the
            // capacity limit is exceeded.
            CopyTimeEvents(out lOldTimeEvents, m_TimeEvents);

            // The source and target strips are looked up. A weekday maps to the shared strip under
            // key 0.
            foreach (KeyValuePair<int, TimeStrip> pair in m_TimeStrips)
            {
                if ((pair.Key == m_ActiveDay) || ((pair.Key == 0) && IsWeekDay(m_ActiveDay)))
                {
                    lCurrentTimeStrip = pair.Value;
                }
                else if ((pair.Key == targetDay) || ((pair.Key == 0) && IsWeekDay(targetDay)))
                {
                    lTargetTimeStrip = pair.Value;
                }
            }

            // Copying a day onto itself does nothing. This check comes after the lookup, but no
            // change has been made yet.
            if (m_ActiveDay == targetDay)
            {
                return false;
            }

            List<ULTimeEvent> lTimeEvents = lCurrentTimeStrip.GetEvents();
            // The target strip's own list is cleared. The model is cleared by subtracting a full
            // 00:00 to 24:00 span on the target day.
            lTargetTimeStrip.ClearEvents();

            ULTimeEventMark lStartMark = new ULTimeEventMark(lDayTargetPeriodType, 0, 0);
            ULTimeEventMark lStopMark = new ULTimeEventMark(lDayTargetPeriodType, 24, 00);
            ULTimeEvent lUlTimeEvent = new ULTimeEvent(lStartMark, lStopMark, TimeEventType.Regular);
            AddEvent(lUlTimeEvent, true, TimeEventType.Regular);

            foreach (ULTimeEvent timeEvent in lTimeEvents)
            {
                lUlTimeEvent = new ULTimeEvent(timeEvent);
                // Only events touching the source day are copied, clipped to that day and moved to
                // the target day. A part that starts before the day begins at 00:00, and a part
                // that runs past it ends at 24:00.
                if (lUlTimeEvent.IsIncluded(ULTimeEventMark.GetDayType(m_ActiveDay)))
                {
                    lStartMark = lUlTimeEvent.IsAfterStartMark(ULTimeEventMark.GetDayType(m_ActiveDay)) ?
                        new ULTimeEventMark(lDayTargetPeriodType, 0, 0)
                        : new ULTimeEventMark(lDayTargetPeriodType, lUlTimeEvent.StartHour, lUlTimeEvent.StartMinute);

                    lStopMark = lUlTimeEvent.IsBeforeStopMark(ULTimeEventMark.GetDayType(m_ActiveDay)) ?
                        new ULTimeEventMark(lDayTargetPeriodType, 24, 0)
                        : new ULTimeEventMark(lDayTargetPeriodType, lUlTimeEvent.StopHour, lUlTimeEvent.StopMinute);

                    // A bi-week event that starts and stops on the source day wraps around, so it
                    // is added as two parts: from its start to the day end, and from the day start
                    // to its stop.
                    if (lUlTimeEvent.IsBiWeek && (lUlTimeEvent.StartDay == m_ActiveDay) && (m_ActiveDay == lUlTimeEvent.StopDay))
                    {
                        ULTimeEventMark lStopMarkTmp = lStopMark;
                        ULTimeEventMark lStartMarkTmp = new ULTimeEventMark(lDayTargetPeriodType, lUlTimeEvent.StartHour, lUlTimeEvent.StartMinute);
                        lStopMark = new ULTimeEventMark(lDayTargetPeriodType, lUlTimeEvent.StopHour, lUlTimeEvent.StopMinute);
                        lUlTimeEvent.SetMarks(lStartMarkTmp, lStopMarkTmp);
                        AddEvent(lUlTimeEvent, false, TimeEventType.Regular);
                    }

                    lUlTimeEvent.SetMarks(lStartMark, lStopMark);
                    AddEvent(lUlTimeEvent, false, TimeEventType.Regular);
                }
            }

            //Check that it doesn't exceed capacity limits.
            if (m_TimeEvents.Count > 16)
            {
                string lMessage = string.Format(UnilockResources.ObjectTimetables_CapacityExceededWarning, 16);
                UMessageBox.Show(lMessage, UnilockResources.CapacityExceededCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                //old value is restored.
                CopyTimeEvents(out m_TimeEvents, lOldTimeEvents);
            }

            Distribute();
            Invalidate(true);
            Update();

            // true is returned even when the paste was rolled back.
            return true;
        }

        /// <summary>
        /// Copies the current timeEventToday to the right timeSTips 
        /// dependent on the time events type
        /// as well as to the background strips.
        /// </summary>
        private void Distribute()
        {
            SetEventWidth(TimeStripWidth);

            // Each event's Index is set to its position before the lists are handed to the strips.
            // The strips receive all three lists: regular, background and insert.
            int lIndex = 0;
            foreach (ULTimeEvent ev in m_TimeEvents)
            {
                ev.Index = lIndex++;
            }

            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.SetEvents(m_TimeEvents, TimeEventType.Regular);
            }

            lIndex = 0;
            foreach (ULTimeEvent ev in m_TimeEventsBackground)
            {
                ev.Index = lIndex++;
            }

            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.SetEvents(m_TimeEventsBackground, TimeEventType.Background);
            }

            lIndex = 0;
            foreach (ULTimeEvent ev in m_TimeEventsInsert)
            {
                ev.Index = lIndex++;
            }

            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.SetEvents(m_TimeEventsInsert, TimeEventType.InsertMode);
            }
        }

        ///<summary>
        /// Calculates the positions and text of the tooltips.
        /// </summary>
        /// <param name="startLocation">left tooltips coordinates gets returned</param>
        /// <param name="stopLocation">right tooltips coordinates gets returned</param>
        /// <param name="startText">the left tooltips text gets returned</param>
        /// <param name="stopText">the right tooltips text gets returned</param>
        /// <param name="timeEvent">the time event that the tooltips should be calculated for</param>
        private void CalculateToolTipPoints(out Point startLocation, out Point stopLocation, out string startText, out string stopText, ULTimeEvent timeEvent)
        {
            startText = "";
            stopText = "";

            //return out of bounds values if no current event is present.
            startLocation = new Point(-1, -1);
            stopLocation = new Point(-1, -1);

            //if the time event is valid
            if (!timeEvent.Equals(new ULTimeEvent()))
            {
                int lStartDay = timeEvent.StartMark.Day;
                int lStopDay = timeEvent.StopMark.Day;

                int lY1;
                int lY2;
                //if on weekdays
                if (timeEvent.IsWeek)
                {
                    lY1 = 48 + (lStartDay * m_LayoutPanelHeight);
                    lY2 = 48 + (lStopDay * m_LayoutPanelHeight);
                }
                //special days
                else
                {
                    // Special-day rows have the same extra 7 px per key past 5 that LayoutControls
                    // uses.
                    lY1 = 48 + (lStartDay * m_LayoutPanelHeight) + ((lStartDay - 5) * 7);
                    lY2 = 48 + (lStopDay * m_LayoutPanelHeight) + ((lStopDay - 5) * 7);
                }

                int lX1;
                int lX2;
                //x positions, if max is reached set it to the last x value to be drawn
                if (timeEvent.StartHour == 24)
                {
                    lX1 = lX2 = m_LayoutStartX + TimeStripWidth - 1;
                }
                else
                {
                    lX1 = m_LayoutStartX + timeEvent.StartX();
                    lX2 = m_LayoutStartX + timeEvent.StopX();
                }

                // The start tooltip sits above the row's middle and the stop tooltip sits below
                // it, shifted 32 px left so that it ends at the stop line.
                startLocation = new Point(lX1, lY1 + TimeStripHeight / 2 - 21);
                stopLocation = new Point(lX2 - 32, lY2 + TimeStripHeight / 2 + 5);

                //if on the same day move a little away from each other
                while ((stopLocation.X - startLocation.X < 33) && (lStartDay == lStopDay))
                {
                    startLocation.X--;
                    stopLocation.X++;
                }

                // Both tooltips are then shifted together to stay within the control's width,
                // which keeps their spacing.
                while (startLocation.X < 0)
                {
                    startLocation.X++;
                    stopLocation.X++;
                }
                while (stopLocation.X > Width)
                {
                    startLocation.X--;
                    stopLocation.X--;
                }

                startText = timeEvent.StartMark.ToString("HH:mm");
                stopText = timeEvent.StopMark.ToString("HH:mm");
            }
        }

        /// <summary>
        /// sets the actual pixel width of all ULTimeEvents
        /// </summary>
        /// <param name="width">width in pixels</param>
        private void SetEventWidth(int width)
        {
            foreach (ULTimeEvent ev in m_TimeEvents)
            {
                ev.PixelWidth = width;
            }

            foreach (ULTimeEvent ev in m_TimeEventsBackground)
            {
                ev.PixelWidth = width;
            }

            foreach (ULTimeEvent ev in m_TimeEventsInsert)
            {
                ev.PixelWidth = width;
            }
        }

        /// <summary>
        /// Gets the current focused day.
        /// </summary>
        /// <param name="sender">object which mouse is currently over - PictureBox/label/Control</param>
        /// <returns>focused day</returns>
        private int GetFocusedDay(object sender)
        {
            if (sender.GetType() == typeof(TimeStrip))
            {
                return GetTimeStripDay(m_MouseLocation);
            }

            if (sender.GetType() == typeof(PictureBox))
            {
                // Paste button tags carry flag bits in the upper mask. These are removed so that
                // only the day number is returned.
                int lTag = GetTagValue(((PictureBox)sender));

                //if day is encoded
                if ((lTag & InsertButtonsDayUpperMask) > 0)
                {
                    lTag = lTag & InsertButtonsDayLowerMask;
                }

                return lTag;
            }

            if (sender.GetType() == typeof(Label))
            {
                return GetTagValue((Label)sender);
            }

            // For the control itself, the day is found by hit-testing the buttons, labels and
            // strips.
            if (sender.Equals(this))
            {
                return GetControlDay(m_MouseLocation);
            }

            // -1 means the sender matches no day.
            return -1;
        }

        /// <summary>
        /// Gets the day of a TimeStrip matching the mouses current location.
        /// </summary>
        /// <param name="location">location of the mouse</param>
        /// <returns>the day of a TimeStrip</returns>
        private int GetTimeStripDay(Point location)
        {
            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                // Strip rows are checked from 1 px above to the bottom edge inclusive, in line
                // with ControlHitTest's margin.
                int lYValue1 = timeStrip.Location.Y - 1;
                int lYValue2 = lYValue1 + timeStrip.Height;

                if ((location.Y >= lYValue1) && (location.Y <= lYValue2))
                {
                    return timeStrip.GetCurrentTag();
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the day of the day copy/show/insert functions matching the mouses current location.
        /// </summary>
        /// <param name="location">location of the mouse</param>
        /// <returns>the day of a day button</returns>
        private int GetControlDay(Point location)
        {
            foreach (int keys in m_Labels.Keys)
            {
                // The copy, paste and label maps are assumed to share the same day keys. A key
                // missing from either button map throws.
                if (ControlHitTest(location, m_PictureBoxesCopy[keys]))
                {
                    return keys;
                }
                else if (ControlHitTest(location, m_PictureBoxesInsert[keys]))
                {
                    return keys;
                }
                else if (ControlHitTest(location, m_Labels[keys]))
                {
                    return keys;
                }
            }

            return GetTimeStripDay(location);
        }

        /// <summary>
        /// retrieves the change mode of the mouse
        /// </summary>
        /// <param name="location">location of the mouse</param>
        /// <returns>insert for paste buttons and labels, copy for copy buttons, unknown otherwise</returns>
        private ButtonMode GetButtonMode(Point location)
        {
            foreach (int day in m_Labels.Keys)
            {
                if (ControlHitTest(location, m_PictureBoxesCopy[day]))
                {
                    return ButtonMode.Copy;
                }

                if (ControlHitTest(location, m_PictureBoxesInsert[day]))
                {
                    return ButtonMode.Insert;
                }

                if (ControlHitTest(location, m_Labels[day]))
                {
                    return ButtonMode.Insert;
                }
            }

            return ButtonMode.Unknown;
        }

        /// <summary>
        /// Retrieves the Tag Value of a control.
        /// </summary>
        /// <param name="control">control to be queried</param>
        /// <returns>value of the coltrol's Tag</returns>
        private static int GetTagValue(Control control)
        {
            // The tag must hold an integer string. A null Tag or text that is not a number throws.
            return Convert.ToInt32(control.Tag.ToString());
        }

        /// <summary>
        /// Retrieves whether a given day is a weekday or a special day.
        /// </summary>
        /// <param name="day">day to be queried</param>
        /// <returns>weekday true, specialday false</returns>
        private static bool IsWeekDay(int day)
        {
            // Days 0..6 are the weekdays, and every higher key is a special day.
            return day < 7;
        }

        /// <summary>
        /// Queries whether the mouse is positioned inside of the given control.
        /// </summary>
        /// <param name="location">position of the mouse</param>
        /// <param name="control">control that should be queried</param>
        /// <returns>true if inside</returns>
        private static bool ControlHitTest(Point location, Control control)
        {
            // The hit area extends 1 px further in each direction, so the pixel at a button's edge
            // still counts.
            var lControlRectangle = new Rectangle(control.Location.X, control.Location.Y - 1,
                control.Width + 1, control.Height + 1);

            return lControlRectangle.Contains(location);
        }

        /// <summary>
        /// Checks whether the time table has been changed and sends out
        /// a TimeTablesChanged event.
        /// </summary>
        private void CheckForChanges()
        {
            TimeTableDataChangedEventArgs lArgs = new TimeTableDataChangedEventArgs
            {
                IsDirty = IsTableDirty(),
                NoOfData = m_TimeEvents.Count
            };

            if (TimeTablesChanged != null)
            {
                // Subscribers are notified asynchronously, so handlers can run after this method
                // has returned.
                EventsHelper.FireAsync<TimeTableDataChangedEventArgs>(TimeTablesChanged, lArgs);
            }
        }

        /// <summary>
        /// creates a copy of all timeevents to be compared later.
        /// </summary>
        private void CreateDirtyCheck()
        {
            // The snapshot is taken as a copy, so later edits to m_TimeEvents cannot change the
            // baseline.
            CopyTimeEvents(out m_TimeEventsDirtyCheck, m_TimeEvents);
        }
    }
}
