/*
 * Draws a one-row header of day-of-week letters across a strip of columns and highlights the day
 * under a given x position. Columns come in groups of eight, where the first column of each group
 * is a week-number column, and day numbers count only the remaining columns from a fixed start
 * date. SetMouseMoveDay works out the hovered day, keeps the old and new hover rectangles and
 * invalidates only their union. OnPaintBackground compares that dirty region with the clip to
 * decide whether every letter must be redrawn. OnPaint then erases the old highlight and draws the
 * new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;

namespace Syvoto.UniLock.Common.UnilockControls.SpecialdayCalenderControl
{
    internal class MonthStripHeader : Control
    {
        /// <summary>
        /// Centres day letters horizontally inside their cell; the alignment is set in the
        /// constructor.
        /// </summary>
        private readonly StringFormat m_StringFormatCenter = new StringFormat();

        /// <summary>
        /// Start date for the strip; day 1 is drawn with this date's weekday letter, and each
        /// further day column adds one day.
        /// </summary>
        private readonly DateTime m_Month = new DateTime(2007, 1, 1);
        /// <summary>
        /// Area invalidated by the last hover change. OnPaintBackground compares its bounds with
        /// the clip rectangle, so it must be set before Invalidate is called.
        /// </summary>
        private Region m_DirtyRegion = new Region();
        /// <summary>
        /// Hovered and previously hovered day numbers, with -1 meaning none. DoPaint matches them
        /// against a day counter that starts at 1, so -1 never draws anything.
        /// </summary>
        private int m_HoverDayNumber, m_OldHoverDayNumber;
        /// <summary>
        /// An X of -1 marks that there is no hover rectangle; SetMouseMoveDay checks for X &gt;= 0
        /// before adding a rectangle to the dirty region.
        /// </summary>
        private Rectangle m_HoverDayRectangle = new Rectangle(-1, -1, -1, -1);
        private Rectangle m_OldHoverDayRectangle = new Rectangle(-1, -1, -1, -1);

        private System.ComponentModel.IContainer components;

        public MonthStripHeader()
        {
            m_StringFormatCenter.Alignment = StringAlignment.Center;
            m_HoverDayNumber = m_OldHoverDayNumber = -1;
            InitializeComponent();
            // Resizing does not force a full repaint on its own.
            SetStyle(ControlStyles.ResizeRedraw, false);

            Height = 20;
        }

        /// <summary>
        /// Determines the day of month the xPos belongs to
        /// </summary>
        /// <param name="xPos">x-Position the mouse hovers</param>
        /// <returns>Day number of month 1..31</returns>
        public int SetMouseMoveDay(int xPos)
        {
            int oldHoverDayNumber = m_HoverDayNumber;
            // The column index is the x position divided by the column width, so integer division
            // maps any x inside a column to that column.
            int column = xPos/SDParam.ColumnWidth;
            if (IsWeekNumberColumn(column))
            {
                m_HoverDayNumber = -1;
            }
            else
            {
                // Counts only the day columns before this one. For column 9, the loop skips
                // week-number columns 0 and 8 and increments for columns 1 to 7, so day goes from
                // 1 to 8.
                int day = 1;
                for (int i = 0; i < column; i++)
                {
                    if (IsWeekNumberColumn(i)) continue;
                    day++;
                }
                m_HoverDayNumber = day;
            }

            // Nothing is invalidated or repainted while the pointer stays on the same day.
            if (oldHoverDayNumber != m_HoverDayNumber)
            {
                // The current rectangle becomes the old one before CalculateFocusRectangle
                // overwrites it, so DoPaint can erase the previous highlight with the back color.
                m_OldHoverDayRectangle = m_HoverDayRectangle;
                m_OldHoverDayNumber = oldHoverDayNumber;
                // The dirty region starts empty and takes only rectangles with a non-negative X,
                // so a move from no hover to a day invalidates just the new cell.
                m_DirtyRegion = new Region();
                m_DirtyRegion.MakeEmpty();
                if (m_OldHoverDayRectangle.X >= 0)
                    m_DirtyRegion = new Region(m_OldHoverDayRectangle);

                CalculateFocusRectangle();

                if (m_HoverDayRectangle.X >= 0)
                    m_DirtyRegion.Union(m_HoverDayRectangle);

                Invalidate(m_DirtyRegion);
            }
            // Returns -1 for a week-number column and otherwise the 1-based day number.
            return m_HoverDayNumber;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DoPaint();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // When the clip matches the bounds of the dirty region, redrawing every letter is
            // skipped. Any other clip redraws all the letters.
            RectangleF rectF = m_DirtyRegion.GetBounds(e.Graphics);
            var rectangle = new Rectangle((int)rectF.X, (int)rectF.Y, (int)rectF.Width, (int)rectF.Height);
            if (rectangle == e.ClipRectangle) return;
            DoBackgroundPaint();
        }

        private void DoPaint()
        {
            // Letter cell with a 1-pixel left and 2-pixel top inset; only X is changed below, to
            // move it to the hovered or old cell.
            RectangleF rectF = new RectangleF(1, 2, SDParam.ColumnWidth, 17);
            var focusRect = m_HoverDayRectangle;
            const int offset = 1;
            // The border is one pixel narrower and shorter than the cell, so DrawRectangle, which
            // reaches one pixel right and down, stays inside the filled area.
            focusRect.Width = m_HoverDayRectangle.Width - offset;
            focusRect.Height = m_HoverDayRectangle.Height - offset;
            DateTime date = m_Month;
            int day = 1;
            // Draws through a new Graphics from CreateGraphics, not through the paint event's
            // Graphics.
            using (var graphics = CreateGraphics())
            {
                using (var brush = new ULSolidBrush())
                {
                    using (var pen = new ULPen())
                    {
                        for (int i = 0; i < SDParam.NoOfColumns; i++)
                        {
                            if (!IsWeekNumberColumn(i))
                            {
                                // The new hover cell is filled with the highlight color and
                                // framed, and its letter is redrawn on top.
                                if (day == m_HoverDayNumber)
                                {
                                    graphics.FillRectangle(brush.Get(ULParam.HighLightCol), m_HoverDayRectangle);
                                    graphics.DrawRectangle(pen.Get(ULParam.DayBorderCol), focusRect);
                                    rectF.X = m_HoverDayRectangle.X;
                                    DrawDayLetter(graphics, brush, rectF, date, IsWeekend(day));
                                }

                                // The previous hover cell is painted over with the back color and
                                // its letter is redrawn, which erases the old highlight.
                                if (day == m_OldHoverDayNumber)
                                {
                                    graphics.FillRectangle(brush.Get(BackColor), m_OldHoverDayRectangle);
                                    rectF.X = m_OldHoverDayRectangle.X;
                                    DrawDayLetter(graphics, brush, rectF, date, IsWeekend(day));
                                }

                                // Date and day number advance only on day columns, which keeps
                                // each letter in step with its day number.
                                date = date.AddDays(1);
                                day++;
                            }
                        }
                    }
                }
            }
        }

        private void DoBackgroundPaint()
        {
            RectangleF rectF = new RectangleF(1, 2,
                16, 17);

            DateTime currentDate = m_Month;
            int day = 1;
            int columnNumber = 0;
            using (var graphics = CreateGraphics())
            {
                using (var brush = new ULSolidBrush())
                {
                    for (int i = 0; i < SDParam.NoOfColumns; i++)
                    {
                        if (!IsWeekNumberColumn(i))
                        {
                            // X advances for every column, week-number columns included, so those
                            // columns stay blank; the position is offset by the month field width.
                            rectF.X = SDParam.MonthFieldWidth + columnNumber*SDParam.ColumnWidth;
                            rectF.Width = SDParam.ColumnWidth;
                            rectF.Height = SDParam.SpecialField.Height;
                            DrawDayLetter(graphics, brush, rectF, currentDate, IsWeekend(day));
                            currentDate = currentDate.AddDays(1);
                            day++;
                        }
                        columnNumber++;
                    }
                }
            }
        }

        #region Draw functions

        /// <summary>
        /// Day numbers 6, 7, 13, 14 and so on, the last two of every seven counted from the start
        /// date, count as weekend.
        /// </summary>
        private bool IsWeekend(int dayNumber)
        {
            return dayNumber%7 == 0 || dayNumber%7 == 6;
        }

        private static bool IsWeekNumberColumn(int columnIndex)
        {
            // Columns 0, 8, 16 and so on are week-number columns, which leaves seven day columns
            // in each group of eight.
            return columnIndex%8 == 0;
        }

        private void DrawDayLetter(Graphics bitmapGraphics, ULSolidBrush brush, RectangleF rectF, DateTime date,
            bool isWeekend)
        {
            // Takes the first character of the culture's day name for the date's weekday and
            // capitalizes it.
            string dayLetter =
                ULCulture.Capitalize(
                    ULCulture.SdCultureInfo.DateTimeFormat.GetDayName(date.DayOfWeek).Substring(0, 1));

            // Weekend letters are bold in the Sunday color, and other letters are regular black. A
            // font is created and disposed for each letter.
            using (var dayFont = new Font(ULParam.DayFont, isWeekend ? FontStyle.Bold : FontStyle.Regular))
            {
                bitmapGraphics.DrawString(
                    dayLetter,
                    dayFont,
                    brush.Get(isWeekend ? ULParam.SundayCol : Color.Black),
                    rectF,
                    m_StringFormatCenter);
            }
        }

        private void CalculateFocusRectangle()
        {
            // For -1 the rectangle is reset to the sentinel. The loop below then finds no matching
            // day and leaves it unchanged.
            if (m_HoverDayNumber <= 0)
            {
                m_HoverDayRectangle = new Rectangle(-1, -1, -1, -1);
            }

            DateTime date = m_Month;
            int day = 1;
            int columnNumber = 0;
            for (int i = 0; i < SDParam.NoOfColumns; i++)
            {
                if (!IsWeekNumberColumn(i))
                {
                    if (day == m_HoverDayNumber)
                    {
                        // The cell X uses the same column-based offset as DoBackgroundPaint, so
                        // the highlight lines up with the drawn letter.
                        m_HoverDayRectangle.X = SDParam.MonthFieldWidth + columnNumber*SDParam.ColumnWidth;
                        m_HoverDayRectangle.Y = 0;
                        m_HoverDayRectangle.Height = SDParam.SpecialField.Height;
                        m_HoverDayRectangle.Width = SDParam.ColumnWidth;
                    }
                    date = date.AddDays(1);
                    day++;
                }
                columnNumber++;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MonthStripHeader
            // 
            this.CausesValidation = false;
            this.Enabled = false;
            this.TabStop = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
