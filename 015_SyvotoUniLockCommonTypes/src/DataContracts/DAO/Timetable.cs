/*
 * Represents a weekly access timetable as a data contract on top of DomainBaseNote. It holds a
 * Guid, the special-day calendar settings required by ISpecialDayCalendarSetup, a list of
 * TimetablePeriod entries and a list of TimetableException entries. Both lists are created lazily,
 * so their getters hand back a list even when the backing field is unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class Timetable : DomainBaseNote, ISpecialDayCalendarSetup
    {
        #region Constructor

        public Timetable()
            : base()
        {
            this.ObjectType = UniLockObjectType.Tidstabel;
        }

        #endregion
        #region Members

        private List<TimetablePeriod> m_TimePeriods;
        private List<TimetableException> m_TimetableExceptions;

        #endregion

        #region Properties

        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public bool UseSpecialDayCalendar
        {
            get;
            set;
        }
        [DataMember]
        public long SpecialDayCalendarOid
        {
            get;
            set;
        }

        [DataMember]
        public List<TimetablePeriod> TimePeriods
        {
            // A null m_TimePeriods, whether after construction, deserialization or a null
            // assignment, is replaced on read by a new empty list that is kept and returned.
            get { return m_TimePeriods ?? (m_TimePeriods = new List<TimetablePeriod>()); }
            set { m_TimePeriods = value; }
        }

        [DataMember]
        public List<TimetableException> TimetableExceptions
        {
            // The same lazy creation applies to the exceptions list.
            get { return m_TimetableExceptions ?? (m_TimetableExceptions = new List<TimetableException>()); }
            set { m_TimetableExceptions = value; }
        }

        #endregion
    }
}
