using System;
using System.Collections.Generic;
using System.Globalization;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars
{
    public static class SpecialDayCalendarsUtils
    {
        /// <summary>
        /// The OID of the first special day calendar: the server numbers calendars from the base
        /// OID of their type plus one.
        /// </summary>
        public static long GetFirstOid()
        {
            return UniLockOID.GetBaseOID(UniLockObjectType.SpecialDayCalendar) + 1;
        }

        /// <summary>
        /// A new (unsaved) first special day calendar with the default period types; saving it
        /// into an empty database gives it the OID GetFirstOid returns.
        /// </summary>
        public static SpecialDayCalendar GetFirstSpecialDayCalendar()
        {
            return new SpecialDayCalendar {ObjectName = "Specialdagskalender", PeriodTypes = GetDefaultPeriodTypes()};
        }

        /// <summary>
        /// The name the period type has in a new calendar (GetDefaultPeriodTypes); a type without
        /// one there gives its enum name.
        /// </summary>
        public static string GetPeriodTypeDescription(this CalendarPeriodType periodType)
        {
            SpecialDayCalendarPeriodType defaultPeriodType = GetDefaultPeriodTypes().Find(p => p.PeriodType == periodType);
            return defaultPeriodType != null ? defaultPeriodType.ObjectName : periodType.ToString();
        }

        /// <summary>
        /// The period types of a new special day calendar: the seven weekdays, named in Danish as
        /// the server names them, followed by special days A to F.
        /// </summary>
        public static List<SpecialDayCalendarPeriodType> GetDefaultPeriodTypes()
        {
            CultureInfo danish = CultureInfo.CreateSpecificCulture("da-DK");
            return new List<SpecialDayCalendarPeriodType>
            {
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Monday, ObjectName = ULCulture.DayName(DayOfWeek.Monday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Tuesday, ObjectName = ULCulture.DayName(DayOfWeek.Tuesday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Wednesday, ObjectName = ULCulture.DayName(DayOfWeek.Wednesday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Thursday, ObjectName = ULCulture.DayName(DayOfWeek.Thursday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Friday, ObjectName = ULCulture.DayName(DayOfWeek.Friday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Saturday, ObjectName = ULCulture.DayName(DayOfWeek.Saturday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.Sunday, ObjectName = ULCulture.DayName(DayOfWeek.Sunday, danish)},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayA, ObjectName = UnilockResources.SPECIAL_DAY_A},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayB, ObjectName = UnilockResources.SPECIAL_DAY_B},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayC, ObjectName = UnilockResources.SPECIAL_DAY_C},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayD, ObjectName = UnilockResources.SPECIAL_DAY_D},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayE, ObjectName = UnilockResources.SPECIAL_DAY_E},
                new SpecialDayCalendarPeriodType {PeriodType = CalendarPeriodType.SpecialDayF, ObjectName = UnilockResources.SPECIAL_DAY_F}
            };
        }
    }
}
