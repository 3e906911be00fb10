/*
 * Builds a fixed table once, in the static constructor, that maps each special timetable to a pair
 * of a number and a display name. The read-only property hands out that same dictionary.
 */
#region using statements

using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion using statements

namespace Syvoto.UniLock.Common.Types
{
    public static class Dictionaries
    {
        #region constants/static

        private static readonly Dictionary<SpecialTimetables, KeyValuePair<long, string>> TimetableSpecialnames;

        static Dictionaries()
        {
            TimetableSpecialnames = new Dictionary<SpecialTimetables, KeyValuePair<long, string>>
            {
                { SpecialTimetables.AlwaysTimetable, new KeyValuePair<long, string>(1, "<Altid>") },
                { SpecialTimetables.NeverTimetable, new KeyValuePair<long, string>(1, "<Aldrig>") },
                { SpecialTimetables.NoneTimetable, new KeyValuePair<long, string>(1, "<Ingen>") }
            };
        }

        /// <summary>
        /// Returns the shared instance itself, so entries a caller adds or removes are seen by
        /// every other caller.
        /// </summary>
        public static Dictionary<SpecialTimetables, KeyValuePair<long, string>> SpecialTimeTables
        {
            get { return TimetableSpecialnames; }
        }

        #endregion constants/static
    } // class
} // namespace
