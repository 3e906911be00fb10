/*
 * Wraps the scroll bar size box image, built from a caller's ResourceSet when the nested class is
 * constructed.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollBarSizeBox : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollBarSizeBox()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollBarSizeBoxIdle Class

    /// <summary>
    /// This is the only concrete subclass, so there is no down, hot or disabled image to choose
    /// from.
    /// </summary>
    internal class ScrollBarSizeBoxIdle : ScrollBarSizeBox
    {
      #region Constructors

      public ScrollBarSizeBoxIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollBarSizeBox" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
