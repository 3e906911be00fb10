using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    /// <summary>
    /// Turns booking events into exception periods for each admittance unit's shared exception
    /// periods.
    /// </summary>
    public class ImportEditSharedExceptionPeriodConventus : ImportEditSharedExceptionPeriodSpecial<ImportDriverSetupConventus, List<ConventusJsonEventBase>>
    {
        #region Private members

        private readonly IDataCacheConventus m_DataCache;
        private readonly ImportConventusJsonUtils m_JsonUtils;

        #endregion

        #region Constructors & Finalizers

        public ImportEditSharedExceptionPeriodConventus(ImportDriverSetupConventus importDriverSetup, IDataCacheConventus dataCache, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods)
            : base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
        {
            m_DataCache = dataCache;
            m_JsonUtils = new ImportConventusJsonUtils();
        }

        #endregion

        #region ImportEditSharedExceptionPeriodSpecial members

        /// <summary>
        /// Result is keyed by shared exception OID; events with no parsable booking data, or that
        /// fail the checks below, add nothing.
        /// </summary>
        public override Dictionary<long, List<ImportEditException>> GetValidPeriods(List<ConventusJsonEventBase> jsonEvents)
        {
            Dictionary<long, List<ImportEditException>> result = new Dictionary<long, List<ImportEditException>>();

            foreach (ConventusJsonEventBase jsonEvent in jsonEvents)
            {
                bool isAbsolute = false;
                DateTime? startTime = null;
                DateTime? endTime = null;
                string weekCodes = null;
                string periodText = null;

                if (m_JsonUtils.GetBookingData(jsonEvent as ConventusJsonBookingBase, ref isAbsolute, ref startTime, ref endTime, ref weekCodes, ref periodText))
                {
                    // Non-absolute periods are accepted only for events without keys and with both
                    // start and end set; absolute periods are accepted always.
                    if ((!m_JsonUtils.GetKeys(jsonEvent).Any() && startTime.HasValue && endTime.HasValue) || isAbsolute)
                    {
                        // An absolute period with a missing bound runs to the database min or max
                        // date.
                        DateTime startAbsolute = startTime ?? DatetimeExtensions.MinValueDB;
                        DateTime endAbsolute = endTime ?? DatetimeExtensions.MaxValueDB;

                        foreach (ConventusJsonUnit unit in m_DataCache.GetUnits(jsonEvent))
                        {
                            int unitId;
                            // Units whose Id cannot be read as an int are skipped.
                            if (ObjectUtils.GetProperty<ConventusJsonUnit, int>(out unitId, unit, "Id", null))
                            {
                                List<long> sharedExceptionOids = GetSharedExceptionOids(unitId.ToString());
                                AddPeriod(result, sharedExceptionOids, isAbsolute, startAbsolute, endAbsolute, weekCodes, periodText);
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Matches a unit by ResourceId as text; a missing setup or unit gives an empty list, so
        /// nothing is added for it.
        /// </summary>
        private List<long> GetSharedExceptionOids(string resourceId)
        {
            return m_ImportDriverSetup?.AdmittanceUnits.Values.FirstOrDefault(r => r.ResourceId == resourceId)?.SharedExceptionPeriods.Select(s => s.OID).ToList() ?? new List<long>();
        }

        #endregion
    }
}
