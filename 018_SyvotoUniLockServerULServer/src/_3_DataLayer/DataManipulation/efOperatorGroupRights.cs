/*
 * Entity Framework 6 entity for one access right of an operator group: an optional short
 * AccessRight for an ObjectType and SubObjectType pair. It refers to its group only by
 * OperatorGroup_Guid and has no navigation back to efOperatorGroups.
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

    public partial class efOperatorGroupRights
    {
        public int ObjectType { get; set; }
        public int SubObjectType { get; set; }
        public Nullable<short> AccessRight { get; set; }
        public System.Guid OperatorGroup_Guid { get; set; }
    }
}
