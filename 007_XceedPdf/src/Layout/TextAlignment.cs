/*
 * Paragraph text alignment; it adds Justify to the Left, Center and Right found in
 * HorizontalAlignment.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum TextAlignment
	// **************************************************************************

	public enum TextAlignment
	{
		Left,
		Center,
		Right,
		Justify
	}
}
