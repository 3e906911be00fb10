/*
 * Internal set of eight edge-swap kinds, with None first as default value 0.
 */
namespace Xceed.UI
{
  internal enum SwapEdgeType
  {
    None,
    Both,
    SmallHorizontal,
    SmallVertical,
    Horizontal,
    Vertical,
    LongHorizontalSmallVertical,
    LongVerticalSmallHorizontal
  }
}
