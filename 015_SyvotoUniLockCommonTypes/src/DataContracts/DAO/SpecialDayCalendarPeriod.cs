/*
 * Holds one dated period of a special-day calendar as a serializable record: the owning calendar's
 * id, a begin and end time, the day type it counts as, and its lock state. The constructor only
 * fills in defaults, and nothing here checks that the begin comes before the end.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class SpecialDayCalendarPeriod : DomainBase
    {
        public SpecialDayCalendarPeriod()
        {
            ObjectType = UniLockObjectType.KalenderPeriode;
            SpecialDayCalendarOid = 0;
            // The defaults span the widest range DateTime allows, from its minimum to its maximum.
            PeriodBegin = DateTime.MinValue;
            PeriodEnd = DateTime.MaxValue;
            PeriodType = CalendarPeriodType.Monday;
            LockedType = CalendarPeriodLockedType.NotLocked;
        }

        [DataMember]
        public Int64 SpecialDayCalendarOid { get; set; }

        [DataMember]
        public DateTime PeriodBegin { get; set; }

        [DataMember]
        public DateTime PeriodEnd { get; set; }

        [DataMember]
        public CalendarPeriodType PeriodType { get; set; }

        [DataMember]
        public CalendarPeriodLockedType LockedType { get; set; }
    }
}
