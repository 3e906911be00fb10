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
        // Values that callers use and the list above lacks.
        Month = 4,
        Period = 5,
        PersonCount = 6,
        SearchByMonth = 7,
        SearchByTimePeriod = 8,
        SearchByWeekDay = 9,
        Week = 10,
    }
}
