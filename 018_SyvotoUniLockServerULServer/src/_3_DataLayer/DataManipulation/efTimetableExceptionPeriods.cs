/*
 * A named period belonging to an efTimetables row through Timetable_OID, with optional begin and
 * end times and two priority numbers.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    
    public class efTimetableExceptionPeriods
    {
        public long Timetable_OID { get; set; }
        public int ExceptionPriority { get; set; }
        public int Priority { get; set; }
        public string Name { get; set; }
        public DateTime? BeginTime { get; set; }
        public DateTime? EndTime { get; set; }
    
        public virtual efTimetables Timetables { get; set; }
    }
}
