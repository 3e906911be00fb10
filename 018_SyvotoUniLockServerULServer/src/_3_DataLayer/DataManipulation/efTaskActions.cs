/*
 * Entity Framework 6 base entity for a task action at an Index within a task, with a Type code and
 * a link to efTasks; efTaskActionSharedExceptionPeriod derives from it.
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

    public partial class efTaskActions
    {
        /// <summary>
        /// A long, the same type as efExceptionList.Task_OID.
        /// </summary>
        public long Task_OID { get; set; }
        public int Index { get; set; }
        public int Type { get; set; }
    
        public virtual efTasks Tasks { get; set; }
    }
}
