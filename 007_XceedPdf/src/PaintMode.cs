/*
 * How a path is used: filled, stroked, or set as the clipping region.
 */
namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum PaintMode
	// **************************************************************************

	public enum PaintMode
	{
		Fill,
		Stroke,
		Clip
	}
}
