using System;
using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The shared drawing settings of the timetable controls, and the time under the mouse that
    /// the strip being hovered publishes for the others.
    /// </summary>
    public static class ULParam
    {
        /// <summary>The strips' day indexes: weekdays 0-6, special days 7-12.</summary>
        public enum CalendarPeriods
        {
            MO, TU, WE, TH, FR, SA, SU, E1, E2, E3, E4, E5, E6
        }

        /// <summary>Midnight of a first day of a month; times under the mouse are added to it.</summary>
        public static readonly DateTime Genesis = new DateTime(2000, 1, 1);

        /// <summary>The time under the mouse (Genesis plus the time of day).</summary>
        public static DateTime ThisTime = Genesis;

        /// <summary>The x position of ThisTime, -2 while it has not moved.</summary>
        public static int TimePos = -2;

        /// <summary>The day and time under the mouse.</summary>
        public static ULTimeEventMark LocationMark;

        public static Font DateFont = new Font("Verdana", 8);
        public static Font DayFont = new Font("Verdana", 8);

        public static Color NormalBorderCol = Color.Gray;
        public static Color WeekendBorderCol = Color.IndianRed;
        public static Color FictiveBorderCol = Color.LightGray;
        public static Color DayBorderCol = Color.Black;
        public static Color SundayCol = Color.Red;
        public static Color NormalDarkCol = Color.SteelBlue;
        public static Color HoverDarkCol = Color.DarkGray;
        public static Color SelectedCol = Color.Orange;
        public static Color DragCol = Color.Gold;
        public static Color HighLightCol = Color.LightSkyBlue;
        public static Color HoverHighlightBorderCol = Color.RoyalBlue;
        public static Color HoverHighlightBodyPressedCol = Color.CornflowerBlue;
    }
}
