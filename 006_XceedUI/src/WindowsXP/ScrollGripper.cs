/*
 * Supplies the idle, down, disabled and hot looks of the scroll gripper. Each constructor loads
 * its skin from the given ResourceSet under ScrollGripper plus a state suffix, with no
 * LayerRenderMethod. Vertical grippers use separate classes and entries in ScrollGripperVertical.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollGripper : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollGripper()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollGripperIdle Class

    internal class ScrollGripperIdle : ScrollGripper
    {
      #region Constructors

      public ScrollGripperIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripper" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperDown Class

    internal class ScrollGripperDown : ScrollGripper
    {
      #region Constructors

      public ScrollGripperDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperDisabled Class

    internal class ScrollGripperDisabled : ScrollGripper
    {
      #region Constructors

      public ScrollGripperDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollGripperHot Class

    /// <summary>
    /// Unlike the scroll button, shaft and thumb hot classes, this one does not list IPaintable,
    /// relying on WindowsXPPaintable alone.
    /// </summary>
    internal class ScrollGripperHot : ScrollGripper
    {
      #region Constructors

      public ScrollGripperHot( ResourceSet resourceSet )
      {
        // Hot loads ScrollGripperOver, so the Over suffix stands for the hot state here too.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollGripperOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
