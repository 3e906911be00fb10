/*
 * Entity Framework 6 entity for an operator session configuration under a long OID, holding a
 * ProgramNumber, a PC name and an optional screen resolution. It may belong to an operator group
 * membership. It owns log search setups, operator settings and active windows.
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

    public partial class efOperatorSessionConfigurations
    {
        /// <summary>
        /// Starts all three collections as empty HashSets, so child rows can be added to a new
        /// configuration without null checks.
        /// </summary>
        public efOperatorSessionConfigurations()
        {
            this.LogSearchSetups = new HashSet<efLogSearchSetups>();
            this.OperatorSettings = new HashSet<efOperatorSetting>();
            this.OperatorSessionActiveWindows = new HashSet<efOperatorSessionActiveWindows>();
        }
    
        public long OID { get; set; }
        public short ProgramNumber { get; set; }
        /// <summary>
        /// A Guid?, the type of efOperatorGroupMembership.Guid; null leaves the configuration
        /// without a membership.
        /// </summary>
        public Nullable<System.Guid> OperatorGroupMembership_Guid { get; set; }
        public string PCName { get; set; }
        /// <summary>
        /// ScreenResolutionX and ScreenResolutionY are separately nullable, so readers must handle
        /// either one being unset.
        /// </summary>
        public Nullable<int> ScreenResolutionX { get; set; }
        public Nullable<int> ScreenResolutionY { get; set; }
    
        public virtual efOperatorGroupMembership OperatorGroupMembership { get; set; }
        public virtual ICollection<efLogSearchSetups> LogSearchSetups { get; set; }
        /// <summary>
        /// Internal rather than public because efOperatorSetting is an internal class, and C#
        /// rejects a public property whose type is less accessible.
        /// </summary>
        internal virtual ICollection<efOperatorSetting> OperatorSettings { get; set; }
        public virtual ICollection<efOperatorSessionActiveWindows> OperatorSessionActiveWindows { get; set; }
    }
}
