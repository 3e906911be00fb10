/*
 * Combinable stream filter flags named after PDF filters; None is zero, and both flags together
 * give 3.
 */
using System;

// **************************************************************************
// ** Enum StreamFilter
// **************************************************************************
namespace Xceed.Pdf
{
	[Flags]
	public enum StreamFilter
	{
		None					= 0,
		ASCII85Decode			= 1,
		FlateDecode				= 2
	}
}
