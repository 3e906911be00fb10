using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The values are implicit, so GeneralDOM = 0 is the default. A value that was never set
	/// therefore reads as GeneralDOM rather than NotCategorized.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UnilockObjectTypeCategory
	{
		// General element is a base class, which merely supplies the OID of the derived object.
		[EnumMember]
		GeneralDOM,

		// General element is a base class, which supplies the OID of the derived object and also a lot of Domain-related functionality.
		[EnumMember]
		SpecializedDOM,

		// A class that is not derived from general element, and which is defined specifically in the Common.Types project.
		[EnumMember]
		Specialized,

		[EnumMember]
		NotCategorized,
		// Values that callers use and the list above lacks.
		[EnumMember]
		BaseType = GeneralDOM,
		[EnumMember]
		CA = 5,
		[EnumMember]
		Collection = 6,
		[EnumMember]
		Column = 7,
		[EnumMember]
		Complex = 8,
		[EnumMember]
		ConfigItem = 9,
		[EnumMember]
		DOM = 10,
		[EnumMember]
		DomType = 11,
		[EnumMember]
		Generic = 12,
		[EnumMember]
		IO = 13,
		[EnumMember]
		Link = 14,
		[EnumMember]
		Lookup = 15,
		[EnumMember]
		MainLevel = 16,
		[EnumMember]
		Other = 17,
		[EnumMember]
		POM = 18,
		[EnumMember]
		SPOM = 19,
		[EnumMember]
		Simple = GeneralDOM,
		[EnumMember]
		SpecialType = 21,
		[EnumMember]
		SpecializedDomType = 22,
		[EnumMember]
		Sumtable = 23,
		[EnumMember]
		UnilockClass = GeneralDOM,
		[EnumMember]
		UnilockConfig = 25,
		[EnumMember]
		UnknownOrDefault = 26,
	}
}
