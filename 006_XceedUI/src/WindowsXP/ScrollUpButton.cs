/*
 * Supplies the idle, down, disabled and hot looks of the scroll-up button, each constructor
 * building its skin from the given ResourceSet with no LayerRenderMethod. ScrollUpButtonBackground
 * and ScrollUpGlyph read the same four entries with a LayerRenderMethod argument.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollUpButton : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty, so only nested states create instances.
    /// </summary>
    protected ScrollUpButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollUpButtonIdle Class

    internal class ScrollUpButtonIdle : ScrollUpButton
    {
      #region Constructors

      public ScrollUpButtonIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare ScrollUpButton entry, which the idle background and glyph classes
        // also read.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButton" );
      }

      #endregion
    }

    #endregion

    #region ScrollUpButtonDown Class

    internal class ScrollUpButtonDown : ScrollUpButton
    {
      #region Constructors

      public ScrollUpButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollUpButtonDisabled Class

    internal class ScrollUpButtonDisabled : ScrollUpButton
    {
      #region Constructors

      public ScrollUpButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonDisabled" );
      }

      #endregion
    }

    #endregion    

    #region ScrollUpButtonHot Class

    /// <summary>
    /// Lists IPaintable, which its three siblings do not.
    /// </summary>
    internal class ScrollUpButtonHot : ScrollUpButton, IPaintable
    {
      #region Constructors

      public ScrollUpButtonHot( ResourceSet resourceSet )
      {
        // Hot maps to the Over suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollUpButtonOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
