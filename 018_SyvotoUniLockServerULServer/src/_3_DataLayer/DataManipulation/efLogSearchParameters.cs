/*
 * Entity Framework 6 entity for one parameter of a log search setup. It holds a
 * LogSearchParameterID, an Active flag, a TypeID, and one slot each for a string, a date-time and
 * a long value.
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

    public partial class efLogSearchParameters
    {
        /// <summary>
        /// An int, the same type as efLogSearchSetups.OID, and sits alongside the LogSearchSetups
        /// navigation.
        /// </summary>
        public int LogSearchSetup_OID { get; set; }
        public int LogSearchParameterID { get; set; }
        public bool Active { get; set; }
        public short TypeID { get; set; }
        /// <summary>
        /// Datetime1 and Long1 are nullable and String1 is a reference type, so any of the three
        /// slots can be left empty.
        /// </summary>
        public string String1 { get; set; }
        public Nullable<System.DateTime> Datetime1 { get; set; }
        public Nullable<long> Long1 { get; set; }
    
        public virtual efLogSearchSetups LogSearchSetups { get; set; }
    }
}
