namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Search types to be used in search options
    /// </summary>
    public enum SearchTypeEnum
    {
        /// <summary>Load all entries for one month</summary>
        LoadMonth = 0,

        /// <summary>Load all entries from a date and 1 week forward</summary>
        LoadWeekly = 1,

        /// <summary>Load all results from on day to the next and 1 year forward</summary>
        LoadPeriod = 2,

        /// <summary>Load all results for one person with parameters passed along chosen date</summary>
        Person = 3,
        // Other spellings that callers use for the members above: the statistics search dialog sets
        // Month/Week/Period on the parameters that the main window reads as SearchByMonth/WeekDay/
        // TimePeriod; PersonCount is the person search.
        Month = LoadMonth,
        SearchByMonth = LoadMonth,
        Week = LoadWeekly,
        SearchByWeekDay = LoadWeekly,
        Period = LoadPeriod,
        SearchByTimePeriod = LoadPeriod,
        PersonCount = Person,
    }
}
