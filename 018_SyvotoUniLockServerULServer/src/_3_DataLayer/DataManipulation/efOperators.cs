/*
 * Entity Framework 6 entity for an operator under a long OID and a Guid. It holds login name,
 * password, auto-logout settings, operator type, an external ID and creator fields. Its group
 * memberships are reached through OperatorGroupMembership.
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

    public partial class efOperators
    {
        /// <summary>
        /// Starts OperatorGroupMembership as an empty HashSet, so a new operator can be given
        /// memberships before it is saved.
        /// </summary>
        public efOperators()
        {
            this.OperatorGroupMembership = new HashSet<efOperatorGroupMembership>();
        }
        
        public long OID { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string Note { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public Nullable<bool> AutoLogoutEnabled { get; set; }
        /// <summary>
        /// An int? next to the nullable AutoLogoutEnabled flag; either may be null, so readers must
        /// handle an unset value.
        /// </summary>
        public Nullable<int> AutoLogoutDelay { get; set; }
        public System.Guid Guid { get; set; }
        public Nullable<int> ProgramCreator { get; set; }
        /// <summary>
        /// A long?, the same type as this class's OID.
        /// </summary>
        public Nullable<long> OperatorCreator { get; set; }
        public Nullable<int> OperatorType { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// A Guid?, the type of efOperatorGroupMembership.Guid; it is a bare value with no
        /// navigation property here.
        /// </summary>
        public Nullable<System.Guid> LastUsedMembership_Guid { get; set; }
    
        public virtual ICollection<efOperatorGroupMembership> OperatorGroupMembership { get; set; }
    }
}
