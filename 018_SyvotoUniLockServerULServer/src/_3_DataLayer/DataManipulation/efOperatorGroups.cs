/*
 * Entity Framework 6 entity for an operator group. It is identified by both a long OID and a Guid
 * and holds a GroupType, a note and timestamps. Its memberships and rights are reached through the
 * two collections.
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

    public partial class efOperatorGroups
    {
        /// <summary>
        /// Starts both collections as empty HashSets, so memberships and rights can be added to a
        /// new group before it is saved.
        /// </summary>
        public efOperatorGroups()
        {
            this.OperatorGroupMembership = new HashSet<efOperatorGroupMembership>();
            this.OperatorGroupRights = new HashSet<efOperatorGroupRights>();
        }
    
        public long OID { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public Nullable<System.DateTime> Changed { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// efOperatorGroupMembership and efOperatorGroupRights each carry a Guid-typed
        /// OperatorGroup_Guid, not a long group OID.
        /// </summary>
        public System.Guid Guid { get; set; }
        public int GroupType { get; set; }
    
        public virtual ICollection<efOperatorGroupMembership> OperatorGroupMembership { get; set; }
        public virtual ICollection<efOperatorGroupRights> OperatorGroupRights { get; set; }
    }
}
