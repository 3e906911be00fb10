/*
 * Flag options for document output; each value is a distinct power of two, so options combine with
 * bitwise OR.
 */
using System;

namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum DocumentOption
	// **************************************************************************
	
	[Flags]
	public enum DocumentOption
	{
		EmbedBasicFonts			= 1,
		SubsetFonts				= 2,
		Compress				= 4,
		Encode					= 8,
		Encrypt					= 16,
		AddUnicodeMap			= 32,
	}
}
