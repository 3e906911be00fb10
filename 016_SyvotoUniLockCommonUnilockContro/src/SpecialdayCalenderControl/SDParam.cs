using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls.SpecialdayCalenderControl
{
    /// <summary>
    /// The layout of the special-day calendar: a month name field, then up to six weeks of one
    /// week-number column and seven day columns each.
    /// </summary>
    internal static class SDParam
    {
        /// <summary>Six weeks of 8 columns cover any month whatever weekday it starts on.</summary>
        public const int NoOfColumns = 6 * 8;
        public const int ColumnWidth = 16;
        public const int MonthFieldWidth = 70;

        /// <summary>The size of one day field.</summary>
        public static readonly Size SpecialField = new Size(ColumnWidth, 17);

        /// <summary>Whether the special days A-F may be used; when not, they are shown greyed.</summary>
        public static bool CanUseFictiveSpecialDays = true;
    }
}
