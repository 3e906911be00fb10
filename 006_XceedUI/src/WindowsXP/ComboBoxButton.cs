/*
 * Supplies the combo-box drop-down button in four states, with no Focused one. Unlike the
 * window-button families, these whole-button classes pass LayerRenderMethod.GlyphAndBackground
 * explicitly rather than leaving out the layer argument.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root of the four states. Each constructor sets Skin once from a ComboBoxButton
  /// resource name.
  /// </summary>
  internal abstract class ComboBoxButton : WindowsXPPaintable
  {
    internal class ComboBoxButtonIdle : ComboBoxButton
    {
      public ComboBoxButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButton", LayerRenderMethod.GlyphAndBackground );
      }
    }

    internal class ComboBoxButtonDown : ComboBoxButton
    {
      public ComboBoxButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDown", LayerRenderMethod.GlyphAndBackground );
      }
    }

    internal class ComboBoxButtonDisabled : ComboBoxButton
    {
      public ComboBoxButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDisabled", LayerRenderMethod.GlyphAndBackground );
      }
    }

    internal class ComboBoxButtonHot : ComboBoxButton, IPaintable
    {
      public ComboBoxButtonHot( ResourceSet resourceSet )
      {
        // The hot state reads ComboBoxButtonOver.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonOver", LayerRenderMethod.GlyphAndBackground );
      }
    }
  }
}
