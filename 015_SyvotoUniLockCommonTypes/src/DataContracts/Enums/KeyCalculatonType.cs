using System.Runtime.Serialization;
using System.Text;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Declares the KeyCalculatonType.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public enum KeyCalculatonType
	{
		/// <summary>
		/// HEX key type.
		/// </summary>
		[EnumMember]
		HEX,
		/// <summary>
		/// Ascii key type.
		/// </summary>
		[EnumMember]
		ASCII,
		/// <summary>
		/// Crosspoint key type.
		/// </summary>
		[EnumMember]
		Crosspoint,
	}

}
