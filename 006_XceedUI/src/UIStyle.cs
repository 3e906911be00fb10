/*
 * Public style choice; System comes first, so it is the enum's default value 0.
 */
namespace Xceed.UI
{
  public enum UIStyle
  {
    System,
			WindowsClassic,
			WindowsXP,
			ResourceAssembly
  }
}
