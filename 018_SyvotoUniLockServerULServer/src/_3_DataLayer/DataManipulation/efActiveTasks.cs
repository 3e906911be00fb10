/*
 * Entity with a task OID and a navigation property to its efTasks record.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    public class efActiveTasks
    {
        public long Task_OID { get; set; }
        public virtual efTasks Tasks { get; set; }
    }
}
