/*
 * Vertical placement choices Top, Middle and Bottom, with the same member names as ImageAlignment.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum VerticalAlignment
	// **************************************************************************

	public enum VerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
