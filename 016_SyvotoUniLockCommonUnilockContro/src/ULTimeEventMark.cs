using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A point in a timetable: a calendar period (a weekday or a special day) and a time from 0:00
    /// to 24:00 on it. Day is the period's 0-based index (Monday 0 .. Sunday 6, special days from 7).
    /// </summary>
    public struct ULTimeEventMark : IEquatable<ULTimeEventMark>
    {
        private const int MinutesPerDay = 24 * 60;

        public ULTimeEventMark(CalendarPeriodType dayType, int hour, int minute)
        {
            DayType = dayType;
            Hour = hour;
            Minute = minute;
        }

        public ULTimeEventMark(ULTimeEventMark other)
            : this(other.DayType, other.Hour, other.Minute)
        {
        }

        public CalendarPeriodType DayType { get; private set; }
        public int Hour { get; set; }
        public int Minute { get; set; }

        public int Day
        {
            get { return (int)DayType - 1; }
            set { DayType = GetDayType(value); }
        }

        /// <summary>Monday to Sunday; special days are no part of the week.</summary>
        public bool IsWeek => DayType >= CalendarPeriodType.Monday && DayType <= CalendarPeriodType.Sunday;
        public bool IsWeekStart => DayType == CalendarPeriodType.Monday && Hour == 0 && Minute == 0;
        public bool IsWeekEnd => DayType == CalendarPeriodType.Sunday && Hour == 24 && Minute == 0;

        /// <summary>
        /// 24:00 of a weekday before Sunday as 0:00 of the next day; any other mark unchanged.
        /// </summary>
        public ULTimeEventMark GetNextMidnight =>
            Hour == 24 && Minute == 0 && IsWeek && DayType < CalendarPeriodType.Sunday
                ? new ULTimeEventMark(DayType + 1, 0, 0) : this;

        /// <summary>
        /// 0:00 of a weekday after Monday as 24:00 of the day before; any other mark unchanged.
        /// </summary>
        public ULTimeEventMark GetPreviousMidnight =>
            Hour == 0 && Minute == 0 && IsWeek && DayType > CalendarPeriodType.Monday
                ? new ULTimeEventMark(DayType - 1, 24, 0) : this;

        /// <summary>The midnight that ends this mark's day.</summary>
        public ULTimeEventMark NextMidnight => new ULTimeEventMark(DayType, 24, 0).GetNextMidnight;

        /// <summary>The midnight that begins this mark's day.</summary>
        public ULTimeEventMark PreviousMidnight => new ULTimeEventMark(DayType, 0, 0).GetPreviousMidnight;

        private int TotalMinutes => Day * MinutesPerDay + Hour * 60 + Minute;

        /// <summary>The calendar period of a 0-based day index (0 is Monday).</summary>
        public static CalendarPeriodType GetDayType(int day)
        {
            return (CalendarPeriodType)(day + 1);
        }

        public void SetDayType(CalendarPeriodType dayType)
        {
            DayType = dayType;
        }

        /// <summary>
        /// Sets the mark the given number of minutes after 0:00 of the given day; whole days carry
        /// into the day.
        /// </summary>
        public void SetTime(int day, long minutes)
        {
            long days = (long)Math.Floor(minutes / (double)MinutesPerDay);
            long rest = minutes - days * MinutesPerDay;
            Day = day + (int)days;
            Hour = (int)(rest / 60);
            Minute = (int)(rest % 60);
        }

        /// <summary>The time of day in the given DateTime format; 24:00 stays 24:00.</summary>
        public string ToString(string format)
        {
            if (Hour >= 24)
                return string.Format("{0:D2}:{1:D2}", Hour, Minute);
            return DateTime.Today.AddHours(Hour).AddMinutes(Minute).ToString(format);
        }

        public override string ToString()
        {
            return DayType + " " + ToString("HH:mm");
        }

        public bool Equals(ULTimeEventMark other)
        {
            return DayType == other.DayType && Hour == other.Hour && Minute == other.Minute;
        }

        public override bool Equals(object obj)
        {
            return obj is ULTimeEventMark && Equals((ULTimeEventMark)obj);
        }

        public override int GetHashCode()
        {
            return TotalMinutes;
        }

        public static bool operator ==(ULTimeEventMark a, ULTimeEventMark b) => a.Equals(b);
        public static bool operator !=(ULTimeEventMark a, ULTimeEventMark b) => !a.Equals(b);
        public static bool operator <(ULTimeEventMark a, ULTimeEventMark b) => a.TotalMinutes < b.TotalMinutes;
        public static bool operator >(ULTimeEventMark a, ULTimeEventMark b) => a.TotalMinutes > b.TotalMinutes;
        public static bool operator <=(ULTimeEventMark a, ULTimeEventMark b) => a.TotalMinutes <= b.TotalMinutes;
        public static bool operator >=(ULTimeEventMark a, ULTimeEventMark b) => a.TotalMinutes >= b.TotalMinutes;
    }
}
