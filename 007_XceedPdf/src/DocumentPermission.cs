/*
 * Combinable permission flags; None is zero, so it is the value when no other flag is set.
 */
using System;

namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum DocumentPermission
	// **************************************************************************

	[Flags]
	public enum DocumentPermission
	{
		None					= 0,
		Print					= 1,
		Modify					= 2,
		Copy   					= 4,
		Add						= 8
	}
}
