/*
 * Builds an ExceptionPeriodsContainer from exceptions that come either as database rows or as
 * import edits. Each Get overload first drops invalid entries, and for import edits also cancelled
 * ones. Update then has ExceptionsSorter filter, sort and cap them, stamps each with a rising
 * priority and the owner, and adds it to the container.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods
{
    public class ExceptionContainerFactory
    {
        private readonly ExceptionsSorter m_ExceptionSorter;

        public ExceptionContainerFactory()
        {
            // The sorter reads the clock through this TimeController, but only when
            // onlyValidExceptions asks it to drop periods that have already ended.
            m_ExceptionSorter = new ExceptionsSorter(new SharedLibrary.Time.TimeController());
        }

        public ExceptionPeriodsContainer Get(List<dbException> exceptions, long ownerOid, bool onlyValidExceptions, int maxNumberOfExceptions)
        {
            var exceptionContainer = new ExceptionPeriodsContainer(maxNumberOfExceptions);
            // This Where is lazy and runs when the sorter copies the sequence into a list.
            var validExceptions = exceptions.Where(e => e.IsValid());
            Update(exceptionContainer, ownerOid, maxNumberOfExceptions, onlyValidExceptions, validExceptions);

            return exceptionContainer;
        }

        public ExceptionPeriodsContainer Get(List<dbException> exceptions, long ownerOid, bool onlyValidExceptions = false)
        {
            // Passing -1 means no cap, because the sorter applies Take only when the limit is
            // above -1.
            return Get(exceptions, ownerOid, onlyValidExceptions, -1);
        }

        public ExceptionPeriodsContainer Get(List<ImportEditException> exceptions, long ownerOid, bool onlyValidExceptions, int maxNumberOfExceptions)
        {
            var exceptionContainer = new ExceptionPeriodsContainer(maxNumberOfExceptions);
            // Cancelled edits are skipped before the wrapped dbException is unpacked, and only
            // valid exceptions are kept.
            var validExceptions = exceptions.Where(e => !e.Cancelled && e.Exception.IsValid()).Select(e => e.Exception);
            Update(exceptionContainer, ownerOid, maxNumberOfExceptions, onlyValidExceptions, validExceptions);

            return exceptionContainer;
        }

        private void Update(ExceptionPeriodsContainer exceptionContainer, long ownerOid, int maxNumberOfExceptions, bool onlyValidExceptions, IEnumerable<dbException> validExceptions)
        {
            var sortedAppointments = m_ExceptionSorter.GetSortedAppointments(validExceptions, maxNumberOfExceptions, onlyValidExceptions);
            // Priority follows the sorted order: the earliest period gets 1, the next gets 2, and
            // so on.
            byte priority = 1;

            foreach (var appointment in sortedAppointments)
            {
                appointment.Priority = priority++;
                // Every appointment is tagged with the owner passed in, whatever it carried
                // before.
                appointment.OwnerOid = ownerOid;

                exceptionContainer.Add(appointment);
            }
        }
    }
}
