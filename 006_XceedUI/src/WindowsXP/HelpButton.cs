/*
 * Provides the window help button in five states. Each nested constructor builds the full skin,
 * with no layer argument, from a WindowHelpButton resource name carrying the state's suffix: none
 * for idle, then Down, Disabled, Over and Focused.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root that lets the states be held as one type. Painting and the Skin property come
  /// from WindowsXPPaintable.
  /// </summary>
  internal abstract class HelpButton : WindowsXPPaintable
  {
    internal class HelpButtonIdle : HelpButton
    {
      public HelpButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButton" );
      }
    }

    internal class HelpButtonDown : HelpButton
    {
      public HelpButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonDown" );
      }
    }

    internal class HelpButtonDisabled : HelpButton
    {
      public HelpButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonDisabled" );
      }
    }

    internal class HelpButtonHot : HelpButton, IPaintable
    {
      public HelpButtonHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonOver" );
      }
    }

    internal class HelpButtonFocused : HelpButton, IPaintable
    {
      public HelpButtonFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonFocused" );
      }
    }
  }
}
