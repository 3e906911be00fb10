/*
 * One stored text for an item type, shared by many LogEntries. UniqueLogStringCache writes the
 * same trimmed string to CIValue and CSValue and looks rows up by CSValue.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    using System.Collections.Generic;
    
    public class efUniqueLogTextElements
    {
        public efUniqueLogTextElements()
        {
            this.LogEntries = new HashSet<LogEntries>();
        }
    
        public long ID { get; set; }
        public int ItemType { get; set; }
        public string CIValue { get; set; }
        public string CSValue { get; set; }
    
        public virtual ICollection<LogEntries> LogEntries { get; set; }
    }
}
