/*
 * Builds the glyph skin of each scroll-right button look from the supplied ResourceSet. Each
 * nested class reads the same name as its ScrollRightButtonBackground counterpart and passes
 * LayerRenderMethod.Glyph instead. As a result, one resource entry serves both of a state's
 * layers.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollRightGlyph : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty; the nested states are the only way to get an instance.
    /// </summary>
    protected ScrollRightGlyph()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollRightGlyphIdle Class

    internal class ScrollRightGlyphIdle : ScrollRightGlyph
    {
      #region Constructors

      public ScrollRightGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButton", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollRightGlyphDown Class

    internal class ScrollRightGlyphDown : ScrollRightGlyph
    {
      #region Constructors

      public ScrollRightGlyphDown( ResourceSet resourceSet )
      {
        // Down reads ScrollRightButtonDown, which the plain button and background down states also
        // read.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDown", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollRightGlyphDisabled Class

    internal class ScrollRightGlyphDisabled : ScrollRightGlyph
    {
      #region Constructors

      public ScrollRightGlyphDisabled( ResourceSet resourceSet )
      {
        // Disabled reads the same Disabled entry as the background's disabled state, so the two
        // layers of a disabled button share one source.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDisabled", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollRightGlyphHot Class

    /// <summary>
    /// Hot lists IPaintable and reads the Over entry.
    /// </summary>
    internal class ScrollRightGlyphHot : ScrollRightGlyph, IPaintable
    {
      #region Constructors

      public ScrollRightGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonOver", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
