/*
 * Caches special-day-calendar period types per calendar id. GetAll and Get load a calendar lazily
 * through the data manipulation handler on first use. When the handler returns none, the defaults
 * from SpecialDayCalendarsUtils are stored instead.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class PeriodTypes
    {
        private readonly IDataManipulationHandler m_DataManipulationHandler;
        private readonly Dictionary<long, List<SpecialDayCalendarPeriodType>> m_PeriodTypes;

        public PeriodTypes(IDataManipulationHandler dataManipulationHandler)
        {
            m_DataManipulationHandler = dataManipulationHandler;
            m_PeriodTypes = new Dictionary<long, List<SpecialDayCalendarPeriodType>>();
        }

        public void Load(long specialDayCalendarId)
        {
            List<SpecialDayCalendarPeriodType> periodTypes;
            LoadFromDatabase(specialDayCalendarId, out periodTypes);
            if (!periodTypes.Any())
                periodTypes = SpecialDayCalendarsUtils.GetDefaultPeriodTypes();
            // Overwrites any earlier entry, so calling Load again refreshes that calendar's cache.
            m_PeriodTypes[specialDayCalendarId] = periodTypes;
        }

        /// <summary>
        /// Returns the cached list instance itself, so changes made by the caller alter the cache.
        /// </summary>
        public List<SpecialDayCalendarPeriodType> GetAll(long specialDayCalendarId)
        {
            return GetPeriodTypes(specialDayCalendarId);
        }

        public SpecialDayCalendarPeriodType Get(long specialDayCalendarId, System.Func<SpecialDayCalendarPeriodType, bool> predicate)
        {
            // Yields the default value when no period type matches the predicate.
            return GetPeriodTypes(specialDayCalendarId).FirstOrDefault(predicate);
        }

        private void LoadFromDatabase(long specialDayCalendarId, out List<SpecialDayCalendarPeriodType> periodTypes)
        {
            m_DataManipulationHandler.SpecialDayCalendar.LoadPeriodTypes(specialDayCalendarId, out periodTypes);
        }

        private List<SpecialDayCalendarPeriodType> GetPeriodTypes(long specialDayCalendarId)
        {
            // A calendar is loaded again whenever its cached list is missing or empty, so an empty
            // result is re-queried on every call.
            if (!Any(specialDayCalendarId))
                Load(specialDayCalendarId);
            return m_PeriodTypes[specialDayCalendarId];
        }

        private bool Any(long specialDayCalendarId)
        {
            return m_PeriodTypes != null && m_PeriodTypes.Any() && m_PeriodTypes.ContainsKey(specialDayCalendarId) && m_PeriodTypes[specialDayCalendarId].Any();
        }
    }
}
