/*
 * Entity Framework 6 entity for one efNoegler row. It holds Navn, timestamps, an Aktiv flag,
 * NoegleText, NoegleType, NoegleData, NoegleKode and NoegleNummer, and may belong to an efPersoner
 * through NoegleEjer_OID and Personer.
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

    public partial class efNoegler
    {
        public int OID { get; set; }
        public string Navn { get; set; }
        public System.DateTime Oprettet { get; set; }
        public System.DateTime Aendret { get; set; }
        public Nullable<bool> Aktiv { get; set; }
        /// <summary>
        /// An int?, the same type as efPersoner.OID; null leaves the row without an owner.
        /// </summary>
        public Nullable<int> NoegleEjer_OID { get; set; }
        public string NoegleText { get; set; }
        public Nullable<byte> NoegleType { get; set; }
        public string NoegleData { get; set; }
        /// <summary>
        /// Unlike the other Noegle fields, NoegleKode is a non-nullable long, so it reads 0 until
        /// set.
        /// </summary>
        public long NoegleKode { get; set; }
        public Nullable<int> NoegleNummer { get; set; }
    
        public virtual efPersoner Personer { get; set; }
    }
}
