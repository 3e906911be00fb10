/*
 * Background layer of the help button. Each of the five states loads the same WindowHelpButton
 * resource name as its HelpButton twin but passes LayerRenderMethod.Background, so only that layer
 * of the images is drawn.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root of the help-button background states. Choosing the nested class chooses the
  /// resource name, and so the state that is drawn.
  /// </summary>
  internal abstract class HelpButtonBackground : WindowsXPPaintable
  {
    internal class HelpButtonBackgroundIdle : HelpButtonBackground
    {
      public HelpButtonBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButton", LayerRenderMethod.Background );
      }
    }

    internal class HelpButtonBackgroundDown : HelpButtonBackground
    {
      public HelpButtonBackgroundDown( ResourceSet resourceSet )
      {
        // The pressed background reads WindowHelpButtonDown with the same Background layer as the
        // other states.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonDown" , LayerRenderMethod.Background);
      }
    }

    internal class HelpButtonBackgroundDisabled : HelpButtonBackground
    {
      public HelpButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonDisabled", LayerRenderMethod.Background );
      }
    }

    internal class HelpButtonBackgroundHot : HelpButtonBackground, IPaintable
    {
      public HelpButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonOver", LayerRenderMethod.Background );
      }
    }

    /// <summary>
    /// Focused reads WindowHelpButtonFocused, the fifth state it shares with HelpButton.
    /// </summary>
    internal class HelpButtonBackgroundFocused : HelpButtonBackground, IPaintable
    {
      public HelpButtonBackgroundFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowHelpButtonFocused", LayerRenderMethod.Background );
      }
    }
  }
}
