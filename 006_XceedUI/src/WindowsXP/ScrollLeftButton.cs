/*
 * Supplies the idle, down, disabled and hot looks of the scroll-left button, each constructor
 * loading its skin from the given ResourceSet with no LayerRenderMethod.
 * ScrollLeftButtonBackground and ScrollLeftGlyph read these same four entries with a
 * LayerRenderMethod argument.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollLeftButton : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollLeftButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollLeftButtonIdle Class

    internal class ScrollLeftButtonIdle : ScrollLeftButton
    {
      #region Constructors

      public ScrollLeftButtonIdle( ResourceSet resourceSet )
      {
        // Idle reads the unsuffixed ScrollLeftButton entry, which the idle background and glyph
        // classes also read.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButton" );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftButtonDown Class

    internal class ScrollLeftButtonDown : ScrollLeftButton
    {
      #region Constructors

      public ScrollLeftButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollLeftButtonDisabled Class

    internal class ScrollLeftButtonDisabled : ScrollLeftButton
    {
      #region Constructors

      public ScrollLeftButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonDisabled" );
      }

      #endregion
    }

    #endregion    

    #region ScrollLeftButtonHot Class

    /// <summary>
    /// Lists IPaintable besides WindowsXPPaintable, unlike its three siblings.
    /// </summary>
    internal class ScrollLeftButtonHot : ScrollLeftButton, IPaintable
    {
      #region Constructors

      public ScrollLeftButtonHot( ResourceSet resourceSet )
      {
        // Hot maps to the Over suffix, as in the other scroll buttons.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollLeftButtonOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
