/*
 * Glyph-only counterpart of CloseButton. Each of the five state classes builds its Skin from the
 * matching WindowCloseButton resource with LayerRenderMethod.Glyph, so it pairs with
 * CloseButtonBackground for the same state.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root of the glyph states. A state is chosen by constructing the matching nested
  /// class, and its Skin stays fixed after construction unless it is reassigned through the setter.
  /// </summary>
  internal abstract class CloseGlyph : WindowsXPPaintable
  {
    internal class CloseGlyphIdle : CloseGlyph
    {
      public CloseGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButton", LayerRenderMethod.Glyph );
      }
    }

    internal class CloseGlyphDown : CloseGlyph
    {
      public CloseGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDown", LayerRenderMethod.Glyph );
      }
    }

    internal class CloseGlyphDisabled : CloseGlyph
    {
      public CloseGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDisabled", LayerRenderMethod.Glyph );
      }
    }

    internal class CloseGlyphHot : CloseGlyph, IPaintable
    {
      public CloseGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonOver", LayerRenderMethod.Glyph );
      }
    }

    internal class CloseGlyphFocused : CloseGlyph, IPaintable
    {
      public CloseGlyphFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonFocused", LayerRenderMethod.Glyph );
      }
    }
  }
}
