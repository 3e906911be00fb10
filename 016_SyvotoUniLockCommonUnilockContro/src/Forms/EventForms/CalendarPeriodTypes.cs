/*
 * Turns calendar-period codes into lists of single CalendarPeriodType values and sorts codes into
 * kinds. Three group codes (everyday, weekday, all days) are expanded by walking ranges of the
 * enum. Every other code is cast to one enum value. The ComboBoxItemOid overloads read the item's
 * Data, and a null item gives an empty list or false.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    public static partial class CalendarPeriodTypes
    {
        /// <summary>
        /// The group codes are checked before any cast, so an enum member with one of these values
        /// would always be expanded as a group and never returned alone.
        /// </summary>
        public const uint CALENDER_PERIOD_TYPE_EVERYDAY = 0x0E;
        public const uint CALENDER_PERIOD_TYPE_WEEKDAY = 0x0F;
        public const uint CALENDER_PERIOD_TYPE_ALLDAY = 0x10; 

        public static List<CalendarPeriodType> GetCalendarPeriods(this ComboBoxItemOid day) {
            return day != null ? GetCalendarPeriods(day.Data) : new List<CalendarPeriodType>();
        }

        /// <summary>
        /// The single periods a choice stands for: everyday gives Monday to Sunday, weekday Monday
        /// to Friday, all days every weekday and special day; any other value is that one period.
        /// </summary>
        public static List<CalendarPeriodType> GetCalendarPeriods(long calendarPeriod) {
            var periods = new List<CalendarPeriodType>();
            if (calendarPeriod == CALENDER_PERIOD_TYPE_WEEKDAY) {
                // These loops depend on the enum order: Monday to Friday must be contiguous,
                // Saturday and Sunday must follow, and the special days must lie up to
                // SpecialDayF. Reordering the enum changes which periods come out.
                for (var day = CalendarPeriodType.Monday; day <= CalendarPeriodType.Friday; day++) periods.Add(day);
            } else if (calendarPeriod == CALENDER_PERIOD_TYPE_EVERYDAY) {
                for (var day = CalendarPeriodType.Monday; day <= CalendarPeriodType.Sunday; day++) periods.Add(day);
            } else if (calendarPeriod == CALENDER_PERIOD_TYPE_ALLDAY) {
                for (var day = CalendarPeriodType.Monday; day <= CalendarPeriodType.SpecialDayF; day++) periods.Add(day);
            } else {
                // The value is cast without checking that the enum defines it.
                periods.Add((CalendarPeriodType) calendarPeriod);
            }
            return periods;
        }

        /// <summary>
        /// True only for the three group codes above.
        /// </summary>
        public static bool IsMultipleCalendarPeriod(long calendarPeriod) {
            return (calendarPeriod == CALENDER_PERIOD_TYPE_EVERYDAY ||
                    calendarPeriod == CALENDER_PERIOD_TYPE_WEEKDAY ||
                    calendarPeriod == CALENDER_PERIOD_TYPE_ALLDAY);
        }

        public static bool IsMultipleCalendarPeriod(this ComboBoxItemOid day) {
            return (day != null && IsMultipleCalendarPeriod(day.Data));
        }

        /// <summary>
        /// Only the six SpecialDayEventGroup values count. The enum members are widened to uint so
        /// they compare with the long code.
        /// </summary>
        public static bool IsSpecialCalendarPeriod(long calendarPeriod) {
            return (calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup01 ||
                    calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup02 ||
                    calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup03 ||
                    calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup04 ||
                    calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup05 ||
                    calendarPeriod == (uint) CalendarPeriodType.SpecialDayEventGroup06);
        }

        public static bool IsSpecialCalendarPeriod(this ComboBoxItemOid day) {
            return (day != null && IsSpecialCalendarPeriod(day.Data));
        }
    }
}
