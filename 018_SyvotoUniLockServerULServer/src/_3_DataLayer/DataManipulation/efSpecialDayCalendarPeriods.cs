/*
 * Entity Framework 6 entity for one period of a special day calendar, running from PeriodBegin to
 * PeriodEnd. It has optional LockedType and PeriodType bytes and is linked to its calendar and its
 * period type.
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

    public partial class efSpecialDayCalendarPeriods
    {
        public long SpecialDayCalendar_OID { get; set; }
        /// <summary>
        /// Both bounds are non-nullable DateTime, so each reads DateTime.MinValue until set.
        /// </summary>
        public System.DateTime PeriodBegin { get; set; }
        public System.DateTime PeriodEnd { get; set; }
        public Nullable<byte> LockedType { get; set; }
        /// <summary>
        /// A byte?, so a period may have no type; SpecialDayCalendarPeriodTypes is the navigation
        /// to the type row.
        /// </summary>
        public Nullable<byte> PeriodType { get; set; }
    
        public virtual efSpecialDayCalendars SpecialDayCalendars { get; set; }
        public virtual efSpecialDayCalendarPeriodTypes SpecialDayCalendarPeriodTypes { get; set; }
    }
}
