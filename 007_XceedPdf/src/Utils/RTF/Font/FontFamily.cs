/*
 * RTF font family classes: Default as the zero value, then seven named families.
 */
namespace Xceed.Pdf.Utils.RTF.Font
{
	// **************************************************************************
	// ** Enum FontFamily
	// **************************************************************************

	public enum FontFamily
	{
		Default,
		Roman,
		Swiss,
		Modern,
		Script,
		Decor,
		Tech,
		Bidi
	}
}
