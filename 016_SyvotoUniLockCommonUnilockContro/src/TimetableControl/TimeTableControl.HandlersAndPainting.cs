/*
 * Handles input and resize events for a day-by-day timetable control and paints its surrounding
 * chrome: row borders, focus highlights, time tooltips, the hour ruler and its labels. A mouse-up
 * commits the pending gesture: a drag replaces the selected event with the focused strip's drag
 * events, and an insert adds the pending insert events, rolling back if more than 16 result.
 * Either path then redistributes and repaints. Shift, Control and Alt toggle the delete,
 * continuous and fine-tune check boxes, whose CheckedChanged handlers copy their state into
 * m_ShiftMode, m_ControlMode and m_AltMode. Child strips, labels, buttons and tooltips forward
 * their events to the control's own handlers, so all gesture state (m_TimeEvents, the drag and
 * insert flags, m_Escaped, m_FocusedDay, m_ButtonMode) is kept in one place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    /// <inheritdoc />
    public partial class TimeTableControl : UserControl
    {

        #region PUBLIC

        /// <summary>
        /// Commits a drag or insert gesture unless Escape was pressed since it began; m_Escaped and
        /// m_OldTimeStrip are reset at the end in every case, ready for the next gesture.
        /// </summary>
        private void TimeTableControl_MouseUp(object sender, MouseEventArgs e)
        {
            TimeStrip timeStripDay;
            if (m_Escaped == false)
            {
                // The release point is stored before either branch because both hit-test against
                // it.
                m_MouseLocation = new Point(e.X, e.Y);

                if (m_IsInDragState)
                {
                    StopDragState();

                    // The focused day's strip holds the events produced while dragging; they
                    // replace the single event removed at m_SelectedTimeEventIndex.
                    timeStripDay = m_TimeStrips[m_FocusedTimeStripDay];

                    // remove the dragged event from the list
                    m_TimeEvents.RemoveAt(m_SelectedTimeEventIndex);

                    // add events without deleting existing ones
                    foreach (ULTimeEvent te in timeStripDay.GetDragEvents())
                    {
                        AddEvent(te, false, TimeEventType.TimeTableControl);
                    }

                    TimeStripHitTest(m_MouseLocation, timeStripDay);

                    // Distribute runs after the list changes; Invalidate(true) also repaints child
                    // controls, and Update forces that paint to happen now rather than on the next
                    // idle message.
                    Distribute();
                    Invalidate(true);
                    Update();
                }
                else if (m_IsInInsertState)
                {
                    // Existing events have any Exception flag turned into Selected. originalEvents
                    // keeps a separate list of the pre-insert members, so the capacity rollback
                    // below can restore the membership even though AddEvent changes m_TimeEvents.
                    List<ULTimeEvent> originalEvents = new List<ULTimeEvent>();
                    foreach (ULTimeEvent afterEvent in m_TimeEvents)
                    {
                        if ((afterEvent.EventAttribute & TimeEventAttribute.Exception) > 0)
                        {
                            afterEvent.EventAttribute &= ~TimeEventAttribute.Exception;
                            afterEvent.EventAttribute |= TimeEventAttribute.Selected;
                        }
                        originalEvents.Add(afterEvent);
                    }

                    // With one pending event, that event loses Exception and becomes Selected;
                    // with a range, only the events touching m_InsertStopTag are converted.
                    if (m_TimeEventsInsert.Count == 1)
                    {
                        ULTimeEvent afterEvent = m_TimeEventsInsert[0];
                        afterEvent.EventAttribute &= ~TimeEventAttribute.Exception;
                        afterEvent.EventAttribute |= TimeEventAttribute.Selected;
                        m_TimeEventsInsert[0] = afterEvent;
                    }
                    else
                    {
                        foreach (ULTimeEvent afterEvent in m_TimeEventsInsert)
                        {
                            //Clear the flag from the last event created when selecting a range
                            if (afterEvent.StartDay == m_InsertStopTag || afterEvent.StopDay == m_InsertStopTag)
                            {
                                afterEvent.EventAttribute &= ~TimeEventAttribute.Exception;
                                afterEvent.EventAttribute |= TimeEventAttribute.Selected;
                            }
                        }
                    }

                    // Iterating a ToArray copy keeps the loop valid even if the insert list
                    // changes while events are added; m_ShiftMode is passed so subtraction mode
                    // applies to the whole insert.
                    foreach (ULTimeEvent te in m_TimeEventsInsert.ToArray())
                    {
                        AddEvent(te, m_ShiftMode, TimeEventType.TimeTableControl);
                    }

                    TimeStripHitTest(m_MouseLocation, m_OldTimeStrip);

                    // The limit is checked after all events are added. For example, 15 events plus
                    // 2 inserted gives 17, which shows the warning and puts back the 15 originals;
                    // the Exception-to-Selected changes made above remain on them.
                    if (m_TimeEvents.Count > 16)
                    {
                            string text = string.Format(
                            UnilockResources.ObjectTimetables_CapacityExceededWarning,
                            16);

                            UMessageBox.Show(
                                text,
                                UnilockResources.CapacityExceededCaption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                this);

                            CopyTimeEvents(out m_TimeEvents, originalEvents);
                    }

                    // Insert state ends only after the capacity check, so the rollback still sees
                    // the pending gesture's context.
                    StopInsertState();

                    Distribute();
                    Invalidate(true);
                }

                // Runs after every mouse-up not cancelled by Escape, including a plain click with
                // no drag or insert.
                CheckForChanges();

            }

            m_Escaped = false;
            m_OldTimeStrip = null;

        }

        /// <summary>
        /// Modifier keys act as temporary toggles for the three check boxes. Shift and Control are
        /// ignored during an insert so the mode cannot change mid-gesture, and each only acts when
        /// its box is unchecked, so key repeat does nothing more. Escape cancels a gesture, and
        /// Delete removes the first selected event.
        /// </summary>
        private void TimeTableControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                    if (m_IsInInsertState == false)
                    {
                        if (cb_Delete.Checked == false)
                        {
                            // The flag is set before the box is checked; the box's CheckedChanged
                            // handler then sets it again and pushes subtraction mode to every
                            // strip.
                            m_ShiftMode = true;
                            cb_Delete.Checked = true;
                            // The I-beam cursor marks delete mode until KeyUp restores the cross.
                            Cursor.Current = Cursors.IBeam;
                        }
                    }
                    break;
                case Keys.ControlKey:
                    if (m_IsInInsertState == false)
                    {
                        if (cb_Continuous.Checked == false)
                        {
                            m_ControlMode = true;
                            cb_Continuous.Checked = true;
                        }
                    }
                    break;
                case Keys.Menu:
                    if (cb_FineTune.Checked == false)
                    {
                        m_AltMode = true;
                        cb_FineTune.Checked = true;
                        // The image depends on whether the mouse is over the button, tracked by
                        // the checkBox3 enter and leave handlers.
                        cb_FineTune.BackgroundImage = m_AltMouseOver == true ? Resources.IMG153_Alt_Draw_Hilite_Selected_21x20 : Resources.IMG153_Alt_Draw_Selected_21x20;
                        ((Bitmap)cb_FineTune.BackgroundImage).MakeTransparent(ULParam.HoverDarkCol);
                        Invalidate(true);
                    }

                    e.Handled = true; // Menu_key can change focus with the focus on UserControl
                    break; // and cause increase / decrease of TimeStrip.CursorAt; resulting in offset
                case Keys.Escape:
                    // This flag tells the following MouseUp to skip committing; MouseUp clears it
                    // again.
                    m_Escaped = true;
                    if (m_IsInDragState)
                    {
                        StopDragState();
                        Invalidate(true);
                    }
                    else if (m_IsInInsertState)
                    {
                        StopInsertState();
                        Invalidate(true);
                    }
                    break;
                case Keys.Delete:
                    // Only the first Selected event is removed, then the event that slid into its
                    // index is selected. With three events, removing index 2 leaves two, and 2 % 2
                    // = 0 selects the first; removing index 0 selects the former second. An
                    // emptied list leaves the index at -1.
                    bool deleted = false;
                    for (int i = 0; i < m_TimeEvents.Count; i++)
                    {
                        if ((m_TimeEvents[i].EventAttribute & TimeEventAttribute.Selected) > 0)
                        {
                            m_TimeEvents.RemoveAt(i);
                            m_SelectedTimeEventIndex = -1;
                            if (m_TimeEvents.Count != 0)
                            {
                                i %= m_TimeEvents.Count;
                                m_SelectedTimeEventIndex = i;
                            }
                            SetSelectEvent();
                            deleted = true;
                            break;
                        }
                    }
                    if (deleted)
                    {
                        Distribute();
                        Invalidate(true);
                        CheckForChanges();
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// Recomputes strip size from the control size and reallocates the back buffer. The phase
        /// string records the last step reached, so an exception is traced with its location and
        /// swallowed rather than thrown out of the resize event.
        /// </summary>
        private void TimeTableControl_Resize(object sender, EventArgs e)
        {
            string phase = string.Empty;
            try
            {
                int oldWidth = TimeStripWidth;
                int oldHeight = TimeStripHeight;

                // 8 pixels of right margin after the label column. The height splits what is left
                // after 160 pixels of fixed layout into 13 rows; for example, a height of 550
                // gives (550 - 160) / 13 = 30.
                TimeStripWidth = Size.Width - m_LayoutStartX - 8;
                TimeStripHeight = (Size.Height - 160) / 13;
                phase = "Before CalculateStripWidth()";
                CalculateTimeStripWidth();

                phase = "Before ManagedBackBuffer.Dispose()";
                // The old buffer is disposed before a new one is allocated for the new size.
                m_ManagedBackBuffer?.Dispose();
                
                bool wasInitalized = m_GraphicManager != null;
                if (InitializeGraphicManager())
                { 
                    phase = $"Before GraphicManager.MaximumBuffer, GraphicManager Initalized = {wasInitalized}";
                    // The maximum buffer is one pixel larger than the control in each direction,
                    // so a buffer for the full client rectangle fits within it.
                    m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
                    phase = $"Before GraphicManager.Allocate. GraphicManager={m_GraphicManager}";
                    m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
                }

                phase = $"Before GraphicManager.Allocate. GraphicManager={m_GraphicManager} ManagedBackBuffer={m_ManagedBackBuffer}";
                SetEventWidth(TimeStripWidth);
                phase = $"After SetEventWidth. StripWidth={TimeStripWidth} StripHeight={TimeStripHeight}";
                // Layout and repaint run only when the strip size really changed, so resizes that
                // leave it unchanged are cheap.
                if (oldWidth != TimeStripWidth || oldHeight != TimeStripHeight)
                {
                    phase = "Before LayoutControls()";
                    LayoutControls();
                    phase = "Before Invalidate(false)";
                    Invalidate(false);
                    phase = "Before Update()";
                    Update();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("TimeTableControl::TimeTableControl_Resize  Exception  {0}  msg={1}", ex.ToString(), phase);
            }
        }

        /// <summary>
        /// Hides the hover tooltip only when the last known mouse position was at the edge of or
        /// outside the strip area (within 5 pixels of the right or bottom edge, left of
        /// m_LayoutStartX or above LayoutStartY). The (-1, -1) point makes DoPaint skip the tooltip
        /// line, since it requires X &gt;= 0.
        /// </summary>
        private void TimeTableControl_MouseLeave(object sender, EventArgs e)
        {
            if (m_MouseLocation.X >= Width - 5 || m_MouseLocation.X < m_LayoutStartX || m_MouseLocation.Y >= Height - 5 || m_MouseLocation.Y < LayoutStartY)
            {
                m_ToolTipPoint = new Point(-1, -1);
                Invalidate(false);
                Update();
            }
        }

        /// <summary>
        /// Mirrors KeyDown. Releasing Shift or Control during an insert keeps the mode until the
        /// insert ends; releasing Alt always turns fine-tune off and restores the normal image.
        /// </summary>
        private void TimeTableControl_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                    if (m_IsInInsertState == false)
                    {
                        m_ShiftMode = false;
                        cb_Delete.Checked = false;
                        Cursor.Current = Cursors.Cross;
                    }
                    break;
                case Keys.ControlKey:
                    if (m_IsInInsertState == false)
                    {
                        m_ControlMode = false;
                        cb_Continuous.Checked = false;
                        Cursor.Current = Cursors.Cross;
                    }
                    break;
                case Keys.Menu:
                    m_AltMode = false;
                    cb_FineTune.Checked = false;
                    Cursor.Current = Cursors.Cross;
                    cb_FineTune.BackgroundImage = m_AltMouseOver == true ? Resources.IMG153_Alt_Draw_Hilite_21x20 : Resources.IMG153_Alt_Draw_21x20;
                    ((Bitmap)cb_FineTune.BackgroundImage).MakeTransparent(ULParam.HoverDarkCol);
                    Invalidate(true);

                    e.Handled = true; // Menu_key can change focus with the focus on UserControl
                    break; // and cause increase / decrease of TimeStrip.CursorAt; resulting in offset
            }
        }

        private void TimeTableControl_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the three toggle buttons blended into the control's background.
            cb_Delete.BackColor = BackColor;
            cb_Continuous.BackColor = BackColor;
            cb_FineTune.BackColor = BackColor;
        }

        /// <summary>
        /// Runs whether the delete box was changed by Shift or by a click, so every strip always
        /// has the same subtraction mode as the box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            m_ShiftMode = cb_Delete.Checked;
            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.SetSubtractionMode(m_ShiftMode);
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the delete box, these flags are only stored and nothing is pushed to the
            // strips.
            m_ControlMode = ((CheckBox)sender).CheckState == CheckState.Checked ? true : false;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            m_AltMode = ((CheckBox)sender).CheckState == CheckState.Checked ? true : false;
        }

        /// <summary>
        /// m_AltMouseOver decides which fine-tune image the Alt key handlers apply.
        /// </summary>
        private void checkBox3_MouseEnter(object sender, EventArgs e)
        {
            CheckBoxNN_MouseEnter(sender, e);
            m_AltMouseOver = true;
        }

        private void checkBox3_MouseLeave(object sender, EventArgs e)
        {
            CheckBoxNN_MouseLeave(sender, e);
            m_AltMouseOver = false;
        }

        /// <summary>
        /// The four CheckBoxNN handlers swap the button image through SetCheckBoxImage. Up and
        /// leave also make HoverDarkCol transparent on the newly set bitmap.
        /// </summary>
        private void CheckBoxNN_MouseDown(object sender, MouseEventArgs e)
        {
            SetCheckBoxImage((CheckBox)sender, true, true);
        }

        private void CheckBoxNN_MouseUp(object sender, MouseEventArgs e)
        {
            SetCheckBoxImage((CheckBox)sender, false, false);
            ((Bitmap)((CheckBox)sender).BackgroundImage).MakeTransparent(ULParam.HoverDarkCol);
        }

        private void CheckBoxNN_MouseEnter(object sender, EventArgs e)
        {
            SetCheckBoxImage((CheckBox)sender, true, false);
            // The tooltip is anchored at the button's bottom-right corner, which is Location plus
            // Size.
            ShowToolTipMessage(GetToolTipMessage((CheckBox)sender), Point.Add(((Control)sender).Location, ((Control)sender).Size));
        }

        private void CheckBoxNN_MouseLeave(object sender, EventArgs e)
        {
            SetCheckBoxImage((CheckBox)sender, false, false);
            ((Bitmap)((CheckBox)sender).BackgroundImage).MakeTransparent(ULParam.HoverDarkCol);
            utt_Message.Hide();
        }

        private void pictureBoxNN_MouseLeave(object sender, EventArgs e)
        {
            utt_Message.Hide();
        }

        /// <summary>
        /// Mouse moves over the day buttons go through the control's own MouseMove handler.
        /// </summary>
        private void pictureBoxNN_MouseMove(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseMove(sender, e);
        }

        private void pictureBoxNNCopy_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTipMessage(Resources.HintDayCopy, Point.Add(((Control)sender).Location, ((Control)sender).Size));
        }

        private void pictureBoxNNCopy_MouseDown(object sender, MouseEventArgs e)
        {
            // DoPaint reads this flag to pick the pressed colour for the focused copy button.
            m_CopyPressed = true;
            Invalidate(true);
        }

        private void pictureBoxNNCopy_MouseUp(object sender, MouseEventArgs e)
        {
            m_CopyPressed = false;
            Invalidate(true);
        }

        private void pictureBoxNNCopy_Click(object sender, EventArgs e)
        {
            SetCopyInsertButtons((PictureBox)sender);
        }

        private void pictureBoxNNInsert_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTipMessage(Resources.HintDayInsert, Point.Add(((Control)sender).Location, ((Control)sender).Size));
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

        private void pictureBoxNNInsert_Click(object sender, EventArgs e)
        {
            // An insert click may change the events, so change detection follows it.
            InsertClicked(sender);
            CheckForChanges();
        }

        /// <summary>
        /// Time strips forward every key and mouse event to the control's handlers, so drag and
        /// insert logic sees input wherever it lands.
        /// </summary>
        private void timeStripNN_KeyDown(object sender, KeyEventArgs e)
        {
            TimeTableControl_KeyDown(sender, e);
        }

        private void timeStripNN_KeyUp(object sender, KeyEventArgs e)
        {
            TimeTableControl_KeyUp(sender, e);
        }

        private void timeStripNN_MouseDown(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseDown(sender, e);
        }

        private void timeStripNN_MouseUp(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseUp(sender, e);
        }

        private void timeStripNN_MouseMove(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseMove(sender, e);
        }

        private void timeStripNN_MouseLeave(object sender, EventArgs e)
        {
            TimeTableControl_MouseLeave(sender, e);
        }

        private void labelNN_MouseEnter(object sender, EventArgs e)
        {
            // Width -1 places the tooltip at the label's bottom-left corner, one pixel left.
            ShowToolTipMessage(Resources.HintDayInsert, Point.Add(((Control)sender).Location, new Size(-1 /*solid Border Below*/, ((Control)sender).Size.Height)));
        }

        private void labelNN_MouseLeave(object sender, EventArgs e)
        {
            utt_Message.Hide();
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

        private void labelNN_MouseMove(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseMove(sender, e);
        }

        /// <summary>
        /// Clicking a day label does the same as its insert button.
        /// </summary>
        private void labelNN_Click(object sender, EventArgs e)
        {
            pictureBoxNNInsert_Click(sender, e);
        }

        /// <summary>
        /// Mouse events on the tooltips are forwarded, so a gesture continues when the pointer
        /// passes over one.
        /// </summary>
        private void ToolTipNN_MouseUp(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseUp(sender, e);
        }

        private void ToolTipNN_MouseDown(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseDown(sender, e);
        }

        private void ToolTipNN_MouseMove(object sender, MouseEventArgs e)
        {
            TimeTableControl_MouseMove(sender, e);
        }
        #endregion

        #region PRIVATE
        /// <summary>
        /// Caches BufferedGraphicsManager.Current on first use; returns false and traces an error
        /// if no manager is available, which makes Resize skip buffer allocation.
        /// </summary>
        private bool InitializeGraphicManager()
        {
            if (m_GraphicManager == null)
            {
                m_GraphicManager = BufferedGraphicsManager.Current;
            }
            bool succes = m_GraphicManager != null;
            if (succes == false)
            {
                SyvotoTrace.Tracer.TraceError("TimeTableControl::InitializeGraphicManager  Unable to initalize GraphicManager");
            }
            return succes;
        }

        /// <summary>
        /// Places the Global Colors into each timeStrip and creates/updates the Gradient Colors.
        /// </summary>
        private void SetColors()
        {
            // SetGradientColors runs after all four colours are assigned so the gradients use the
            // new values.
            foreach (TimeStrip timeStrip in m_TimeStrips.Values)
            {
                timeStrip.SpecialDayBottomColor = m_ColorSpecialDayBottom;
                timeStrip.SpecialDayTopColor = m_ColorSpecialDayTop;
                timeStrip.ExceptionBottomColor = m_ColorExceptionBottom;
                timeStrip.ExceptionTopColor = m_ColorExceptionTop;
                timeStrip.SetGradientColors();
            }
        }

        /// <summary>
        /// Every event tooltip is hidden first and only those that still apply are shown again, so
        /// tooltips of events that are no longer selected or dragged disappear on the next paint.
        /// The method then draws borders, resets the label column, and draws the focused row's
        /// highlight.
        /// </summary>
        private void DoPaint(Graphics graphics)
        {
            utt_FocusStartTime.Hide();
            utt_FocusStopTime.Hide();

            utt_SelectedStartTime.Hide();
            utt_SelectedStopTime.Hide();

            // Row pitch is the strip height plus a one-pixel separator.
            m_LayoutPanelHeight = m_LayoutTimeStripHeight + 1;

            using (ULPen pen = new ULPen())
            {

                // draw tooltip line, event though that belongs to baked in background image
                if (m_ToolTipPoint.X >= 0 && m_IsInsideStrip)
                {
                    // The tooltip text is measured on a temporary Graphics so its width is known
                    // before placement.
                    using (Graphics gfx = CreateGraphics())
                    {
                        toolTipTime.Width = (int)gfx.MeasureString(m_ToolTipText, m_FontText).Width;
                    }
                    // The hover line is drawn at the tooltip's horizontal centre, from the ruler
                    // baseline at y 44 up to y 20.
                    int TTPointStartX = m_ToolTipPoint.X + toolTipTime.Width / 2;
                    graphics.DrawLine(pen.Get(ULParam.HoverDarkCol), EnsureValid(TTPointStartX), EnsureValid(44), EnsureValid(TTPointStartX), EnsureValid(20));
                    toolTipTime.Show(m_ToolTipText, m_ToolTipPoint);
                }
                if (m_IsInsideStrip == false)

                    toolTipTime.Hide();

                int panelWidth;
                int panelHeight;

                // draw overall border
                panelWidth = m_LayoutTimeStripWidth + m_LayoutLabelWidth + 2;
                // One border encloses rows 0 to 6: seven rows of (height + 1) plus one pixel.
                panelHeight = EnsureValid(7 * (m_LayoutTimeStripHeight + 1) + 1);
                ControlPaint.DrawBorder3D(graphics,
                                            2,
                                            LayoutStartY,
                                            EnsureValid(panelWidth),
                                            EnsureValid(panelHeight),
                                            Border3DStyle.SunkenOuter);

                // draw the border for the weekend (saturday & sunday)
                // border for Monday to Friday are all in the background image
                int sidePanelStartPoint;
                // Rows 7 to 12 each get their own border, shifted down (i - 5) * 7 pixels. With a
                // strip height of 30 (pitch 31), row 7 starts 31 * 7 + 14 = 231 below LayoutStartY
                // and row 8 at 248 + 21 = 269, leaving a 7-pixel gap after row 7 ends at 262.
                for (int i = 7; i < 13; i++)
                {

                    sidePanelStartPoint = LayoutStartY + (i * m_LayoutPanelHeight + (i - 5) * 7);

                    panelWidth = m_LayoutTimeStripWidth + m_LayoutLabelWidth + 2;
                    panelHeight = m_LayoutTimeStripHeight + 2;
                    ControlPaint.DrawBorder3D(graphics,
                                                    2,
                                                    EnsureValid(sidePanelStartPoint),
                                                    EnsureValid(panelWidth),
                                                    EnsureValid(panelHeight),
                                                    Border3DStyle.SunkenOuter);
                }


                int selectionBoxWidth;
                Rectangle selectionbox;
                // Draws the label column of all 13 rows in the label background colour (separators
                // after the copy and paste buttons and the full outline). Only the focused row's
                // highlight drawn below stands out.
                for (int i = 0; i < 13; i++)
                {
                    int adjustedOffset = i * m_LayoutPanelHeight;
                    if (!IsWeekDay(i))
                    {
                        adjustedOffset += (i - 5) * 7;
                    }

                    sidePanelStartPoint = LayoutStartY + adjustedOffset;
                    panelHeight = m_LayoutTimeStripHeight + 1;

                    // offset the top & bottom selection border
                    panelWidth = pb_CopyMonday.Width + 1;
                    selectionbox = new Rectangle(EnsureValid(2 + panelWidth), EnsureValid(sidePanelStartPoint), 1, EnsureValid(panelHeight));
                    graphics.DrawRectangle(pen.Get(m_ColorLabelBackground), selectionbox);

                    panelWidth = pb_CopyMonday.Width + pb_PasteMonday.Width + 2;
                    selectionbox = new Rectangle(EnsureValid(2 + panelWidth), EnsureValid(sidePanelStartPoint), 1, EnsureValid(panelHeight));
                    graphics.DrawRectangle(pen.Get(m_ColorLabelBackground), selectionbox);

                    selectionBoxWidth = panelWidth = m_LayoutStartX - 2 - 2;
                    selectionbox = new Rectangle(2, EnsureValid(sidePanelStartPoint), EnsureValid(panelWidth), EnsureValid(panelHeight));
                    graphics.DrawRectangle(pen.Get(m_ColorLabelBackground), selectionbox);
                }

                // Buttons and labels of rows other than the focused one get the background colour;
                // the assignment is skipped when it already matches, avoiding redundant property
                // changes during painting.
                Color boxesColor = m_ColorLabelBackground;

                foreach (KeyValuePair<int, PictureBox> kvp in m_PictureBoxesCopy)
                {
                    if (kvp.Key != m_FocusedDay)
                    {
                        if (kvp.Value.BackColor != boxesColor)
                        {
                            kvp.Value.BackColor = boxesColor;
                        }
                    }
                }

                foreach (KeyValuePair<int, PictureBox> kvp in m_PictureBoxesInsert)
                {
                    if (kvp.Key != m_FocusedDay)
                    {
                        if (kvp.Value.BackColor != boxesColor)
                        {
                            kvp.Value.BackColor = boxesColor;
                        }
                    }
                }

                foreach (KeyValuePair<int, Label> kvp in m_Labels)
                {
                    if (kvp.Key != m_FocusedDay)
                    {
                        if (kvp.Value.BackColor != boxesColor)
                        {
                            kvp.Value.BackColor = boxesColor;
                        }
                    }
                }


                #region DrawEventTooltips
                // The last Exception or Selected event in the list supplies the selected start and
                // stop tooltips. dayException becomes true if any event carries Exception and
                // greys the grip tooltips below.
                bool dayException = false;
                Point pointStart = new Point(-1, -1);
                Point pointStop = new Point(-1, -1);
                string messageStart = string.Empty;
                string messageStop = string.Empty;
                foreach (ULTimeEvent ev in m_TimeEvents)
                {
                    if ((ev.EventAttribute & TimeEventAttribute.Exception) > 0)
                    {
                        CalculateToolTipPoints(out pointStart, out pointStop, out messageStart, out messageStop, ev);
                        dayException = true;
                    }
                    else if ((ev.EventAttribute & TimeEventAttribute.Selected) > 0)
                    {
                        CalculateToolTipPoints(out pointStart, out pointStop, out messageStart, out messageStop, ev);
                    }

                    Point focusPointStart;
                    Point focusPointStop;
                    string focusMessageStart;
                    string focusMessageStop;

                    // "New" TimeEvents have 3 states, Dragging around, floating around waiting to be dropped or floating 
                    // around waiting to start/stop the next event. The next two "if" statements take care of these states
                    if (m_IsInDragState)
                    {
                        // While dragging, the focus tooltips always show m_DragTimeEvent,
                        // whichever Selected or New event triggered them.
                        if (((ev.EventAttribute & TimeEventAttribute.Selected) == TimeEventAttribute.Selected) ||
                            (ev.EventAttribute & TimeEventAttribute.New) == TimeEventAttribute.New)
                        {
                            CalculateToolTipPoints(out focusPointStart, out focusPointStop, out focusMessageStart, out focusMessageStop, m_DragTimeEvent);
                            utt_FocusStartTime.Show(focusMessageStart, focusPointStart);
                            utt_FocusStopTime.Show(focusMessageStop, focusPointStop);
                        }
                    }
                    else if (m_IsInInsertState)
                    {
                        Point pointIStop;
                        string messageIStop;
                        // In insert state the focus tooltips span from the first event's start to
                        // the last event's stop; pointIStop and messageIStop only take the unused
                        // values from each call.
                        CalculateToolTipPoints(out focusPointStart, out pointIStop, out focusMessageStart, out messageIStop, m_InsertFirstTimeEvent);
                        CalculateToolTipPoints(out pointIStop, out focusPointStop, out messageIStop, out focusMessageStop, m_InsertLastTimeEvent);
                        utt_FocusStartTime.Show(focusMessageStart, focusPointStart);
                        utt_FocusStopTime.Show(focusMessageStop, focusPointStop);
                    }
                    else if ((ev.EventAttribute & TimeEventAttribute.New) > 0)
                    {
                        CalculateToolTipPoints(out focusPointStart, out focusPointStop, out focusMessageStart, out focusMessageStop, ev);
                        utt_FocusStartTime.Show(focusMessageStart, focusPointStart);
                        utt_FocusStopTime.Show(focusMessageStop, focusPointStop);
                    }
                }

                // depends if it's dragGrip then it draw StartGrip, StopGrip or Both 
                if (pointStart.X < 0)
                {
                    utt_SelectedStartTime.Hide();
                }
                else
                {
                    // With no grip dragged both ends are shown in normal colours; during a grip
                    // drag only the ends whose GripState bit is set are shown.
                    if (m_DragEnd == TimeStrip.GripState.Off)
                    {
                        utt_SelectedStartTime.ForeColor = Color.Black;
                        utt_SelectedStartTime.BackColor = UnilockToolTip.SelectColor;
                        utt_SelectedStartTime.Show(messageStart, pointStart);
                    }
                    else
                    {
                        if ((m_DragEnd & TimeStrip.GripState.StartGrip) == 0)
                        {
                            utt_SelectedStartTime.Hide();
                        }
                        else
                        {
                            utt_SelectedStartTime.ForeColor = dayException ? UnilockToolTip.GreyedTextColor : Color.Black;
                            utt_SelectedStartTime.BackColor = dayException ? UnilockToolTip.GreyedColor : UnilockToolTip.SelectColor;
                            utt_SelectedStartTime.Show(messageStart, pointStart);
                        }
                    }
                }

                // depends if it's dragGrip then it draw StartGrip, StopGrip or Both 
                if (pointStop.X < 0)
                {
                    utt_SelectedStopTime.Hide();
                }
                else
                {

                    if (m_DragEnd == TimeStrip.GripState.Off)
                    {
                        utt_SelectedStopTime.ForeColor = Color.Black;
                        utt_SelectedStopTime.BackColor = UnilockToolTip.SelectColor;
                        utt_SelectedStopTime.Show(messageStop, pointStop);
                    }
                    else
                    {

                        if ((m_DragEnd & TimeStrip.GripState.StopGrip) == 0)
                        {
                            utt_SelectedStopTime.Hide();
                        }
                        else
                        {
                            utt_SelectedStopTime.ForeColor = dayException ? UnilockToolTip.GreyedTextColor : Color.Black;
                            utt_SelectedStopTime.BackColor = dayException ? UnilockToolTip.GreyedColor : UnilockToolTip.SelectColor;
                            utt_SelectedStopTime.Show(messageStop, pointStop);
                        }
                    }
                }
                #endregion DrawEventTooltips

                #region HighlightBox
                // Highlights the focused row, using the same vertical offset as the borders (extra
                // (row - 5) * 7 pixels from row 7 on). Insert mode boxes the area right of the
                // copy button, Copy mode boxes only the copy button, and any other mode boxes the
                // whole label column.
                if (m_FocusedDay > -1)
                {
                    int adjustedOffset = m_FocusedDay * m_LayoutPanelHeight;
                    if (m_FocusedDay >= 7)
                    {
                        adjustedOffset += (m_FocusedDay - 5) * 7;
                    }
                    sidePanelStartPoint = LayoutStartY + adjustedOffset;
                    panelHeight = m_LayoutTimeStripHeight;

                    if (m_ButtonMode == ButtonMode.Insert)
                    {
                        // offset the top & bottom selection border
                        panelWidth = pb_CopyMonday.Width + pb_PasteMonday.Width + 2;
                        selectionbox = new Rectangle(EnsureValid(2 + panelWidth), EnsureValid(sidePanelStartPoint + 1), 1, EnsureValid(panelHeight - 1));
                        graphics.DrawRectangle(pen.Get(m_InsertPressed ? ULParam.HoverHighlightBodyPressedCol : ULParam.HighLightCol), selectionbox);

                        panelWidth = pb_CopyMonday.Width + 1;
                        selectionBoxWidth = m_LayoutStartX - 2 - panelWidth - 2; // this will shorten the selection box size for insert state 
                        selectionbox = new Rectangle(EnsureValid(2 + panelWidth), EnsureValid(sidePanelStartPoint), EnsureValid(selectionBoxWidth), EnsureValid(panelHeight + 1));
                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), selectionbox);
                    }
                    else if (m_ButtonMode == ButtonMode.Copy)
                    {
                        panelWidth = pb_CopyMonday.Width + 1;
                        selectionbox = new Rectangle(2, EnsureValid(sidePanelStartPoint), EnsureValid(panelWidth), EnsureValid(panelHeight + 1));
                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), selectionbox);
                    }
                    else
                    {
                        panelWidth = m_LayoutStartX - 2 - 2;
                        selectionbox = new Rectangle(2, EnsureValid(sidePanelStartPoint), EnsureValid(panelWidth), EnsureValid(panelHeight + 1));
                        graphics.DrawRectangle(pen.Get(ULParam.HoverHighlightBorderCol), selectionbox);
                    }

                    // draw the highlight box for PictureBoxCopy
                    boxesColor = (m_ButtonMode == ButtonMode.Copy) ?
                         m_CopyPressed ? ULParam.HoverHighlightBodyPressedCol : ULParam.HighLightCol :
                         m_ColorLabelBackground;

                    if (m_PictureBoxesCopy[m_FocusedDay].BackColor != boxesColor)
                    {
                        m_PictureBoxesCopy[m_FocusedDay].BackColor = boxesColor;
                    }

                    // draw the highlight box for PictureBoxInsert
                    boxesColor = (m_ButtonMode == ButtonMode.Insert) ?
                         m_InsertPressed ? ULParam.HoverHighlightBodyPressedCol : ULParam.HighLightCol :
                         m_ColorLabelBackground;

                    if (m_PictureBoxesInsert[m_FocusedDay].BackColor != boxesColor)
                    {
                        m_PictureBoxesInsert[m_FocusedDay].BackColor = boxesColor;
                    }

                    // draw the highlight box for label
                    if (m_Labels[m_FocusedDay].BackColor != boxesColor)
                    {
                        m_Labels[m_FocusedDay].BackColor = boxesColor;
                    }

                }
                #endregion HighlightBox

            }
        }

        /// <summary>
        /// Picks ruler density from the strip width. Widths of 193 and up get 25 major ticks (24
        /// hourly intervals) with half and quarter marks; narrower widths get 13 major ticks with
        /// one midpoint mark each. Label count is 25 above 289, 13 above 97, otherwise 7, which
        /// DrawLabels turns into 1-, 2- or 4-hour steps.
        /// </summary>
        private RulerParameters GetRuler()
        {
            RulerParameters ruler = new RulerParameters();

            if (m_LayoutTimeStripWidth >= 193)
            {
                ruler.Tics0 = 25;
                ruler.Tics1 = 2;
                ruler.Tics2 = 2;

                ruler.Tics0Length = 10;
                ruler.Tics1Length = 7;
                ruler.Tics2Length = 4;
            }
            else
            {
                ruler.Tics0 = 13;
                ruler.Tics1 = 2;
                ruler.Tics2 = 0;

                ruler.Tics0Length = 10;
                ruler.Tics1Length = 7;
                ruler.Tics2Length = 4;
            }

            if (m_LayoutTimeStripWidth > 289)
            {
                ruler.Text0 = 25;
            }
            else if (m_LayoutTimeStripWidth > 97)
            {
                ruler.Text0 = 13;
            }
            else
            {
                ruler.Text0 = 7;
            }

            return ruler;
        }

        /// <summary>
        /// Ticks hang up from the baseline y 44, so a length of 10 gives startY 35. For each major
        /// interval, Tics1 marks are placed at fractions of it, and Tics2 marks at fractions of
        /// each of those. With a strip width of 481 (width 480) and 25 ticks there are 20 pixels
        /// per interval, a mark at 10 and smaller marks at 5 and 15. Index 0 of each inner loop
        /// coincides with its parent tick.
        /// </summary>
        private void DrawRuler(Graphics graphics)
        {
            RulerParameters ruler = GetRuler();

            int width = m_LayoutTimeStripWidth - 1;

            int startY0 = 44 - ruler.Tics0Length + 1;
            int startY1 = 44 - ruler.Tics1Length + 1;
            int startY2 = 44 - ruler.Tics2Length + 1;

            float to0intervals = ruler.Tics0 - 1;
            float to1intervals = ruler.Tics1 * to0intervals;
            float to2intervals = ruler.Tics2 * to1intervals;

            using (ULPen pen = new ULPen())
            {
                for (int i0 = 0; i0 < ruler.Tics0; i0++)
                {
                    float offset = i0 * width / to0intervals;
                    int x = (int)(m_LayoutStartX + offset);

                    graphics.DrawLine(pen.Get(), x, startY0, x, 44);

                    // The last major tick sits at the right edge, with no interval after it, so
                    // the method returns there.
                    if (i0 == ruler.Tics0 - 1)
                        return; // if at the end, stop, otherwise we'll want to draw the second tic and third tic

                    for (int i1 = 0; i1 < ruler.Tics1; i1++)
                    {
                        float subOffset = i1 * width / to1intervals;
                        x = (int)(m_LayoutStartX + offset + subOffset);

                        graphics.DrawLine(pen.Get(), x, startY1, x, 44);

                        for (int i2 = 0; i2 < ruler.Tics2; i2++)
                        {
                            float subSubOffset = i2 * width / to2intervals;
                            x = (int)(m_LayoutStartX + offset + subOffset + subSubOffset);

                            graphics.DrawLine(pen.Get(), x, startY2, x, 44);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Labels start at midnight of the current day and advance by 24 / (Text0 - 1) hours. Each
        /// is centred on its tick by subtracting half the width measured from the first label. With
        /// width 481 and 25 labels they fall 480 / 24 = 20 pixels and one hour apart.
        /// </summary>
        private void DrawLabels(Graphics graphics)
        {

            RulerParameters ruler = GetRuler();

            RectangleF rectangleF = new RectangleF(m_LayoutStartX, 22, 60, 20);
            DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            float viewSize = m_LayoutTimeStripWidth - 1;
            float timeStripLabelOffset = viewSize / (ruler.Text0 - 1);
            int timeStripLabelHourOffset = 24 / (ruler.Text0 - 1);

            using (Font fontText = new Font("Verdana", 8))
            {
                string teststr = dt.ToString(ruler.Text0Format);

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;

                using (ULSolidBrush brushText = new ULSolidBrush())
                {

                    Size size = TextRenderer.MeasureText(teststr, fontText, new Size(60, 20), TextFormatFlags.HorizontalCenter);

                    for (int i = 0; i < ruler.Text0; ++i)
                    {
                        rectangleF.Width = size.Width;
                        // The pixel offset is truncated per label from the float spacing, so
                        // rounding does not add up across the row.
                        rectangleF.X = m_LayoutStartX - size.Width / 2 + (int)(i * timeStripLabelOffset);

                        graphics.DrawString(teststr, fontText, brushText.Get(), rectangleF, format);

                        dt = dt.AddHours(timeStripLabelHourOffset);
                        teststr = dt.ToString(ruler.Text0Format);
                    }
                }
            }
        }


        #endregion

    }
}
