/*
 * Entity Framework 6 entity that joins one operator to one operator group. Operator_Guid and
 * OperatorGroup_Guid have the type of the Guid on efOperators and efOperatorGroups. Its own Guid
 * has the type held by efOperatorSessionConfigurations.OperatorGroupMembership_Guid and
 * efOperators.LastUsedMembership_Guid, and session configurations are collected under it.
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

    public partial class efOperatorGroupMembership
    {
        /// <summary>
        /// Starts OperatorSessionConfigurations as an empty HashSet, so a new membership can take
        /// configurations without a null check.
        /// </summary>
        public efOperatorGroupMembership()
        {
            this.OperatorSessionConfigurations = new HashSet<efOperatorSessionConfigurations>();
        }
    
        public System.Guid Guid { get; set; }
        public System.Guid Operator_Guid { get; set; }
        public System.Guid OperatorGroup_Guid { get; set; }
    
        public virtual efOperatorGroups OperatorGroups { get; set; }
        public virtual efOperators Operators { get; set; }
        public virtual ICollection<efOperatorSessionConfigurations> OperatorSessionConfigurations { get; set; }
    }
}
