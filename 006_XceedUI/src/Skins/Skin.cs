/*
 * Base for all skins: subclasses paint into a rectangle at a given opacity, rotate or flip, swap
 * edges and dispose. The color-taking Paint ignores both colors and forwards to the opacity-only
 * Paint unless a subclass overrides it.
 */
using Xceed.UI;
using System.Drawing;

namespace Xceed.UI.Skins
{
	internal abstract class Skin
	{
		#region Methods

		public abstract void Paint( Graphics graphics, Rectangle rectangle, double opacity );
		public virtual void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity )
		{
			this.Paint( graphics, rectangle, opacity );
		}
		public abstract void RotateFlip( System.Drawing.RotateFlipType rotateFlipType );
		public abstract void SwapEdge( SwapEdgeType swapEdges );
		public abstract void SwapEdge( SwapEdgeType swapEdges, Margins usedMargins );
		public abstract void Dispose();
		#endregion
	}
}
