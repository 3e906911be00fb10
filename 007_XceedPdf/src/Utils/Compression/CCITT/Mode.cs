/*
 * The three CCITT coding modes: Pass, Vertical and Horizontal.
 */
namespace Xceed.Pdf.Utils.Compression.CCITT
{
	// **************************************************************************
	// ** Enum Mode
	// **************************************************************************

	public enum Mode
	{
		Pass,
		Vertical,
		Horizontal
	}
}
