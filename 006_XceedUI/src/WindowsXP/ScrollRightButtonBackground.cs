/*
 * Builds a skin for each scroll-right button look. Every nested state reads the resource name used
 * by the matching ScrollRightButton state and passes LayerRenderMethod.Background.
 * ScrollRightGlyph reads the same names with LayerRenderMethod.Glyph. Each class does all its work
 * in its constructor, assigning the built skin to Skin.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollRightButtonBackground : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollRightButtonBackground()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollRightButtonBackgroundIdle Class

    internal class ScrollRightButtonBackgroundIdle : ScrollRightButtonBackground
    {
      #region Constructors

      public ScrollRightButtonBackgroundIdle( ResourceSet resourceSet )
      {
        // Idle reads the unsuffixed entry; changing it without changing ScrollRightGlyphIdle would
        // take background and glyph from different images.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButton", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollRightButtonBackgroundDown Class

    internal class ScrollRightButtonBackgroundDown : ScrollRightButtonBackground
    {
      #region Constructors

      public ScrollRightButtonBackgroundDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDown", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion
    
    #region ScrollRightButtonBackgroundDisabled Class

    internal class ScrollRightButtonBackgroundDisabled : ScrollRightButtonBackground
    {
      #region Constructors

      public ScrollRightButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDisabled", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollRightButtonBackgroundHot Class

    /// <summary>
    /// This hot state lists IPaintable in its base list, and the other three do not.
    /// </summary>
    internal class ScrollRightButtonBackgroundHot : ScrollRightButtonBackground, IPaintable
    {
      #region Constructors

      public ScrollRightButtonBackgroundHot( ResourceSet resourceSet )
      {
        // Hot reads ScrollRightButtonOver, the same entry that ScrollRightGlyphHot reads.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonOver", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
