/*
 * Gradient directions with fixed values 0 to 3, adding two diagonals.
 */
namespace Xceed.Utils.Drawing
{
	internal enum GradientStyle
	{
		Horizontal = 0, 
		Vertical = 1, 
		DiagonalUp = 2, 
		DiagonalDown = 3,
	}
}
