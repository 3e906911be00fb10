/*
 * Supplies the idle, down, disabled and hot looks of the vertical scroll thumb from the given
 * ResourceSet. Each name puts Vertical between ScrollThumb and the state suffix, so the pressed
 * state reads ScrollThumbVerticalDown. This keeps these images apart from ScrollThumb's.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class ScrollThumbVertical : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty; the nested state classes are the only source of instances.
    /// </summary>
    protected ScrollThumbVertical()
    {
    }

    #endregion

    #region Private Inner Classes
    #region ScrollThumbVerticalIdle Class

    internal class ScrollThumbVerticalIdle : ScrollThumbVertical
    {
      #region Constructors

      public ScrollThumbVerticalIdle( ResourceSet resourceSet )
      {
        // Idle reads ScrollThumbVertical with no state suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbVertical" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbVerticalDown Class

    internal class ScrollThumbVerticalDown : ScrollThumbVertical
    {
      #region Constructors

      public ScrollThumbVerticalDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbVerticalDown" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbVerticalDisabled Class

    internal class ScrollThumbVerticalDisabled : ScrollThumbVertical
    {
      #region Constructors

      public ScrollThumbVerticalDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbVerticalDisabled" );
      }

      #endregion
    }

    #endregion

    #region ScrollThumbVerticalHot Class

    /// <summary>
    /// Lists IPaintable and reads the Over entry, matching the other hot classes of the scroll
    /// thumb and shaft.
    /// </summary>
    internal class ScrollThumbVerticalHot : ScrollThumbVertical, IPaintable
    {
      #region Constructors

      public ScrollThumbVerticalHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ScrollThumbVerticalOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
