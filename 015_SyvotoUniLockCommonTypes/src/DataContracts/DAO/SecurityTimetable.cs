/*
 * Represents a timetable of security-level changes as a data contract on top of DomainBaseNote. It
 * holds a Guid, the special-day calendar settings required by ISpecialDayCalendarSetup, a list of
 * SecurityTimetableLevel entries and a list of TimetableException entries. The two lists are
 * created lazily, so their getters hand back a list even when construction or deserialization left
 * the backing field unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class SecurityTimetable : DomainBaseNote, ISpecialDayCalendarSetup
    {
        #region Constructor

        public SecurityTimetable()
            : base()
        {
            this.ObjectType = UniLockObjectType.SikkerhedsniveauTidstabel;
        }

        #endregion
        #region Members

        private List<SecurityTimetableLevel> m_SecurityLevels;
        private List<TimetableException> m_SecurityTimetableExceptions;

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
        public List<SecurityTimetableLevel> SecurityLevels
        {
            // The first read after construction, deserialization or a null assignment stores a new
            // empty list in m_SecurityLevels and returns it. Callers can therefore Add without a
            // null check, and later reads see the same list.
            get { return m_SecurityLevels ?? (m_SecurityLevels = new List<SecurityTimetableLevel>()); }
            set { m_SecurityLevels = value; }
        }

        [DataMember]
        public List<TimetableException> SecurityTimetableExceptions
        {
            // Lazy creation as for SecurityLevels: a null backing field is replaced by a new empty
            // list that is kept and returned.
            get { return m_SecurityTimetableExceptions ?? (m_SecurityTimetableExceptions = new List<TimetableException>()); }
            set { m_SecurityTimetableExceptions = value; }
        }

        #endregion
    }
}
