/*
 * Combinable edge flags: All is 1 | 2 | 4 | 8 = 15, and None is 0.
 */
using System;

namespace Xceed.UI.Skins
{
	[Flags]
	internal enum Borders
	{
		None   = 0, 
		Left   = 1, 
		Right  = 2, 
		Top    = 4, 
		Bottom = 8, 
		All    = Left | Right | Top | Bottom 
	}
}
