/*
 * Supplies the idle, down, disabled and hot looks of the scroll shaft. Each constructor builds its
 * skin from the given ResourceSet under ScrollShaft plus a state suffix, with no
 * LayerRenderMethod. Vertical shafts use ScrollShaftVertical and its own entries.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollShaft : WindowsXPPaintable
  {
    #region Constructors

    protected ScrollShaft()
    {
    }

    #endregion

    #region Private Inner Classes

    #region ScrollShaftIdle Class

    internal class ScrollShaftIdle : ScrollShaft
    {
      #region Constructors

      public ScrollShaftIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare ScrollShaft entry, and every other state appends Down, Disabled or
        // Over.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaft" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftDown Class

    internal class ScrollShaftDown : ScrollShaft
    {
      #region Constructors

      public ScrollShaftDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftDisabled Class

    internal class ScrollShaftDisabled : ScrollShaft
    {
      #region Constructors

      public ScrollShaftDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollShaftHot Class

    /// <summary>
    /// Lists IPaintable beside WindowsXPPaintable, unlike the three other states.
    /// </summary>
    internal class ScrollShaftHot : ScrollShaft, IPaintable
    {
      #region Constructors

      public ScrollShaftHot( ResourceSet resourceSet )
      {
        // Hot maps to the Over suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollShaftOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
