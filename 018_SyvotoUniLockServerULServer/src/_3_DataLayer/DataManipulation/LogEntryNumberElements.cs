/*
 * One long value attached to a LogEntries row through LogEntryID and tagged by ItemType; its shape
 * matches LogEntryOidElements.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    
    public class LogEntryNumberElements
    {
        public long LogEntryID { get; set; }
        public int ItemType { get; set; }
        public long Value { get; set; }
    
        public virtual LogEntries LogEntries { get; set; }
    }
}
