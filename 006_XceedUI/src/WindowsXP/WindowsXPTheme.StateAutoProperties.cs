/*
 * Holds the per-part state sets that the theme's selector and paint methods read. They cover the
 * combo box border and glyph, the normal group, the scroll buttons, and the spin buttons, glyphs
 * and backgrounds in four directions. Each is an internal auto-property with no initializer here,
 * so it is null until code in the assembly assigns it.
 */
using Xceed.Utils.Graphics;
using Xceed.SmartUI;
using Xceed.SmartUI.Styled;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    /// <summary>
    /// PaintComboBoxBorders reads only the Disabled and Idle members of this set.
    /// </summary>
    internal WindowsXPTheme.ComboBoxBordersStates ComboBoxBorder
    {
      get;
      set;
    }

    internal WindowsXPTheme.ComboBoxGlyphStates ComboBoxGlyph
    {
      get;
      set;
    }

    /// <summary>
    /// The NormalGroup selector reads CollapseIdle, CollapseHot, ExpandIdle and ExpandHot from this
    /// set.
    /// </summary>
    internal WindowsXPTheme.NormalGroupStates NormalGroup
    {
      get;
      set;
    }

    internal WindowsXPTheme.ScrollDownButtonStates ScrollDownButton
    {
      get;
      set;
    }

    internal WindowsXPTheme.ScrollUpButtonStates ScrollUpButton
    {
      get;
      set;
    }

    /// <summary>
    /// If this is null, every PaintSpinDownButton overload throws once the selector dereferences
    /// it.
    /// </summary>
    internal WindowsXPTheme.SpinDownButtonStates SpinDownButton
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinRightButtonStates SpinRightButton
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinLeftButtonStates SpinLeftButton
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinUpButtonStates SpinUpButton
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinDownGlyphStates SpinDownGlyph
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinRightGlyphStates SpinRightGlyph
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinLeftGlyphStates SpinLeftGlyph
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinUpGlyphStates SpinUpGlyph
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinDownButtonBackgroundStates SpinDownButtonBackground
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinRightButtonBackgroundStates SpinRightButtonBackground
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinLeftButtonBackgroundStates SpinLeftButtonBackground
    {
      get;
      set;
    }

    internal WindowsXPTheme.SpinUpButtonBackgroundStates SpinUpButtonBackground
    {
      get;
      set;
    }
  }
}
