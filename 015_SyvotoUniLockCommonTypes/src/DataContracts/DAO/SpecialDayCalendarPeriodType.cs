/*
 * Names a period type of a special-day calendar and links it to that calendar's id and to a day
 * type. The name lives in the serialized m_Name field, a DomString capped at 25 characters, and
 * ObjectName reads and writes it through that wrapper rather than holding its own copy.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = SharedDefinitions.XmlNamespace)]
    public class SpecialDayCalendarPeriodType : DomainBase, IdbBaseTypeName
    {
        [DataMember]
        private readonly DomString m_Name;
        public SpecialDayCalendarPeriodType()
        {
            ObjectType = UniLockObjectType.PeriodeType;
            SpecialDayCalendarOid = 0;
            m_Name = new DomString { MaxLength = 25 };

            PeriodType = CalendarPeriodType.Monday;

        }

        [DataMember]
        public Int64 SpecialDayCalendarOid { get; set; }

        public string ObjectName { get { return m_Name.Value; } set { m_Name.Value = value; } }

        [DataMember]
        public CalendarPeriodType PeriodType { get; set; }
    }
}
