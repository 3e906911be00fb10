/*
 * Internal counterpart of Xceed.UI.ImageStyle, with the same three members explicitly at 0, 1 and
 * 2.
 */
namespace Xceed.Utils.Drawing
{
	internal enum ImageStyle
	{
    Stretch = 0, 
    Tile = 1,
    Align = 2,
	}
}
