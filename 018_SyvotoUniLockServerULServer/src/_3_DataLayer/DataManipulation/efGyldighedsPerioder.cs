/*
 * Entity Framework 6 entity for one efGyldighedsPerioder row. It holds a FraDatoTid to TilDatoTid
 * range with a Description and is tied to an efPersoner through Tabel_OID and Personer.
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

    public partial class efGyldighedsPerioder
    {
        /// <summary>
        /// An int, the same type as efPersoner.OID.
        /// </summary>
        public int Tabel_OID { get; set; }
        /// <summary>
        /// Both bounds are non-nullable DateTime, so an unset bound reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime FraDatoTid { get; set; }
        public System.DateTime TilDatoTid { get; set; }
        public string Description { get; set; }
    
        public virtual efPersoner Personer { get; set; }
    }
}
