/*
 * Removes time from timetable periods by replaying a drag over the week strip with cb_Delete
 * checked, then compares the remaining periods as text. WithTimetable loads the periods and checks
 * the box before the body runs. Drag turns day indices and hours into strip coordinates and feeds
 * the mouse handlers through reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// Removing time from a timetable's periods by drawing over them with the delete box checked.
    /// </summary>
    public class TimetableSubtractTests
    {
        /// <summary>
        /// NonPublic with Instance reaches both Control's protected OnMouse handlers and
        /// TimeTableControl's private layout fields.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void Mouse(Control strip, string what, Point at)
        {
            typeof(Control).GetMethod("OnMouse" + what, Instance)
                .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        /// <summary>
        /// Only the time of day counts; the date is fixed at 1 January of year 1, so periods built
        /// alike format identically in Text.
        /// </summary>
        private static TimetablePeriod Period(CalendarPeriodType beginDay, int beginHour, CalendarPeriodType endDay, int endHour) =>
            new TimetablePeriod
            {
                BeginDay = beginDay, BeginTime = new DateTime(1, 1, 1, beginHour, 0, 0),
                EndDay = endDay, EndTime = new DateTime(1, 1, 1, endHour, 0, 0)
            };

        /// <summary>
        /// Comparing formatted strings checks the day and HH:mm of each period, in order, without
        /// relying on TimetablePeriod equality.
        /// </summary>
        private static string Text(TimetablePeriod p) =>
            $"{p.BeginDay} {p.BeginTime:HH:mm}-{p.EndDay} {p.EndTime:HH:mm}";

        // Drags on the week strip from one day and hour to another, as the user does.
        private static void Drag(TimeTableControl control, int fromDay, int fromHour, int toDay, int toHour)
        {
            var week = control.Controls.Find("ts_Week", true)[0];
            int startX = (int)typeof(TimeTableControl).GetField("m_LayoutStartX", Instance).GetValue(control);
            int width = (int)typeof(TimeTableControl).GetField("m_LayoutTimeStripWidth", Instance).GetValue(control);
            int X(int hour) => startX + (width - 1) * hour / 24 - week.Left;
            // Day 0 is the top row, Monday; Y picks the middle of each seventh of the height, so
            // on a 140-pixel strip day 0 is at 10 and day 6 at 130.
            int Y(int day) => week.Height * (2 * day + 1) / 14;

            Mouse(week, "Move", new Point(X(fromHour), Y(fromDay)));
            Mouse(week, "Down", new Point(X(fromHour), Y(fromDay)));
            Mouse(week, "Move", new Point(X(toHour), Y(toDay)));
            Mouse(week, "Move", new Point(X(toHour), Y(toDay)));
            Mouse(week, "Up", new Point(X(toHour), Y(toDay)));
        }

        private static void WithTimetable(List<TimetablePeriod> periods, Action<TimeTableControl> act)
        {
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var control = new TimeTableControl();
                form.Controls.Add(control);
                form.Show();
                control.SetTimetablePeriods(periods);
                ((CheckBox)control.Controls.Find("cb_Delete", true)[0]).Checked = true;
                // The body runs inside the using block, so the form is still shown while the test
                // drags and reads the periods.
                act(control);
            }
        }

        [Fact]
        public void CuttingTheMiddleOutOfAPeriodLeavesBothPartsInOrder()
        {
            WithTimetable(new List<TimetablePeriod> { Period(CalendarPeriodType.Monday, 8, CalendarPeriodType.Monday, 16) }, control =>
            {
                // The cut lies wholly inside 08:00 to 16:00, so the period splits into 08:00-10:00
                // and 12:00-16:00, with the earlier part first.
                Drag(control, 0, 10, 0, 12);

                Assert.Equal(
                    new[] { Period(CalendarPeriodType.Monday, 8, CalendarPeriodType.Monday, 10), Period(CalendarPeriodType.Monday, 12, CalendarPeriodType.Monday, 16) }.Select(Text),
                    control.GetTimetablePeriods().Select(Text));
            });
        }

        [Fact]
        public void CuttingAcrossTheWeekKeepsThePartsOfANightPeriodOutsideTheCut()
        {
            // Sunday 22:00 to Monday 06:00 runs over the end of the week.
            WithTimetable(new List<TimetablePeriod> { Period(CalendarPeriodType.Sunday, 22, CalendarPeriodType.Monday, 6) }, control =>
            {
                // Continuous: one cut from Monday 05:00 to Sunday 23:00 instead of one per day.
                ((CheckBox)control.Controls.Find("cb_Continuous", true)[0]).Checked = true;
                // The cut from Monday 05:00 to Sunday 23:00 covers the whole week except Sunday
                // 23:00 to Monday 05:00. That gap is exactly the part of the night period expected
                // to survive.
                Drag(control, 0, 5, 6, 23);

                Assert.Equal(
                    new[] { Period(CalendarPeriodType.Sunday, 23, CalendarPeriodType.Monday, 5) }.Select(Text),
                    control.GetTimetablePeriods().Select(Text));
            });
        }
    }
}
