/*
 * Supplies the idle, down, disabled and hot looks of the scroll thumb, each loading its skin from
 * the given ResourceSet under ScrollThumb plus a state suffix. The vertical thumb has its own
 * classes and entries in ScrollThumbVertical.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollThumb : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty, so only the nested states create instances.
    /// </summary>
    protected ScrollThumb()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollThumbIdle Class

    internal class ScrollThumbIdle : ScrollThumb
    {
      #region Constructors

      public ScrollThumbIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare name, while down, disabled and hot append Down, Disabled and Over.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumb" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbDown Class

    internal class ScrollThumbDown : ScrollThumb
    {
      #region Constructors

      public ScrollThumbDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbDisabled Class

    internal class ScrollThumbDisabled : ScrollThumb
    {
      #region Constructors

      public ScrollThumbDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbHot Class

    /// <summary>
    /// Only the hot state here lists IPaintable in its base list.
    /// </summary>
    internal class ScrollThumbHot : ScrollThumb, IPaintable
    {
      #region Constructors

      public ScrollThumbHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
