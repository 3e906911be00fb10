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
		NotCategorized
	}
}
