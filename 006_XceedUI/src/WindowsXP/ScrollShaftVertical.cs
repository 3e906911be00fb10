/*
 * Supplies the idle, down, disabled and hot looks of the vertical scroll shaft from the given
 * ResourceSet. Vertical sits before the state suffix in each name, so the disabled state reads
 * ScrollShaftVerticalDisabled. This keeps these images separate from ScrollShaft's.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollShaftVertical : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty; instances come only from the nested state classes.
    /// </summary>
    protected ScrollShaftVertical()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollShaftVerticalIdle Class

    internal class ScrollShaftVerticalIdle : ScrollShaftVertical
    {
      #region Constructors

      public ScrollShaftVerticalIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftVertical" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftVerticalDown Class

    internal class ScrollShaftVerticalDown : ScrollShaftVertical
    {
      #region Constructors

      public ScrollShaftVerticalDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftVerticalDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftVerticalDisabled Class

    internal class ScrollShaftVerticalDisabled : ScrollShaftVertical
    {
      #region Constructors

      public ScrollShaftVerticalDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftVerticalDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftVerticalHot Class

    /// <summary>
    /// Unlike the vertical gripper's hot class, this one lists IPaintable in its base list.
    /// </summary>
    internal class ScrollShaftVerticalHot : ScrollShaftVertical, IPaintable
    {
      #region Constructors

      public ScrollShaftVerticalHot( ResourceSet resourceSet )
      {
        // Hot reads ScrollShaftVerticalOver, with Vertical first and then Over.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftVerticalOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
