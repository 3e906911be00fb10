/*
 * Entity Framework 6 entity for a person group under an int OID and a Guid, with Navn, GruppeType,
 * a note and timestamps. It collects its memberships and its control point access rights.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efPersonGroups
    {
        /// <summary>
        /// Starts both collections as empty HashSets, so members and access rights can be added to
        /// a new group before saving.
        /// </summary>
        public efPersonGroups()
        {
            this.PersonGroupMembership = new HashSet<efPersonGroupMembership>();
            this.GroupDoorAccessRights = new HashSet<efGroupDoorAccessRights>();
        }
    
        public int OID { get; set; }
        public string Navn { get; set; }
        public Nullable<System.DateTime> Oprettet { get; set; }
        public Nullable<System.DateTime> Aendret { get; set; }
        /// <summary>
        /// A byte?, so a set value runs from 0 to 255 and an unset one reads null.
        /// </summary>
        public Nullable<byte> GruppeType { get; set; }
        public string Note { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual ICollection<efPersonGroupMembership> PersonGroupMembership { get; set; }
        public virtual ICollection<efGroupDoorAccessRights> GroupDoorAccessRights { get; set; }
    }
}
