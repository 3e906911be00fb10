/*
 * Builds the glyph skin of each scroll-down button look from the supplied ResourceSet. Each nested
 * class reads the same resource name as its ScrollDownButtonBackground counterpart and differs
 * only by passing LayerRenderMethod.Glyph. As a result, a state's background and glyph come from
 * one entry.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollDownGlyph : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollDownGlyph()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollDownGlyphIdle

    internal class ScrollDownGlyphIdle : ScrollDownGlyph
    {
      #region Constructors

      public ScrollDownGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButton", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollDownGlyphDown

    internal class ScrollDownGlyphDown : ScrollDownGlyph
    {
      #region Constructors

      public ScrollDownGlyphDown( ResourceSet resourceSet )
      {
        // Down reads ScrollDownButtonDown, the entry that ScrollDownButtonDown and
        // ScrollDownButtonBackgroundDown also read.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDown", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollDownGlyphDisabled

    internal class ScrollDownGlyphDisabled : ScrollDownGlyph
    {
      #region Constructors

      public ScrollDownGlyphDisabled( ResourceSet resourceSet )
      {
        // Disabled keeps the same suffix in the class name and the resource name.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDisabled", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #region ScrollDownGlyphHot

    internal class ScrollDownGlyphHot : ScrollDownGlyph, IPaintable
    {
      #region Constructors

      public ScrollDownGlyphHot( ResourceSet resourceSet )
      {
        // Hot maps to the Over entry, and like the other hot classes in this family it also lists
        // IPaintable.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonOver", LayerRenderMethod.Glyph );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
