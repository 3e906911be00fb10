/*
 * Entity Framework 6 entity for one exception period of a security timetable: a Name, an optional
 * BeginTime and EndTime, and two priorities.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efSecurityTimetableExceptionPeriods
    {
        /// <summary>
        /// A long, the same type as efSecurityTimetables.OID.
        /// </summary>
        public long SecurityTimetable_OID { get; set; }
        /// <summary>
        /// ExceptionPriority and Priority are both plain ints, so each reads 0 until set.
        /// </summary>
        public int ExceptionPriority { get; set; }
        public int Priority { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> BeginTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
    
        public virtual efSecurityTimetables SecurityTimetables { get; set; }
    }
}
