/*
 * Live timetable view that pairs a timetable record with its period records. The periods are
 * copied into a new list sorted by start day and then start time when the object is built, so
 * Periods is always in chronological order. OID is taken from the timetable record.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.TimeTable
{
    public class LDTimeTable : ITimeTable, IUniLockObject
    {
        readonly dbTidstabel m_Timetable;
        readonly List<dbTidsPeriode> m_TimetablePeriods;

        public LDTimeTable(dbTidstabel timetable, List<dbTidsPeriode> timetablePeriods)
        {
            m_Timetable = timetable;
            // Sorting happens once here; later changes to the caller's list are not reflected in
            // Periods.
            m_TimetablePeriods = SortTimePeriods(timetablePeriods);
        }

        public List<dbTidsPeriode> Periods
        {
            get { return m_TimetablePeriods; }
        }

        public dbTidstabel Tidstabel
        {
            get { return m_Timetable; }
        }

        public long OID
        {
            get { return m_Timetable.OID; }
        }

        /// <summary>
        /// Returns null for a null input, so Periods can be null. Example: periods (day 2, 08:00),
        /// (day 1, 12:00), (day 1, 07:00) come out as day 1 07:00, day 1 12:00, day 2 08:00.
        /// OrderBy is stable, so periods with equal day and time keep their input order.
        /// </summary>
        private List<dbTidsPeriode> SortTimePeriods(List<dbTidsPeriode> timePeriods)
        {
            List<dbTidsPeriode> sortedTimeTablePeriods = null;

            if (timePeriods != null)
            {
                sortedTimeTablePeriods = timePeriods
                    .OrderBy(tp => tp.StartDag)
                    .ThenBy(tp => tp.StartTid)
                    .ToList();
            }

            return sortedTimeTablePeriods;
        }
    }
}
