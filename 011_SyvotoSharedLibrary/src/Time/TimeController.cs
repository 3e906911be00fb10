/*
 * Supplies the current local and UTC time through ITimeController by returning DateTime.Now and
 * DateTime.UtcNow.
 */
namespace Syvoto.SharedLibrary.Time
{
    using System;

    public class TimeController : ITimeController
    {
        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        public DateTime GetCurrentUtcTime()
        {
            return DateTime.UtcNow;
        }
    }
}
