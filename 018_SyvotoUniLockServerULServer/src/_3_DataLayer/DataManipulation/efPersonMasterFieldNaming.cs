/*
 * Entity Framework 6 entity that gives a FieldName to a FieldNumber under an int Culture. Only
 * FieldName, a string, can be null.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efPersonMasterFieldNaming
    {
        public int Culture { get; set; }
        public int FieldNumber { get; set; }
        public string FieldName { get; set; }
    }
}
