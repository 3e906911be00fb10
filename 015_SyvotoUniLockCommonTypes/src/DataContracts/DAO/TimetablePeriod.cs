/*
 * Describes one period of a weekly timetable, from a begin day and time to an end day and time,
 * and links it to its timetable through TimetableOid. New instances start on Monday, with both
 * times taken from the current clock. ValueEquals compares periods by days and time of day only.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class TimetablePeriod : DomainBase
    {
        public TimetablePeriod()
            : base()
        {
            this.ObjectType = UniLockObjectType.TidsPeriode;
            this.BeginDay = CalendarPeriodType.Monday;
            // DateTime.Now is read once for BeginTime and again for EndTime, so the two can differ
            // by a few ticks. They start almost equal until edited.
            this.BeginTime = DateTime.Now;
            this.EndDay = CalendarPeriodType.Monday;
            this.EndTime = DateTime.Now;
        }

        #region Properties
        [DataMember]
        public long TimetableOid
        {
            get;
            set;
        }

        [DataMember]
        public CalendarPeriodType BeginDay
        {
            get;
            set;
        }

        [DataMember]
        public DateTime BeginTime
        {
            get;
            set;
        }

        [DataMember]
        public CalendarPeriodType EndDay
        {
            get;
            set;
        }
        [DataMember]
        public DateTime EndTime
        {
            get;
            set;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Returns false for null. Otherwise two periods match when BeginDay, EndDay and the time
        /// of day of BeginTime and EndTime all agree. Dates and TimetableOid are ignored, so Monday
        /// 07:00 to Friday 16:00 created on different dates compares equal.
        /// </summary>
        public bool ValueEquals(TimetablePeriod other)
        {
            if (other == null)
                return false;

            if (this.BeginDay != other.BeginDay ||
                this.BeginTime.TimeOfDay != other.BeginTime.TimeOfDay ||
                this.EndDay != other.EndDay ||
                this.EndTime.TimeOfDay != other.EndTime.TimeOfDay)
                return false;

            return true;
        }
        #endregion
    }
}
