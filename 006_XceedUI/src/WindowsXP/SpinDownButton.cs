/*
 * Supplies the idle, down, disabled and hot looks of the spin-down button. Each constructor builds
 * its skin from the given ResourceSet under SpinDownButton plus a state suffix. No
 * LayerRenderMethod is passed in any of them.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class SpinDownButton : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty; only the nested states create instances.
    /// </summary>
    protected SpinDownButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region SpinDownButtonIdle Class

    internal class SpinDownButtonIdle : SpinDownButton
    {
      #region Constructors

      public SpinDownButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "SpinDownButton" );
      }

      #endregion
    }

    #endregion

    #region SpinDownButtonDown Class

    internal class SpinDownButtonDown : SpinDownButton
    {
      #region Constructors

      public SpinDownButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "SpinDownButtonDown" );
      }

      #endregion
    }

    #endregion

    #region SpinDownButtonDisabled Class

    internal class SpinDownButtonDisabled : SpinDownButton
    {
      #region Constructors

      public SpinDownButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "SpinDownButtonDisabled" );
      }

      #endregion
    }

    #endregion

    #region SpinDownButtonHot Class
    
    /// <summary>
    /// Lists IPaintable beside WindowsXPPaintable, unlike its three siblings.
    /// </summary>
    internal class SpinDownButtonHot : SpinDownButton, IPaintable
    {
      #region Constructors

      public SpinDownButtonHot( ResourceSet resourceSet )
      {
        // Hot reads SpinDownButtonOver, using Over for the hot state.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "SpinDownButtonOver" );
      }

      #endregion
    }
    #endregion

    #endregion Private Inner Classes
  }
}
