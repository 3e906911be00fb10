/*
 * Collects time periods from Conventus bookings that carry no keys and groups them for the shared
 * exception periods of the admittance units those bookings use. GetValidPeriods walks each event
 * and asks the data cache which units the event covers. It reads each booking's data and unit id
 * through the JSON helper. It then maps the unit id to shared exception period OIDs through the
 * driver setup's admittance unit whose ResourceId matches. The base class's GetPeriod and
 * AddPeriod turn each booking into an entry in the returned dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public class ImportEditSharedExceptionPeriodConventus : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupConventus, List<ConventusJsonEventBase>>
    {
        #region Private members

        private readonly IDataCacheConventus m_DataCache;
        private readonly ImportConventusJsonUtils m_JsonUtils;

        #endregion

        #region Constructors & Finalizers

        /// <summary>
        /// The three period flags and the limit go to the base class unchanged, and each instance
        /// creates its own JSON helper.
        /// </summary>
        public ImportEditSharedExceptionPeriodConventus(ImportDriverSetupConventus importDriverSetup, IDataCacheConventus dataCache, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods)
            : base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
        {
            m_DataCache = dataCache;
            m_JsonUtils = new ImportConventusJsonUtils();
        }

        #endregion

        #region ImportEditSharedExceptionPeriodSpecial members

        public override Dictionary<long, List<ImportEditException>> GetValidPeriods(List<ConventusJsonEventBase> jsonEvents)
        {
            Dictionary<long, List<ImportEditException>> result = new Dictionary<long, List<ImportEditException>>();

            foreach (ConventusJsonEventBase jsonEvent in jsonEvents)
            {
                // Bookings without keys go to the admittance units' shared exception periods; a
                // booking with keys gives its period to the person holding them.
                var jsonBooking = jsonEvent as ConventusJsonBookingBase;
                // Events that are not bookings are skipped as well.
                if ((jsonBooking == null) || m_JsonUtils.GetKeys(jsonEvent).Any())
                {
                    continue;
                }

                foreach (ConventusJsonUnit unit in m_DataCache.GetUnits(jsonEvent))
                {
                    // Units whose Id cannot be read, and bookings without both times that are not
                    // cancellations, are skipped.
                    if (m_JsonUtils.GetBookingData(out var cancelled, out var periodBegin, out var periodEnd, out var periodName, out var periodId, jsonBooking, unit)
                        && (cancelled || (periodBegin.HasValue && periodEnd.HasValue))
                        && m_JsonUtils.GetUnitId(out var unitId, unit))
                    {
                        // The numeric unit id is matched as a string. For example, unit Id 42
                        // matches an admittance unit whose ResourceId is "42".
                        List<long> sharedExceptionOids = GetSharedExceptionOids(unitId.ToString());
                        // A cancelled booking passes the check even without begin and end times,
                        // and GetPeriod receives the cancelled flag together with those times.
                        AddPeriod(result, sharedExceptionOids, GetPeriod(cancelled, periodName, periodBegin, periodEnd, periodId));
                    }
                }
            }

            // When no event yields a period, an empty dictionary is returned, not null.
            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns an empty list when there is no driver setup or when no admittance unit has this
        /// ResourceId. When several units match, only the first one's periods are used.
        /// </summary>
        private List<long> GetSharedExceptionOids(string resourceId)
        {
            return ImportDriverSetup?.AdmittanceUnits.Values.FirstOrDefault(r => r.ResourceId == resourceId)?.SharedExceptionPeriods.Select(s => s.OID).ToList() ?? new List<long>();
        }

        #endregion
    }
}
