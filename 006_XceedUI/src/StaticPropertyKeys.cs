/*
 * Provides four static object instances used only as lookup keys. Each is a distinct new object,
 * so they compare by reference and never equal one another.
 */
namespace Xceed.UI
{
  internal abstract class StaticPropertyKeys
  {
    protected StaticPropertyKeys()
    {
    }
    
  	public static readonly object UIStyleKey = new object();
    public static readonly object UIStyleChangedEventKey = new object();
    public static readonly object ThemeKey = new object();
    public static readonly object ResourceAssemblyKey = new object();
	}
}
