/*
 * Public choice between a horizontal and a vertical gradient direction.
 */
namespace Xceed.UI
{
		public enum GradientMode
		{
			Horizontal, 
			Vertical 
		}
}
