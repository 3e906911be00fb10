/*
 * Entity Framework 6 entity that places a person in a person group with a Priority, a
 * ValidityPeriodType and an optional SharedExceptionPeriod_OID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efPersonGroupMembership
    {
        /// <summary>
        /// Person_OID and PersonGroup_OID are ints, the same type as efPersoner.OID and
        /// efPersonGroups.OID.
        /// </summary>
        public int Person_OID { get; set; }
        public int Priority { get; set; }
        public int PersonGroup_OID { get; set; }
        /// <summary>
        /// An int?; null leaves the membership without a shared exception period.
        /// </summary>
        public Nullable<int> SharedExceptionPeriod_OID { get; set; }
        public int ValidityPeriodType { get; set; }
    
        public virtual efPersonGroups PersonGrupper { get; set; }
        public virtual efPersoner Personer { get; set; }

    }
}
