/*
 * Orders exceptions by start and then by end. It can keep only those not yet ended, and it can cap
 * how many are returned.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods
{
    public class ExceptionsSorter
    {

        private readonly ITimeController m_TimeController;

        public ExceptionsSorter(ITimeController timeController)
        {
            m_TimeController = timeController;
        }

        public List<dbException> GetSortedAppointments(IEnumerable<dbException> appointments, int maxNumberOfExceptions, bool onlyValidExceptions)
        {
            // Copying into a list runs a lazy input query once, and the later steps work on this
            // copy.
            var sortedAppointments = new List<dbException>(appointments);

            if (onlyValidExceptions)
            {
                // Keeps periods whose end is strictly after the current time, so one ending
                // exactly now is dropped. The current time is read again for each item.
                sortedAppointments =
                    sortedAppointments.Where(x => x.PeriodEnd > m_TimeController.GetCurrentTime()).ToList();
            }

            // Periods (8-9), (9-12) and (9-10) come out as (8-9), (9-10), (9-12).
            sortedAppointments = sortedAppointments.OrderBy(x => x.PeriodBegin).ThenBy(x => x.PeriodEnd).ToList();

            // A limit of -1 or below keeps everything, and a limit of 0 returns an empty list.
            if (maxNumberOfExceptions > -1)
            {
                sortedAppointments = sortedAppointments.Take(maxNumberOfExceptions).ToList();
            }

            return sortedAppointments;
        }
    }
}
