/*
 * Same shape as LogEntryNumberElements (a long Value tagged by ItemType under LogEntryID), but
 * kept in its own table and collection.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    
    public class LogEntryOidElements
    {
        public long LogEntryID { get; set; }
        public int ItemType { get; set; }
        public long Value { get; set; }
    
        public virtual LogEntries LogEntries { get; set; }
    }
}
