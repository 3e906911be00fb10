/*
 * Entity for a timetable: name, timestamps, note, a Guid and an optional special day calendar. It
 * holds collections of its periods, exception periods and exceptions, and of the group and person
 * door access rights that use it.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    using System.Collections.Generic;
    
    public class efTimetables
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so a new timetable can take periods and
        /// exceptions before it is saved.
        /// </summary>
        public efTimetables()
        {
            TimetablePeriods = new HashSet<efTimetablePeriods>();
            TimetableExceptionPeriods = new HashSet<efTimetableExceptionPeriods>();
            TimetableExceptions = new HashSet<efTimetableExceptions>();
            TimetableExceptions1 = new HashSet<efTimetableExceptions>();
            GroupDoorAccessRights = new HashSet<efGroupDoorAccessRights>();
            PersonDoorAccessRights = new HashSet<efPersonDoorAccessRights>();
        }
    
        public long OID { get; set; }
        public string Name { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }
        public string Note { get; set; }
        public Guid Guid { get; set; }
        /// <summary>
        /// UseSpecialDayCalendar and SpecialDayCalendar_OID are both nullable, and nothing in this
        /// class ties one to the other.
        /// </summary>
        public bool? UseSpecialDayCalendar { get; set; }
        public long? SpecialDayCalendar_OID { get; set; }
    
        public virtual efSpecialDayCalendars SpecialDayCalendars { get; set; }
        public virtual ICollection<efTimetablePeriods> TimetablePeriods { get; set; }
        public virtual ICollection<efTimetableExceptionPeriods> TimetableExceptionPeriods { get; set; }
        /// <summary>
        /// Two exception collections exist because efTimetableExceptions has two navigations to
        /// this type.
        /// </summary>
        public virtual ICollection<efTimetableExceptions> TimetableExceptions { get; set; }
        public virtual ICollection<efTimetableExceptions> TimetableExceptions1 { get; set; }
        public virtual ICollection<efGroupDoorAccessRights> GroupDoorAccessRights { get; set; }
        public virtual ICollection<efPersonDoorAccessRights> PersonDoorAccessRights { get; set; }
    }
}
