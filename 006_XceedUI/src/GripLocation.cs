/*
 * Corner where a grip sits, or None for no grip.
 */
namespace Xceed.UI
{
  public enum GripLocation
  {
    None,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
  }
}
