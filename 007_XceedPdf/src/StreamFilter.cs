using System;

// **************************************************************************
// ** Enum StreamFilter
// **************************************************************************
namespace Xceed.Pdf
{
	/// <summary>
	/// Flags, so both filters may apply to one stream.
	/// </summary>
	[Flags]
	public enum StreamFilter
	{
		ASCII85Decode			= 1,
		FlateDecode				= 2
	}
}
