/*
 * Entity Framework 6 entity for an exception list row. It holds an owner (OwnerOid with
 * OwnerPriority), a Priority, an optional named period with Identification, and an optional link
 * to efTasks through Task_OID and Tasks.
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

    public partial class efExceptionList
    {
        public int OwnerOid { get; set; }
        public int OwnerPriority { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Both period bounds are nullable, so a row may have an open start, an open end or no
        /// period at all, and code reading them must handle null.
        /// </summary>
        public Nullable<System.DateTime> PeriodBegin { get; set; }
        public Nullable<System.DateTime> PeriodEnd { get; set; }
        public string PeriodName { get; set; }
        public string Identification { get; set; }
        public Nullable<long> Task_OID { get; set; }
    
        public virtual efTasks Tasks { get; set; }
    }
}
