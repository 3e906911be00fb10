using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The values are implicit, so Square = 0 and Ellipse = 1. Append new shapes at the end only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ShapeEnum
	{
		[EnumMember]
		Square,

		[EnumMember]
		Ellipse,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Rectangle = 2,
		[EnumMember]
		Round = 3,
	}
}
