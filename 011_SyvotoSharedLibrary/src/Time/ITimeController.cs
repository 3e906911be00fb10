namespace Syvoto.SharedLibrary.Time
{
    using System;

    /// <summary>
    /// The clock the code reads the time from.
    /// </summary>
    public interface ITimeController
    {
        DateTime GetCurrentTime();

        DateTime GetCurrentUtcTime();
    }
}
