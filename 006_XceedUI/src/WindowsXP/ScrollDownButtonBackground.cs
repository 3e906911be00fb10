/*
 * Builds a skin for each scroll-down button look from the supplied ResourceSet. Every state reads
 * the same resource name as the matching ScrollDownButton state: ScrollDownButton,
 * ScrollDownButtonDown, ScrollDownButtonDisabled or ScrollDownButtonOver. Each also passes
 * LayerRenderMethod.Background. ScrollDownGlyph reads the same names with LayerRenderMethod.Glyph.
 * The abstract base adds only the type, and each nested class finishes its work in its
 * constructor.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollDownButtonBackground : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollDownButtonBackground()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollDownButtonBackgroundIdle Class

    internal class ScrollDownButtonBackgroundIdle : ScrollDownButtonBackground
    {
      #region Constructors

      public ScrollDownButtonBackgroundIdle( ResourceSet resourceSet )
      {
        // Idle reads the unsuffixed name; renaming it here alone would pair this background with a
        // different image than ScrollDownGlyphIdle uses.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButton", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonBackgroundDown Class

    internal class ScrollDownButtonBackgroundDown : ScrollDownButtonBackground
    {
      #region Constructors

      public ScrollDownButtonBackgroundDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDown", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonBackgroundDisabled Class

    internal class ScrollDownButtonBackgroundDisabled : ScrollDownButtonBackground
    {
      #region Constructors

      public ScrollDownButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDisabled", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonBackgroundHot Class

    /// <summary>
    /// Names IPaintable in its base list, which the other three states here do not.
    /// </summary>
    internal class ScrollDownButtonBackgroundHot : ScrollDownButtonBackground, IPaintable
    {
      #region Constructors

      public ScrollDownButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonOver", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
