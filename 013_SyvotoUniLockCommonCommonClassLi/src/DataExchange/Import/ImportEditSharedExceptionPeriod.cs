/*
 * Gathers imported exception periods under their shared exception period ids and rebuilds each
 * shared period's exception container from them. The AddPeriod overloads fill a caller-owned
 * dictionary that maps each id to a list of entries. GetPeriod builds those entries, shortening
 * text and filling in missing bounds. For each dictionary entry, UpdateExceptionContainer can
 * first merge in the periods already stored on the shared period. It then replaces the container
 * with one from the factory, which receives the limits given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class ImportEditSharedExceptionPeriod : IImportEditSharedExceptionPeriod
    {
        private readonly int m_MaxNumberOfPeriods;
        private readonly bool m_OnlyValidPeriods;
        private readonly bool m_PreserveExistingPeriods;
        private readonly ExceptionContainerFactory m_PeriodContainerFactory;

        public ImportEditSharedExceptionPeriod(int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods)
        {
            m_MaxNumberOfPeriods = maxNumberOfPeriods;
            m_OnlyValidPeriods = onlyValidPeriods;
            m_PreserveExistingPeriods = preserveExistingPeriods;
            m_PeriodContainerFactory = new ExceptionContainerFactory();
        }

        public void AddPeriod(Dictionary<long, List<ImportEditException>> periods, List<long> sharedExceptionPeriodOids, ImportEditException period)
        {
            foreach (var sharedExceptionPeriodOid in sharedExceptionPeriodOids)
                AddPeriod(periods, sharedExceptionPeriodOid, period);
        }
        /// <summary>
        /// A null period still stores an empty list under the id, so that id still reaches
        /// UpdateExceptionContainer. The closing assignment is needed because a newly created list
        /// is not yet in the dictionary.
        /// </summary>
        public void AddPeriod(Dictionary<long, List<ImportEditException>> periods, long sharedExceptionPeriodOid, ImportEditException period)
        {
            List<ImportEditException> exceptions;
            if (!periods.TryGetValue(sharedExceptionPeriodOid, out exceptions))
                exceptions = new List<ImportEditException>();
            if (period != null)
                exceptions.Add(period);
            periods[sharedExceptionPeriodOid] = exceptions;
        }

        public void UpdateExceptionContainer(dbSharedExceptionPeriod sharedExceptionPeriod, KeyValuePair<long, List<ImportEditException>> periods)
        {
            // Merging must run before the factory call because the factory builds the new
            // container only from the list it is given. The old container is discarded after this.
            if (m_PreserveExistingPeriods)
                PreserveExistingPeriods(sharedExceptionPeriod, periods.Value);
            sharedExceptionPeriod.ExceptionContainer = m_PeriodContainerFactory.Get(periods.Value, periods.Key, m_OnlyValidPeriods, m_MaxNumberOfPeriods);
        }
        public ImportEditException GetPeriod(bool cancelled, string periodName, DateTime? periodBegin, DateTime? periodEnd, string identification = null)
        {
            // Name and identification are cut to at most 50 characters, so a 60-character name
            // keeps its first 50. An empty identification becomes null. A missing begin becomes
            // DatetimeExtensions.MinValueDB and a missing end becomes MaxValueDB.
            return new ImportEditException(cancelled, new dbException
            {
                PeriodName = periodName?.Substring(0, Math.Min(50, periodName.Length)),
                PeriodBegin = periodBegin ?? DatetimeExtensions.MinValueDB,
                PeriodEnd = periodEnd ?? DatetimeExtensions.MaxValueDB,
                Identification = string.IsNullOrEmpty(identification) ? null : identification.Substring(0, Math.Min(50, identification.Length))
            });
        }

        /// <summary>
        /// Adds stored periods that the import does not replace to the imported list, in place,
        /// each marked as not cancelled. A stored period with an identification is kept unless an
        /// imported identified period has the same identification. A stored period without one is
        /// kept only if no imported unidentified period shares its begin or its end. For example, a
        /// stored 1–10 Jan is dropped by an imported 1–5 Jan. Added periods join the list while the
        /// loop runs, so later stored periods are also compared against them.
        /// </summary>
        private static void PreserveExistingPeriods(dbSharedExceptionPeriod sharedExceptionPeriod, List<ImportEditException> periods)
        {
            foreach (var period in sharedExceptionPeriod.ExceptionContainer.Elements)
            {
                if (string.IsNullOrEmpty(period.Identification))
                {
                    if (periods.Where(p => string.IsNullOrEmpty(p.Exception.Identification))
                        .All(p => p.Exception.PeriodBegin != period.PeriodBegin && p.Exception.PeriodEnd != period.PeriodEnd))
                        periods.Add(new ImportEditException(cancelled: false, exception: period));
                }
                else
                {
                    if (periods.Where(p => !string.IsNullOrEmpty(p.Exception.Identification))
                        .All(p => p.Exception.Identification != period.Identification))
                        periods.Add(new ImportEditException(cancelled: false, exception: period));
                }
            }
        }
    }
}
