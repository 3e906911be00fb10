namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// A part of a date or time value.
    /// </summary>
    public enum DatePart
    {
        Year,
        Month,
        Week,
        Day,
        Hour,
        Minute,
        Second,
        Millisecond,
        Hours = Hour,
        Minutes = Minute,
        Seconds = Second
    }

    /// <summary>
    /// A part of the time of day.
    /// </summary>
    public enum TimePart
    {
        Hours,
        Minutes,
        Seconds,
        Milliseconds
    }
}
