/*
 * Implements Skin with every member empty, so it paints, rotates, swaps and releases nothing.
 * ImageSkinBuilder returns it for resources whose kind string is "None".
 */
using System.Drawing;

namespace Xceed.UI.Skins
{
	internal class EmptySkin : Skin
	{
		#region Public Methods

		#region Dispose methods
		public override void Dispose()
		{
		}
		#endregion

		#region Paint methods

		public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
		{
		}
		#endregion

		public override void RotateFlip( System.Drawing.RotateFlipType rotateFlipType )
		{
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType )
		{
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargins )
		{
		}

		#endregion
	}
}
