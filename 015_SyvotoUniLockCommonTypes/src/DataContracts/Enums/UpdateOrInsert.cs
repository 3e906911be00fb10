using Syvoto.UniLock.Common.Types.Helper;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Update = 0 is the default, so a value that was never set reads as Update rather than None.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UpdateOrInsert
	{
		[EnumMember]
		Update,
		[EnumMember]
		Insert,
		[EnumMember]
		None,
		// Other spellings that callers use for the members above.
		INSERT = Insert,
		UPDATE = Update,
		// Values that callers use and the list above lacks.
		[EnumMember]
		DoNothing = 3,
		[EnumMember]
		ERROR = 4,
	}
}
