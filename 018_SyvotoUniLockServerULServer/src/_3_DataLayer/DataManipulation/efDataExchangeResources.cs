/*
 * Entity for a resource identified by a Guid with a type number and a name. It owns collections of
 * bridge rows linking it to data exchanges, plus long and string element rows; each child row
 * carries this Guid as DataExchangeResource_GUID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Collections.Generic;

    public class efDataExchangeResources
    {
        /// <summary>
        /// The collections start empty, so children can be added before anything is loaded.
        /// </summary>
        public efDataExchangeResources()
        {
            this.DataExchangeResourceBridge = new HashSet<efDataExchangeResourceBridge>();
            this.LongElements = new HashSet<efDataExchangeResourceLongElements>();
            this.StringElements = new HashSet<efDataExchangeResourceStringElements>();
        }
    
        public System.Guid Guid { get; set; }
        public int ResourceType { get; set; }
        public string Name { get; set; }
        public virtual ICollection<efDataExchangeResourceBridge> DataExchangeResourceBridge { get; set; }
        public virtual ICollection<efDataExchangeResourceLongElements> LongElements { get; set; }
        public virtual ICollection<efDataExchangeResourceStringElements> StringElements { get; set; }
    }
}
