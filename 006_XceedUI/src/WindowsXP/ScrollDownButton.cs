/*
 * Supplies the idle, down, disabled and hot looks of the scroll-down button, each building its
 * skin from the given ResourceSet in its constructor. No LayerRenderMethod is passed here.
 * ScrollDownButtonBackground and ScrollDownGlyph read these same four entries and pass Background
 * or Glyph.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollDownButton : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollDownButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollDownButtonIdle Class

    internal class ScrollDownButtonIdle : ScrollDownButton
    {
      #region Constructors

      public ScrollDownButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButton" );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonDown Class

    internal class ScrollDownButtonDown : ScrollDownButton
    {
      #region Constructors

      public ScrollDownButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonDisabled Class

    internal class ScrollDownButtonDisabled : ScrollDownButton
    {
      #region Constructors

      public ScrollDownButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollDownButtonHot Class

    /// <summary>
    /// Only this hot class names IPaintable in its base list alongside WindowsXPPaintable; its
    /// three siblings rely on the base alone.
    /// </summary>
    internal class ScrollDownButtonHot : ScrollDownButton, IPaintable
    {
      #region Constructors

      public ScrollDownButtonHot( ResourceSet resourceSet )
      {
        // Hot reads the entry with the Over suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollDownButtonOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
