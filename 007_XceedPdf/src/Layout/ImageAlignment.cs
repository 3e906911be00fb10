/*
 * Vertical alignment of images added through IText.AddContent: Top, Middle or Bottom.
 */
namespace Xceed.Pdf.Layout.Text
{
	// **************************************************************************
	// ** Enum ImageAlignment
	// **************************************************************************

	public enum ImageAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
