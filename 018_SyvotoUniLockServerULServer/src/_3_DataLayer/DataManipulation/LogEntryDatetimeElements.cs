/*
 * One date-time value attached to a LogEntries row through LogEntryID and tagged by ItemType;
 * LogEntries.LogEntryDatetimeElements holds the other side.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    
    public class LogEntryDatetimeElements
    {
        public long LogEntryID { get; set; }
        public int ItemType { get; set; }
        public System.DateTime Value { get; set; }
    
        public virtual LogEntries LogEntries { get; set; }
    }
}
