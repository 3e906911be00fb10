/*
 * Entity Framework 6 entity for one exception of a security timetable. It holds a Priority, an
 * Active flag, a Name, an optional function type and value, and optional links to another
 * timetable and to a shared exception.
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

    public partial class efSecurityTimetableExceptions
    {
        public long SecurityTimetable_OID { get; set; }
        public int Priority { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public Nullable<int> FunctionType { get; set; }
        public Nullable<int> FunctionValue { get; set; }
        /// <summary>
        /// A second long reference of the timetable OID type besides SecurityTimetable_OID; the
        /// class also has two navigations to efSecurityTimetables, SecurityTimetables and
        /// SecurityTimetables1.
        /// </summary>
        public Nullable<long> OtherSecurityTimetable_OID { get; set; }
        /// <summary>
        /// An int?, declared alongside the UndtagelsesPerioder navigation.
        /// </summary>
        public Nullable<int> SharedException_OID { get; set; }
    
        public virtual efSecurityTimetables SecurityTimetables { get; set; }
        public virtual efSecurityTimetables SecurityTimetables1 { get; set; }
        public virtual efUndtagelsesPerioder UndtagelsesPerioder { get; set; }

    }
}
