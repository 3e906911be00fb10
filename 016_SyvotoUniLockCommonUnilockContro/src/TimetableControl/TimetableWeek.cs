namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    using System;

    /// <summary>
    /// a week is defined by a weekStart and a weekEnd, and;
    /// this class computes the week of a given day
    /// </summary>
    public class TimetableWeek
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimetableWeek" /> class.
        /// </summary>
        /// <param name="date">the current date.</param>
        public TimetableWeek(DateTime date)
        {
            var dayOfWeek = date.DayOfWeek;

            // Weeks start on Monday, so Sunday goes back 6 days and other days go back (dayOfWeek
            // - 1); Wednesday goes back 2.
            this.Begin = dayOfWeek == DayOfWeek.Sunday
                ? date.AddDays(-6)
                : date.AddDays(-((int)dayOfWeek - 1));

            // Drops the time of day so Begin is midnight.
            this.Begin = new DateTime(
                this.Begin.Year, this.Begin.Month, this.Begin.Day, 0, 0, 0);

            // End is the Monday after, an exclusive bound seven days after Begin.
            this.End = Begin.AddDays(7);
        }

        public DateTime Begin { get; private set; }
        public DateTime End { get; private set; }
    }
}
