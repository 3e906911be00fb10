/*
 * Holds one log search row: a log number, the PC time and a set of typed value slots, each a value
 * paired with an item type. Unlike the contracts around it, it carries no DataContract attributes.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public class LogSearchElement : dbBaseType
    {
        public long Id { get; set; }
        
        public int LogNumber { get; set; }
        
        public DateTime PcDateTime { get; set; }
        
        public Int32 DateTimeItemType { get; set; }
        
        public DateTime DateTimeValue { get; set; }
        
        public Int32 BoolItemType { get; set; }
        
        public bool BoolValue { get; set; }
        
        public Int32 NumberItemType { get; set; }
        
        public Int64 NumberValue { get; set; }
        
        public Int32 OidItemType { get; set; }
        
        public Int64 OidValue { get; set; }
        
        public Int32 StringItemType { get; set; }
        
        public string StringValue { get; set; }
        
        public Int32 GuidItemType { get; set; }
        
        public Guid GuidValue { get; set; }

        /// <summary>
        /// This item-type field is Int64, while the other item-type fields are Int32.
        /// </summary>
        public Int64 GuidObjectType { get; set; }
    }
}
