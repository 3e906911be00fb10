/*
 * Background-only counterpart of CloseButton. Every state loads the same WindowCloseButton
 * resource name as its CloseButton twin but passes LayerRenderMethod.Background, so the skin
 * covers just that layer and the matching CloseGlyph can supply the other.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root for the five background states. None of the nested classes adds members beyond
  /// the constructor that sets Skin.
  /// </summary>
  internal abstract class CloseButtonBackground : WindowsXPPaintable
  {
    internal class CloseButtonBackgroundIdle : CloseButtonBackground
    {
      public CloseButtonBackgroundIdle( ResourceSet resourceSet )
      {
        // Idle uses the bare WindowCloseButton name; the other states append Down, Disabled, Over
        // or Focused.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButton", LayerRenderMethod.Background );
      }
    }

    internal class CloseButtonBackgroundDown : CloseButtonBackground
    {
      public CloseButtonBackgroundDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDown", LayerRenderMethod.Background );
      }
    }

    internal class CloseButtonBackgroundDisabled : CloseButtonBackground
    {
      public CloseButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDisabled", LayerRenderMethod.Background );
      }
    }

    internal class CloseButtonBackgroundHot : CloseButtonBackground, IPaintable
    {
      public CloseButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonOver", LayerRenderMethod.Background );
      }
    }

    internal class CloseButtonBackgroundFocused : CloseButtonBackground, IPaintable
    {
      public CloseButtonBackgroundFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonFocused", LayerRenderMethod.Background );
      }
    }
  }
}
