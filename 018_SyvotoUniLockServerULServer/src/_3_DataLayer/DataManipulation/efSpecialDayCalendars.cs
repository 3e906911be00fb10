/*
 * Entity Framework 6 entity for a special day calendar under a long OID and a Guid, with a name,
 * timestamps and a note. It owns its periods and period types. It also has collections of
 * efTimetables and efSecurityTimetables, and efSecurityTimetables refers back through
 * SpecialDayCalendar_OID.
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

    public partial class efSpecialDayCalendars
    {
        /// <summary>
        /// Starts all four collections as empty HashSets, so a new calendar can take periods, types
        /// and timetables before saving.
        /// </summary>
        public efSpecialDayCalendars()
        {
            this.SpecialDayCalendarPeriods = new HashSet<efSpecialDayCalendarPeriods>();
            this.SpecialDayCalendarPeriodTypes = new HashSet<efSpecialDayCalendarPeriodTypes>();
            this.Timetables = new HashSet<efTimetables>();
            this.SecurityTimetables = new HashSet<efSecurityTimetables>();
        }
    
        /// <summary>
        /// A long, the type held in SpecialDayCalendar_OID by efSecurityTimetables,
        /// efSpecialDayCalendarPeriods and efSpecialDayCalendarPeriodTypes.
        /// </summary>
        public long OID { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string Note { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual ICollection<efSpecialDayCalendarPeriods> SpecialDayCalendarPeriods { get; set; }
        public virtual ICollection<efSpecialDayCalendarPeriodTypes> SpecialDayCalendarPeriodTypes { get; set; }
        public virtual ICollection<efTimetables> Timetables { get; set; }
        public virtual ICollection<efSecurityTimetables> SecurityTimetables { get; set; }
    }
}
