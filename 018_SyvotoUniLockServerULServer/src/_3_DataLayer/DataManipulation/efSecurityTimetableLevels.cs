/*
 * Entity Framework 6 entity for one level entry of a security timetable, set at a Day and Time
 * with an optional Level.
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

    public partial class efSecurityTimetableLevels
    {
        public long SecurityTimetable_OID { get; set; }
        public int Day { get; set; }
        /// <summary>
        /// A full non-nullable DateTime beside the int Day, so it reads DateTime.MinValue until
        /// set.
        /// </summary>
        public System.DateTime Time { get; set; }
        public Nullable<int> Level { get; set; }
    
        public virtual efSecurityTimetables SecurityTimetables { get; set; }
    }
}
