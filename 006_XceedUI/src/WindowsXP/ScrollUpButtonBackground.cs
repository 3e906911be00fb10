/*
 * Builds a skin for each scroll-up button look from the supplied ResourceSet. Each state reads the
 * same name as its ScrollUpButton counterpart and passes LayerRenderMethod.Background.
 * ScrollUpGlyph reads the same entries with LayerRenderMethod.Glyph. All work happens in the
 * nested constructors, which assign the built skin to Skin.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollUpButtonBackground : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollUpButtonBackground()
    {

    }

    #endregion

    #region Private Inner Classes

    #region ScrollUpButtonBackgroundIdle Class

    internal class ScrollUpButtonBackgroundIdle : ScrollUpButtonBackground
    {
      #region Constructors

      public ScrollUpButtonBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButton", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollUpButtonBackgroundDown Class

    internal class ScrollUpButtonBackgroundDown : ScrollUpButtonBackground
    {
      #region Constructors

      public ScrollUpButtonBackgroundDown( ResourceSet resourceSet )
      {
        // Reads the same entry as ScrollUpGlyphDown; renaming one alone would take the pressed
        // background and glyph from different images.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDown", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion
    
    #region ScrollUpButtonBackgroundDisabled Class

    internal class ScrollUpButtonBackgroundDisabled : ScrollUpButtonBackground
    {
      #region Constructors

      public ScrollUpButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDisabled", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #region ScrollUpButtonBackgroundHot Class

    /// <summary>
    /// This hot state lists IPaintable, and the other three do not.
    /// </summary>
    internal class ScrollUpButtonBackgroundHot : ScrollUpButtonBackground, IPaintable
    {
      #region Constructors

      public ScrollUpButtonBackgroundHot( ResourceSet resourceSet )
      {
        // Hot reads the Over entry, shared with ScrollUpGlyphHot.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonOver", LayerRenderMethod.Background );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
