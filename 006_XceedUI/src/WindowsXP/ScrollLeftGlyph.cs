/*
 * Builds the glyph skin of each scroll-left button look, reading the same resource names as
 * ScrollLeftButtonBackground but passing LayerRenderMethod.Glyph. Constructing a state class is
 * all that is needed; the abstract base and its protected constructor carry no logic.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollLeftGlyph : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollLeftGlyph()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollLeftGlyphIdle Class

    internal class ScrollLeftGlyphIdle : ScrollLeftGlyph
    {
      #region Constructors

      public ScrollLeftGlyphIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare ScrollLeftButton entry, so the idle glyph, the idle background and
        // the plain idle button all draw on one entry.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButton", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftGlyphDown Class

    internal class ScrollLeftGlyphDown : ScrollLeftGlyph
    {
      #region Constructors

      public ScrollLeftGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDown", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftGlyphDisabled Class

    internal class ScrollLeftGlyphDisabled : ScrollLeftGlyph
    {
      #region Constructors

      public ScrollLeftGlyphDisabled( ResourceSet resourceSet )
      {
        // Disabled reads ScrollLeftButtonDisabled, and unlike hot its suffix matches the class
        // name.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDisabled", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftGlyphHot Class

    internal class ScrollLeftGlyphHot : ScrollLeftGlyph, IPaintable
    {
      #region Constructors

      public ScrollLeftGlyphHot( ResourceSet resourceSet )
      {
        // Hot reads the Over entry and also lists IPaintable.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonOver", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
