/*
 * Supplies the idle, down, disabled and hot looks of the vertical scroll gripper from the given
 * ResourceSet. Each name inserts Vertical before the state suffix, so the down state reads
 * ScrollGripperVerticalDown rather than ScrollGripperDown. This keeps these images apart from
 * ScrollGripper's.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollGripperVertical : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollGripperVertical()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollGripperVerticalIdle Class

    internal class ScrollGripperVerticalIdle : ScrollGripperVertical
    {
      #region Constructors

      public ScrollGripperVerticalIdle( ResourceSet resourceSet )
      {
        // Idle reads the name with Vertical and no state suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperVertical" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperVerticalDown Class

    internal class ScrollGripperVerticalDown : ScrollGripperVertical
    {
      #region Constructors

      public ScrollGripperVerticalDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperVerticalDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperVerticalDisabled Class

    internal class ScrollGripperVerticalDisabled : ScrollGripperVertical
    {
      #region Constructors

      public ScrollGripperVerticalDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperVerticalDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperVerticalHot Class

    /// <summary>
    /// Like ScrollGripperHot, this hot class does not list IPaintable in its base list.
    /// </summary>
    internal class ScrollGripperVerticalHot : ScrollGripperVertical
    {
      #region Constructors

      public ScrollGripperVerticalHot( ResourceSet resourceSet )
      {
        // Hot reads ScrollGripperVerticalOver, with Vertical first and then Over.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperVerticalOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
