/*
 * Background layer of the combo-box button. Each of the four states loads the same resource name
 * as ComboBoxButton but with LayerRenderMethod.Background, so it can be painted apart from
 * ComboBoxGlyph, which uses the same names for the glyph layer.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root. Like ComboBoxButton, it has only idle, down, disabled and hot states.
  /// </summary>
  internal abstract class ComboBoxButtonBackground : WindowsXPPaintable
  {
    internal class ComboBoxButtonBackgroundIdle : ComboBoxButtonBackground
    {
      public ComboBoxButtonBackgroundIdle( ResourceSet resourceSet )
      {
        // Idle reads the bare ComboBoxButton name; the other states add a Down, Disabled or Over
        // suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButton", LayerRenderMethod.Background );
      }
    }

    internal class ComboBoxButtonBackgroundDown : ComboBoxButtonBackground
    {
      public ComboBoxButtonBackgroundDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDown", LayerRenderMethod.Background );
      }
    }

    internal class ComboBoxButtonBackgroundDisabled : ComboBoxButtonBackground
    {
      public ComboBoxButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDisabled", LayerRenderMethod.Background );
      }
    }

    internal class ComboBoxButtonBackgroundHot : ComboBoxButtonBackground, IPaintable
    {
      public ComboBoxButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonOver", LayerRenderMethod.Background );
      }
    }
  }
}
