/*
 * One Guid value attached to a LogEntries row through LogEntryID and tagged by ItemType; unlike
 * the other element types, it also stores an ObjectType number.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    
    public class LogEntryGuidElements
    {
        public long LogEntryID { get; set; }
        public int ItemType { get; set; }
        public System.Guid Value { get; set; }
        public int ObjectType { get; set; }
    
        public virtual LogEntries LogEntries { get; set; }
    }
}
