/*
 * Image fill mode (stretch, tile or align), taken by IPaintable's fullest Paint overload.
 */
namespace Xceed.UI
{
  public enum ImageStyle
  {
    Stretch,
    Tile,
    Align,
  }
}
