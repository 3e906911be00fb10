/*
 * Entity Framework 6 task action subtype. It adds a SharedExceptionPeriod_OID and an Action code
 * to the Task_OID, Index, Type and Tasks inherited from efTaskActions.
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

    public partial class efTaskActionSharedExceptionPeriod : efTaskActions
    {
        public long SharedExceptionPeriod_OID { get; set; }
        public int Action { get; set; }
    }
}
