/*
 * Entity for a time table with ID, name, created and changed timestamps, note and GUID. It also
 * holds navigation collections for its group and person door access rights and its periods.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Collections.Generic;
    
    public class efTidstabeller 
    {
        /// <summary>
        /// Starts each navigation collection as an empty HashSet so callers can add related rows
        /// without a null check.
        /// </summary>
        public efTidstabeller()
        {
            this.GroupDoorAccessRights = new HashSet<efGroupDoorAccessRights>();
            this.PersonDoorAccessRights = new HashSet<efPersonDoorAccessRights>();
            this.TidsPerioder = new HashSet<efTidsPerioder>();
        }
    
        public int OID { get; set; }
        public string Navn { get; set; }
        public Nullable<System.DateTime> Oprettet { get; set; }
        public Nullable<System.DateTime> Aendret { get; set; }
        public string Note { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual ICollection<efGroupDoorAccessRights> GroupDoorAccessRights { get; set; }
        public virtual ICollection<efPersonDoorAccessRights> PersonDoorAccessRights { get; set; }
        public virtual ICollection<efTidsPerioder> TidsPerioder { get; set; }
    }
}
