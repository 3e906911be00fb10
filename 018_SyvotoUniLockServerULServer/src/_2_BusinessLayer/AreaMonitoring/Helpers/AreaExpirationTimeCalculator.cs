/*
 * Computes when a person's stay in an area expires, stores it on the relation event and reports
 * whether the stored value changed. The license decides the rule. With the area-expiration-time
 * right, post areas with maximum stay enabled expire at the calendar period end after the event
 * plus the configured extra time. Without that right, every post area expires ten minutes after
 * the event. All other cases get no expiration. The bulk method walks every person's relations and
 * collects the people whose value moved.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public class AreaExpirationTimeCalculator : IAreaExpirationTimeCalculator
    {
        private readonly ICalendarCalculator m_CalendarCalculator;

        public AreaExpirationTimeCalculator(ICalendarCalculator calendarCalculator)
        {
            m_CalendarCalculator = calendarCalculator ?? throw new ArgumentNullException(nameof(calendarCalculator));
        }
        
        public List<LDAreaMonitoringPerson> UpdateStayExpirationTimeForAllRelation(ModelContainer model)
        {
            List<LDAreaMonitoringPerson> changedPeople = new List<LDAreaMonitoringPerson>();

            foreach (LDAreaMonitoringPerson person in model.PersonDictionary.Values)
            {
                foreach (LDAreaRelationEvent relationEvent in person.AreaRelations.Values)
                {
                    // Relations whose area is not in the configuration set are skipped and keep
                    // their current expiration.
                    if (model.AreaConfigurations.TryGetValue(relationEvent.AreaOID, out var area))
                    {
                        if (UpdateStayExpirationTimeForRelation(area, relationEvent))
                        {
                            // A person is added once per changed relation, so the list can hold
                            // the same person more than once.
                            changedPeople.Add(person);
                        }
                    }
                }
            }

            return changedPeople;
        }

        public bool UpdateStayExpirationTimeForRelation(AreaConfigurationModel area, LDAreaRelationEvent relationEvent)
        {
            var oldStayExpirationTime = relationEvent.StayExpirationTime;

            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.AreaExpirationTime, false))
            {
                switch (area.LdAreaTypeEnum)
                {
                    case LDAreaTypeEnum.PostArea when area.AreaConfiguration.MaximumStayTimeEnabled:
                        // Example: an event at 08:00 with a calendar period ending at 17:00 and a
                        // MaximumStayTime of 18,000,000,000 ticks (30 minutes) gives 17:30.
                        var periodEndTime = m_CalendarCalculator.CalculatePeriodEndTime(relationEvent.EventTime, area.AreaConfiguration.MaximumStayTimeTable_OID);
                        var additionalTime = TimeSpan.FromTicks(area.AreaConfiguration.MaximumStayTime);
                        relationEvent.StayExpirationTime = periodEndTime.Add(additionalTime);
                        break;
                    default:
                        relationEvent.StayExpirationTime = null;
                        break;
                }
            }
            else
            {
                switch (area.LdAreaTypeEnum)
                {
                    case LDAreaTypeEnum.PostArea:
                        relationEvent.StayExpirationTime = relationEvent.EventTime.AddMinutes(10);
                        break;
                    default:
                        relationEvent.StayExpirationTime = null;
                        break;
                }
            }

            // A null value both before and after counts as unchanged.
            return oldStayExpirationTime != relationEvent.StayExpirationTime;
        }
    }
}
