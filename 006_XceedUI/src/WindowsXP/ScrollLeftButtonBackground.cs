/*
 * Builds a skin for each scroll-left button look from the supplied ResourceSet. Each state reads
 * the same name as its ScrollLeftButton counterpart: ScrollLeftButton, ScrollLeftButtonDown,
 * ScrollLeftButtonDisabled or ScrollLeftButtonOver. Each also passes LayerRenderMethod.Background.
 * ScrollLeftGlyph reads the same entries with LayerRenderMethod.Glyph.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollLeftButtonBackground : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty, so only the nested states derived from this type create instances.
    /// </summary>
    protected ScrollLeftButtonBackground()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollLeftButtonBackgroundIdle Class

    internal class ScrollLeftButtonBackgroundIdle : ScrollLeftButtonBackground
    {
      #region Constructors

      public ScrollLeftButtonBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButton", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftButtonBackgroundDown Class

    internal class ScrollLeftButtonBackgroundDown : ScrollLeftButtonBackground
    {
      #region Constructors

      public ScrollLeftButtonBackgroundDown( ResourceSet resourceSet )
      {
        // Reads the same entry as ScrollLeftGlyphDown; renaming one alone would take the pressed
        // background and glyph from different images.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDown", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion
    
    #region ScrollLeftButtonBackgroundDisabled Class

    internal class ScrollLeftButtonBackgroundDisabled : ScrollLeftButtonBackground
    {
      #region Constructors

      public ScrollLeftButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDisabled", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftButtonBackgroundHot Class

    /// <summary>
    /// Only this hot state lists IPaintable in its base list.
    /// </summary>
    internal class ScrollLeftButtonBackgroundHot : ScrollLeftButtonBackground, IPaintable
    {
      #region Constructors

      public ScrollLeftButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonOver", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
