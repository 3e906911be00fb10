/*
 * Selects how a graph groups its data, as ints 0 to 7: by month, week or period, each with or
 * without hours, by weekday or by week average. The other names alias these; for example,
 * ShowByTimeTimeRanges is WeekHour (2).
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    public enum GraphType
    {
        MonthHour = 0,
        Month = 1,
        WeekHour = 2,
        Week = 3,
        Weekday = 4,
        WeekAverage = 5,
        PeriodHour = 6,
        PeriodDay = 7,
        // Other spellings that callers use for the members above.
        Hourly = MonthHour,
        ShowByTimePassages = MonthHour,
        Monthly = Month,
        ShowByMonth = Month,
        Weekly = Week,
        ShowByWeek = Week,
        ShowByWeekDayTotal = Weekday,
        AverageWeekday = WeekAverage,
        ShowByWeekDayAverage = WeekAverage,
        WeeklyWithinRegionHours = WeekHour,
        ShowByTimeTimeRanges = WeekHour,
        Period = PeriodHour,
        ShowByTimePersons = PeriodHour,
    }
}
