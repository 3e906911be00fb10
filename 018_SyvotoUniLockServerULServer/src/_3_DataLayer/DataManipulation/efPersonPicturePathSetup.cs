/*
 * Entity Framework 6 entity for one row of person picture path setup: a FieldNumber, a
 * LeadingSeparator string and a MasterDataFieldNumber under a long OID. efPersonSearchNameSetup
 * has the same columns but is a separate type.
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

    public partial class efPersonPicturePathSetup
    {
        public long OID { get; set; }
        public Nullable<int> FieldNumber { get; set; }
        public string LeadingSeparator { get; set; }
        public Nullable<int> MasterDataFieldNumber { get; set; }
    }
}
