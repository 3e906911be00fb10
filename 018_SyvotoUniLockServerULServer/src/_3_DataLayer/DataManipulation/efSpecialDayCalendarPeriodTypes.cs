/*
 * Entity Framework 6 entity that names a PeriodType within a special day calendar and collects the
 * calendar periods of that type.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efSpecialDayCalendarPeriodTypes
    {
        /// <summary>
        /// Starts SpecialDayCalendarPeriods as an empty HashSet, so periods can be added to a new
        /// type before saving.
        /// </summary>
        public efSpecialDayCalendarPeriodTypes()
        {
            this.SpecialDayCalendarPeriods = new HashSet<efSpecialDayCalendarPeriods>();
        }
    
        public string Name { get; set; }
        /// <summary>
        /// A byte here and a byte? in efSpecialDayCalendarPeriods. Both classes also carry
        /// SpecialDayCalendar_OID as a long.
        /// </summary>
        public byte PeriodType { get; set; }
        public long SpecialDayCalendar_OID { get; set; }
    
        public virtual ICollection<efSpecialDayCalendarPeriods> SpecialDayCalendarPeriods { get; set; }
        public virtual efSpecialDayCalendars SpecialDayCalendars { get; set; }
    }
}
