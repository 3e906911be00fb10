/*
 * Entity Framework 6 entity that stores a Language per Operator_OID and PcName, with an IsPc flag
 * and an optional IsInstallPc flag. Operator_OID is a long, the same type as efOperators.OID, but
 * no navigation property is declared.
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

    public partial class efLanguages
    {
        public long Operator_OID { get; set; }
        public string PcName { get; set; }
        public string Language { get; set; }
        public bool IsPc { get; set; }
        public Nullable<bool> IsInstallPc { get; set; }
    }
}
