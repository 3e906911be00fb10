/*
 * Entity Framework 6 entity that holds an AccessCode, an EncryptionKey and an optional NetId under
 * an int OID, with no navigation properties.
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

    public partial class efSecurity_V2
    {
        public int OID { get; set; }
        public string AccessCode { get; set; }
        public string EncryptionKey { get; set; }
        public Nullable<int> NetId { get; set; }
    }
}
