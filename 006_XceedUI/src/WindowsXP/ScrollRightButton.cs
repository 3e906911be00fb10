/*
 * Supplies the idle, down, disabled and hot looks of the scroll-right button from the given
 * ResourceSet, with no LayerRenderMethod. The same four names are ScrollRightButton plus either no
 * suffix or Down, Disabled or Over. ScrollRightButtonBackground and ScrollRightGlyph read them
 * again with a LayerRenderMethod argument.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollRightButton : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty, so only the nested state classes make instances.
    /// </summary>
    protected ScrollRightButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollRightButtonIdle Class

    internal class ScrollRightButtonIdle : ScrollRightButton
    {
      #region Constructors

      public ScrollRightButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButton" );
      }

      #endregion
    }

    #endregion

    #region ScrollRightButtonDown Class

    internal class ScrollRightButtonDown : ScrollRightButton
    {
      #region Constructors

      public ScrollRightButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollRightButtonDisabled Class

    internal class ScrollRightButtonDisabled : ScrollRightButton
    {
      #region Constructors

      public ScrollRightButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollRightButtonHot Class

    /// <summary>
    /// Lists IPaintable, which the idle, down and disabled states here do not.
    /// </summary>
    internal class ScrollRightButtonHot : ScrollRightButton, IPaintable
    {
      #region Constructors

      public ScrollRightButtonHot( ResourceSet resourceSet )
      {
        // Hot maps to the Over suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollRightButtonOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
