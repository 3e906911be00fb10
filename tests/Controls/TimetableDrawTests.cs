/*
 * Draws one period on the timetable's week strip by replaying mouse events, then reads it back
 * through GetTimetablePeriods. Mouse calls Control's protected OnMouse handlers through
 * reflection, so the strip's own overrides run without real input. The pixel positions come from
 * the control's private layout fields.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
using Xunit;

namespace UniLock.Tests.Controls
{
    public class TimetableDrawTests
    {
        private static void Mouse(Control strip, string what, Point at)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        [Fact]
        public void APeriodDrawnOnMondayIsKeptAndSaved()
        {
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var control = new TimeTableControl();
                form.Controls.Add(control);
                form.Show();
                control.SetTimetablePeriods(new System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.TimetablePeriod>());
                var week = control.Controls.Find("ts_Week", true)[0];
                int startX = (int)typeof(TimeTableControl).GetField("m_LayoutStartX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                // Worked example: with a width of 481, X(8) is startX + 160 and X(16) is startX +
                // 320, each minus week.Left to give a position relative to the strip.
                int width = (int)typeof(TimeTableControl).GetField("m_LayoutTimeStripWidth", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                // The strip's x of a time of day, the Monday row's middle.
                int X(int hour) => startX + (width - 1) * hour / 24 - week.Left;
                // One fourteenth of the height is half of one seventh, the centre of the top row;
                // for a 140-pixel strip, y is 10.
                int y = week.Height / 14;

                // Move, Down, Move, Move, Up: the drag stays on one row from 08:00 to 16:00, which
                // is why begin and end day are both Monday below.
                Mouse(week, "Move", new Point(X(8), y));
                Mouse(week, "Down", new Point(X(8), y));
                Mouse(week, "Move", new Point(X(16), y));
                Mouse(week, "Move", new Point(X(16), y));
                Mouse(week, "Up", new Point(X(16), y));

                var period = Assert.Single(control.GetTimetablePeriods());
                Assert.Equal(CalendarPeriodType.Monday, period.BeginDay);
                Assert.Equal(CalendarPeriodType.Monday, period.EndDay);
                Assert.Equal(8, period.BeginTime.Hour);
                Assert.Equal(16, period.EndTime.Hour);
            }
        }
    }
}
