/*
 * Builds the glyph layer of the caption button for each state. It loads the same resource names as
 * CaptionButton and CaptionButtonBackground but passes LayerRenderMethod.Glyph, so glyph and
 * background exist as separate paintables built from one set of images.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root for the glyph states. Each nested constructor assigns Skin exactly once and adds
  /// no other behaviour.
  /// </summary>
  internal abstract class CaptionGlyph : WindowsXPPaintable
  {
    internal class CaptionGlyphIdle : CaptionGlyph
    {
      public CaptionGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButton", LayerRenderMethod.Glyph );
      }
    }

    internal class CaptionGlyphDown : CaptionGlyph
    {
      public CaptionGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDown", LayerRenderMethod.Glyph );
      }
    }

    internal class CaptionGlyphDisabled : CaptionGlyph
    {
      public CaptionGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDisabled", LayerRenderMethod.Glyph );
      }
    }

    internal class CaptionGlyphHot : CaptionGlyph, IPaintable
    {
      public CaptionGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonOver", LayerRenderMethod.Glyph );
      }
    }

    internal class CaptionGlyphFocused : CaptionGlyph, IPaintable
    {
      public CaptionGlyphFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonFocused", LayerRenderMethod.Glyph );
      }
    }
  }
}
