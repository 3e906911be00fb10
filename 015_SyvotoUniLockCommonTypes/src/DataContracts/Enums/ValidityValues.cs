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
		Invalid = AlwaysValid,
		[EnumMember]
		LagType1 = 13,
		[EnumMember]
		Person = 18,
		UnconditionallyValid = UserControlled,
		// Other spellings that callers use for the members above: the key validity check reads Abs as
		// always valid, False as never and At as decided by the periods; the editor's validity period
		// check box, the imports (the old database's 2 is time), the Web API, the validity surveillance,
		// the export and the print set or read the same two states under these names.
		Abs = AlwaysValid,
		AlwaysAllowed = AlwaysValid,
		None = AlwaysValid,
		Ingen = AlwaysValid,
		always = AlwaysValid,
		NoEvaluation = AlwaysValid,
		False = NeverValid,
		At = UserControlled,
		ValidityPeriodSet = UserControlled,
		CardValidityPeriods = UserControlled,
		GueldighedsInterval = UserControlled,
		time = UserControlled,
		PinCode = UserControlled,
		Aktiveret = UserControlled,
		Dates = UserControlled,
		MultipleValidityPeriods = UserControlled,
		Period_based = UserControlled,
	}
}
