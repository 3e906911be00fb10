/*
 * Describes one scheduled switch to a security level: the owning security timetable's OID, a
 * weekday, a time and the level to apply. New instances default to Monday, DateTime.MinValue and
 * Level_22. ValueEquals compares the schedule content only, leaving out identifiers and the date
 * part of Time.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class SecurityTimetableLevel : DomainBase
    {
        #region Constructor

        public SecurityTimetableLevel()
            : base()
        {
            this.ObjectType = UniLockObjectType.SikkerhedsniveauSkift;
            this.Day = CalendarPeriodType.Monday;
            this.Time = DateTime.MinValue;
            this.SecurityLevel = SecurityLevelType.Level_22;
        }

        #endregion
        #region Properties
        [DataMember]
        public long SecurityTimetableOid
        {
            get;
            set;
        }
        [DataMember]
        public CalendarPeriodType Day
        {
            get;
            set;
        }
        /// <summary>
        /// Only the time of day matters to ValueEquals; the date part is never compared.
        /// </summary>
        [DataMember]
        public DateTime Time
        {
            get;
            set;
        }
        [DataMember]
        public SecurityLevelType SecurityLevel
        {
            get;
            set;
        }


        #endregion
        #region Methods
        /// <summary>
        /// Returns false for null. Otherwise it compares Day, Time.TimeOfDay and SecurityLevel, and
        /// ignores SecurityTimetableOid and the date. For example, two Monday entries at 08:00 with
        /// the same level are equal even if their Time values carry different dates.
        /// </summary>
        public bool ValueEquals(SecurityTimetableLevel other)
        {
            if (other == null)
                return false;

            if (this.Day != other.Day ||
                this.Time.TimeOfDay != other.Time.TimeOfDay ||
                this.SecurityLevel != other.SecurityLevel)
                return false;

            return true;
        }
        #endregion
    }
}
