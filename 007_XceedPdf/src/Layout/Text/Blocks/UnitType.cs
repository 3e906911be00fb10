/*
 * Text block unit kinds Word, Separator and Image, with Default as the zero value.
 */
namespace Xceed.Pdf.Layout.Text.Blocks
{
	// **************************************************************************
	// ** Enum UnitType
	// **************************************************************************

	public enum UnitType
	{
		Default,
		Word,
		Separator,
		Image
	}
}
