/*
 * Entity Framework 6 entity that links a person (Person_OID, Personer) to a control point
 * (KPunkt_OID, KPunkter), with an optional Tidstabel_OID and an IsDeleted flag.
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

    public partial class efEffektiveAdgangsRettigheder
    {
        public int KPunkt_OID { get; set; }
        /// <summary>
        /// An int, the same type as efPersoner.OID.
        /// </summary>
        public int Person_OID { get; set; }
        public Nullable<int> Tidstabel_OID { get; set; }
        /// <summary>
        /// A plain bool, so a new instance reads false until it is set.
        /// </summary>
        public bool IsDeleted { get; set; }
    
        /// <summary>
        /// Personer and KPunkter are virtual, so EF6 can lazy-load them through a proxy when the
        /// context allows it.
        /// </summary>
        public virtual efPersoner Personer { get; set; }
        public virtual efControlPoints KPunkter { get; set; }
    }
}
