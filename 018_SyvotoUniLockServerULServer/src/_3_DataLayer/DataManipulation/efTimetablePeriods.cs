/*
 * One span of a timetable, linked through Timetable_OID, with each end stored as a time value plus
 * a separate day number.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    
    public class efTimetablePeriods
    {
        public long Timetable_OID { get; set; }
        public DateTime BeginTime { get; set; }
        public int BeginDay { get; set; }
        public DateTime EndTime { get; set; }
        public int EndDay { get; set; }
    
        public virtual efTimetables Timetables { get; set; }
    }
}
