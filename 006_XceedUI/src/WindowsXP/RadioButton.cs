/*
 * Maps each radio-button look to a paintable whose constructor assigns Skin from
 * ImageSkinBuilder.BuildFromResource, reading the ResourceSet it is given under a fixed name and
 * passing no LayerRenderMethod. The abstract base holds no logic. A caller selects a look by
 * choosing which nested class to construct, and that choice alone fixes which resource entry is
 * read. Eight looks are covered: four plain and four checked.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class RadioButton : WindowsXPPaintable
  {
    #region Constructors

    /// <summary>
    /// Protected and empty, so instances come only from the nested state classes, which can reach
    /// it because they derive from this type.
    /// </summary>
    protected RadioButton()
    {
    }

    #endregion

    #region Private Inner Classes

    #region RadioButtonIdle Class

    internal class RadioButtonIdle : RadioButton
    {
      #region Constructors

      public RadioButtonIdle( ResourceSet resourceSet )
      {
        // Idle takes the bare control name, and every other state here extends that name with
        // Down, Over, Disabled or Checked.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButton" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonDown Class

    internal class RadioButtonDown : RadioButton
    {
      #region Constructors

      public RadioButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonDown" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonHot Class

    internal class RadioButtonHot : RadioButton
    {
      #region Constructors

      public RadioButtonHot( ResourceSet resourceSet )
      {
        // The hot state reads the entry ending in Over, so the class suffix Hot and the resource
        // suffix differ.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonOver" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonDisabled Class

    internal class RadioButtonDisabled : RadioButton
    {
      #region Constructors

      public RadioButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonDisabled" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonCheckedDisabled Class
    
    internal class RadioButtonCheckedDisabled : RadioButton
    {
      #region Constructors

      public RadioButtonCheckedDisabled( ResourceSet resourceSet )
      {
        // Checked names put Checked first and the state second, so checked plus disabled gives
        // RadioButtonCheckedDisabled.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonCheckedDisabled" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonChecked Class

    internal class RadioButtonChecked : RadioButton
    {
      #region Constructors

      public RadioButtonChecked( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonChecked" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonCheckedDown Class

    internal class RadioButtonCheckedDown : RadioButton
    {
      #region Constructors

      public RadioButtonCheckedDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonCheckedDown" );
      }

      #endregion
    }

    #endregion

    #region RadioButtonCheckedHot Class

    internal class RadioButtonCheckedHot : RadioButton
    {
      #region Constructors

      public RadioButtonCheckedHot( ResourceSet resourceSet )
      {
        // The same pattern holds for hot: RadioButtonChecked plus Over gives
        // RadioButtonCheckedOver.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "RadioButtonCheckedOver" );
      }

      #endregion
    }

    #endregion

    #endregion Private Inner Classes
  }
}
