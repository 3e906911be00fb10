/*
 * Pixel colors used by the CCITT compression code: Black is zero and White is one.
 */
namespace Xceed.Pdf.Utils.Compression.CCITT
{
	// **************************************************************************
	// ** Enum Color
	// **************************************************************************

	public enum Color
	{
		Black,
		White
	}
}
