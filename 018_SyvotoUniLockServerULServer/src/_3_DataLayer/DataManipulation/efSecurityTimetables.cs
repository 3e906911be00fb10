/*
 * Entity Framework 6 entity for a security timetable under a long OID and a Guid, with a name,
 * timestamps, a note and an optional special day calendar. It owns exceptions, levels and
 * exception periods and holds a KPunkter collection of efControlPoints.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efSecurityTimetables
    {
        /// <summary>
        /// Starts all five collections as empty HashSets, so children can be added to a new
        /// timetable before saving.
        /// </summary>
        public efSecurityTimetables()
        {
            this.SecurityTimetableExceptions = new HashSet<efSecurityTimetableExceptions>();
            this.SecurityTimetableExceptions1 = new HashSet<efSecurityTimetableExceptions>();
            this.SecurityTimetableLevels = new HashSet<efSecurityTimetableLevels>();
            this.SecurityTimetableExceptionPeriods = new HashSet<efSecurityTimetableExceptionPeriods>();
            this.KPunkter = new HashSet<efControlPoints>();
        }
    
        public long OID { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string Note { get; set; }
        public System.Guid Guid { get; set; }
        /// <summary>
        /// A flag kept apart from SpecialDayCalendar_OID, so a calendar can stay linked while the
        /// flag is false or null.
        /// </summary>
        public Nullable<bool> UseSpecialDayCalendar { get; set; }
        /// <summary>
        /// A long?, the same type as efSpecialDayCalendars.OID, and sits next to the
        /// SpecialDayCalendars navigation.
        /// </summary>
        public Nullable<long> SpecialDayCalendar_OID { get; set; }
    
        public virtual efSpecialDayCalendars SpecialDayCalendars { get; set; }
        public virtual ICollection<efSecurityTimetableExceptions> SecurityTimetableExceptions { get; set; }
        /// <summary>
        /// A second collection of efSecurityTimetableExceptions. That class carries two timetable
        /// references, SecurityTimetable_OID and OtherSecurityTimetable_OID, and two navigations
        /// back to this type.
        /// </summary>
        public virtual ICollection<efSecurityTimetableExceptions> SecurityTimetableExceptions1 { get; set; }
        public virtual ICollection<efSecurityTimetableLevels> SecurityTimetableLevels { get; set; }
        public virtual ICollection<efSecurityTimetableExceptionPeriods> SecurityTimetableExceptionPeriods { get; set; }
        public virtual ICollection<efControlPoints> KPunkter { get; set; }
    }
}
