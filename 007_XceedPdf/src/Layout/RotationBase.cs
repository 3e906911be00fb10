/*
 * Reference points for a rotation: the four corners of a box plus its Center.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum RotationBase
	// **************************************************************************

	public enum RotationBase
	{
		LeftBottom,
		LeftTop,
		Center,
		RightTop,
		RightBottom
	}
}
