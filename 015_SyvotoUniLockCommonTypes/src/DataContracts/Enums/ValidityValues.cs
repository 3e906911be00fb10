using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// AlwaysValid = 0 is the default. Append new values at the end only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ValidityValues
	{
		[EnumMember]
		AlwaysValid,
		[EnumMember]
		NeverValid,
		[EnumMember]
		UserControlled,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Abs = 3,
		[EnumMember]
		Aktiveret = 4,
		[EnumMember]
		AlwaysAllowed = 5,
		[EnumMember]
		At = 6,
		[EnumMember]
		CardValidityPeriods = 7,
		[EnumMember]
		Dates = 8,
		[EnumMember]
		False = 9,
		[EnumMember]
		GueldighedsInterval = 10,
		[EnumMember]
		Ingen = 11,
		[EnumMember]
		Invalid = 12,
		[EnumMember]
		LagType1 = 13,
		[EnumMember]
		MultipleValidityPeriods = 14,
		[EnumMember]
		NoEvaluation = 15,
		[EnumMember]
		None = 16,
		[EnumMember]
		Period_based = 17,
		[EnumMember]
		Person = 18,
		[EnumMember]
		PinCode = 19,
		[EnumMember]
		UnconditionallyValid = 20,
		[EnumMember]
		ValidityPeriodSet = 21,
		[EnumMember]
		always = 22,
		[EnumMember]
		time = 23,
	}
}
