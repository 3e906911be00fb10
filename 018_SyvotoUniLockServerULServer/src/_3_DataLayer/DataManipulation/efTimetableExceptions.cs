/*
 * An exception rule under a timetable, with optional function settings and an optional link to
 * another timetable. It can also point to an efUndtagelsesPerioder row through
 * SharedException_OID, which is an int like that entity's OID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    
    public class efTimetableExceptions
    {
        public long Timetable_OID { get; set; }
        public int Priority { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public int? FunctionType { get; set; }
        public int? FunctionValue { get; set; }
        public long? OtherTimetable_OID { get; set; }
        public int? SharedException_OID { get; set; }
    
        /// <summary>
        /// Two navigations point at efTimetables, mirrored there by TimetableExceptions and
        /// TimetableExceptions1; the mapping decides which one pairs with Timetable_OID and which
        /// with OtherTimetable_OID.
        /// </summary>
        public virtual efTimetables Timetables { get; set; }
        public virtual efTimetables Timetables1 { get; set; }
        public virtual efUndtagelsesPerioder UndtagelsesPerioder { get; set; }
    }
}
