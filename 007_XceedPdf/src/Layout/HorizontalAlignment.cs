/*
 * Horizontal placement choices; unlike TextAlignment, this enum has no Justify member.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum HorizontalAlignment
	// **************************************************************************

	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right
	}
}
