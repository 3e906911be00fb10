/*
 * Data contract for a special day calendar that holds its own periods and period types, built with
 * an empty Guid and empty lists.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class SpecialDayCalendar : DomainBaseNote
	{
		public SpecialDayCalendar()
		{
			// The DataContractSerializer does not call this constructor, so deserialized instances
			// take these members from the stream instead.
			ObjectType = UniLockObjectType.SpecialdagsKalender;

			SetNameMaxLength(50);

			Guid = System.Guid.Empty;
			Periods = new List<SpecialDayCalendarPeriod>();
			// Both lists start empty rather than null, so a new calendar can be filled with Add
			// without null checks.
			PeriodTypes = new List<SpecialDayCalendarPeriodType>();
		}

		[DataMember]
		public Guid Guid { get; set; }

		[DataMember]
		public List<SpecialDayCalendarPeriod> Periods { get; set; }

		[DataMember]
		public List<SpecialDayCalendarPeriodType> PeriodTypes { get; set; }
	}
}
