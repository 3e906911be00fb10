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
		// Other spellings that callers use for the members above: the ID card renderer reads the
		// shape the editor sets (Square/Ellipse) as Rectangle/Round.
		Rectangle = Square,
		Round = Ellipse,
	}
}
