/*
 * One boolean value attached to a LogEntries row through LogEntryID and tagged by ItemType.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    
    public class LogEntryBoolElements
    {
        public long LogEntryID { get; set; }
        public int ItemType { get; set; }
        public bool Value { get; set; }
    
        public virtual LogEntries LogEntries { get; set; }
    }
}
