/*
 * Works out when a person's stay in an area expires and stores that time on each person-to-area
 * relation held in the shared model container. UpdateStayExpirationTimeForAllRelations walks every
 * person and each of their area relations, finds the matching area configuration and passes both
 * to UpdateStayExpirationTime, which rewrites the relation's StayExpirationTime in place. When the
 * licence grants the right, the start point comes from a calendar calculator, built once from the
 * model's special-day calendar, shared exception periods and time tables. The caller gets back the
 * persons whose expiration time changed.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    internal class ExpirationTimeCalculator
    {
        #region Fields

        private CalendarCalculator m_CalendarCalculator;
        private ModelContainer m_model;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The calendar calculator is built once here from the collection objects the model holds
        /// at construction, so it keeps working from those same objects.
        /// </summary>
        public ExpirationTimeCalculator(ModelContainer model)
        {
            m_model = model;
            m_CalendarCalculator = new CalendarCalculator(m_model.SpecialDayCalendar, m_model.SharedExceptionPeriods, m_model.TimeTables);
        }

        #endregion Constructors

        #region PublicMethods

        /// <summary>
        /// A person is added once for each changed relation, so someone with two changed relations
        /// appears twice in the list. A relation whose AreaOID has no entry in AreaConfigurations
        /// is skipped and keeps its old expiration, because the &amp;&amp; stops before the update
        /// call.
        /// </summary>
        public List<LDAreaMonitoringPerson> UpdateStayExpirationTimeForAllRelations()
        {
            List<LDAreaMonitoringPerson> updatedPersons = new List<LDAreaMonitoringPerson>();
            foreach (var person in m_model.PersonDictionary.Values)
            {
                foreach (var areaRelation in person.AreaRelations.Values)
                {
                    if (m_model.AreaConfigurations.TryGetValue(areaRelation.AreaOID, out AreaConfigurationModel areaConfig)
                        && UpdateStayExpirationTime(areaConfig, areaRelation))

                    {
                        updatedPersons.Add(person);
                    }
                }
            }

            return updatedPersons;
        }

        /// <summary>
        /// Overwrites relationEvent.StayExpirationTime and returns true only when the new value
        /// differs from the old one, so callers can tell whether anything needs publishing.
        /// </summary>
        public bool UpdateStayExpirationTime(AreaConfigurationModel area, LDAreaRelationEvent relationEvent)
        {
            DateTime? oldValue = relationEvent.StayExpirationTime;

            // With the licence right, only APB node areas that have maximum stay enabled get an
            // expiration time. Every other area has it cleared to null.
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.APBmax, false))
            {
                if (area.LdAreaTypeEnum == LDAreaTypeEnum.APBNodeArea &&
                    area.AreaConfiguraion.MaximumStayTimeEnabled)
                {
                    // The container stays null when the area names no maximum-stay time table or
                    // when the OID is not in TimeTables. The calculator then gets null in place of
                    // a table.
                    TimeTableContainer timeTableContainer = null;
                    
                    if (area.AreaConfiguraion.MaximumStayTimeTable_OID != null &&
                        m_model.TimeTables.ContainsKey(area.AreaConfiguraion.MaximumStayTimeTable_OID.Value))
                    {
                        timeTableContainer = m_model.TimeTables[area.AreaConfiguraion.MaximumStayTimeTable_OID.Value];
                    }
                    var periodEnd = m_CalendarCalculator.CalculatePeriodEndTime(relationEvent.EventTime, timeTableContainer);
                    // MaximumStayTime is read as a tick count. For example, 36,000,000,000 ticks
                    // is one hour, so a period end of 17:00 gives an expiration of 18:00.
                    TimeSpan maximumTimeSpan = TimeSpan.FromTicks(area.AreaConfiguraion.MaximumStayTime);
                    relationEvent.StayExpirationTime = periodEnd.Add(maximumTimeSpan);
                }
                else
                {
                    relationEvent.StayExpirationTime = null;
                }
            }
            else if (area.LdAreaTypeEnum == LDAreaTypeEnum.APBNodeArea)
            {
                // Without the licence right, an APB node area gets a fixed limit of ten minutes
                // after the event. An event at 08:00 expires at 08:10, whatever the area
                // configuration says.
                relationEvent.StayExpirationTime = (relationEvent.EventTime).AddMinutes(10d);
            }
            else
            {
                relationEvent.StayExpirationTime = null;
            }

            // The comparison uses lifted nullable equality, so two nulls count as unchanged and a
            // change from null to a time counts as changed.
            return oldValue != relationEvent.StayExpirationTime;
        }

        #endregion PublicMethods
    }
}
