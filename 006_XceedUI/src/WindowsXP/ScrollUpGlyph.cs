/*
 * Builds the glyph skin of each scroll-up button look, reading the same resource names as
 * ScrollUpButtonBackground but passing LayerRenderMethod.Glyph. Constructing the wanted state
 * class is the whole use; the abstract base and its protected constructor hold no logic.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollUpGlyph : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollUpGlyph()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollUpGlyphIdle Class

    internal class ScrollUpGlyphIdle : ScrollUpGlyph
    {
      #region Constructors

      public ScrollUpGlyphIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare ScrollUpButton entry, so the idle glyph, the idle background and the
        // plain idle button share one entry.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButton", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollUpGlyphDown Class

    internal class ScrollUpGlyphDown : ScrollUpGlyph
    {
      #region Constructors

      public ScrollUpGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDown", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollUpGlyphDisabled Class

    internal class ScrollUpGlyphDisabled : ScrollUpGlyph
    {
      #region Constructors

      public ScrollUpGlyphDisabled( ResourceSet resourceSet )
      {
        // Disabled reads ScrollUpButtonDisabled, and unlike hot its suffix matches the class name.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDisabled", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollUpGlyphHot Class

    /// <summary>
    /// Lists IPaintable and reads the Over entry.
    /// </summary>
    internal class ScrollUpGlyphHot : ScrollUpGlyph, IPaintable
    {
      #region Constructors

      public ScrollUpGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonOver", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
