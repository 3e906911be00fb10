/*
 * Bit flags for special timetables. Every marked value except NoSpecialTimetable (0) is a single
 * bit, from 0x01 up to 131072, so several can be OR-ed into one value. The unmarked names are
 * aliases of AlwaysTimetable, NeverTimetable or NoneTimetable.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[Flags]
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SpecialTimetables
	{
		/// <summary>
		/// Because this is 0, HasFlag(NoSpecialTimetable) returns true for every value, so test for
		/// it with == instead.
		/// </summary>
		[EnumMember]
		NoSpecialTimetable = 0x00,
		[EnumMember]
		AlwaysTimetable = 0x01,
		[EnumMember]
		NeverTimetable = 0x02,
		[EnumMember]
		NoneTimetable = 0x04,
		// Other spellings that callers use for the members above.
		Ubegrænset = AlwaysTimetable,
		// Values that callers use and the list above lacks.
		Always = AlwaysTimetable,
		ArbejdsTidstabel = AlwaysTimetable,
		BackstopTimetable = NeverTimetable,
		BagstopperTidstabel = NeverTimetable,
		[EnumMember]
		DASAlwaysActiveTimetable = 128,
		[EnumMember]
		DASAlwaysOffTimetable = 256,
		[EnumMember]
		Dim2 = 512,
		[EnumMember]
		Invalid = 1024,
		[EnumMember]
		MO = 2048,
		MaintenanceTimetable = AlwaysTimetable,
		Never = NeverTimetable,
		[EnumMember]
		SpecialCase = 16384,
		[EnumMember]
		TimeControlled = 32768,
		TimedInputOverrideTimetable = NoneTimetable,
		[EnumMember]
		TimetableWorkingHours = 131072,
		Unlimited = AlwaysTimetable,
		WorkingHoursTimetable = AlwaysTimetable,
	};
}
