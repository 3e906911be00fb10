/*
 * Glyph layer of the combo-box button in four states. It is built from the same ComboBoxButton
 * resource names as ComboBoxButtonBackground but with LayerRenderMethod.Glyph. All painting comes
 * from WindowsXPPaintable, which hands the full rectangle to the skin.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root of the glyph states. It adds nothing to WindowsXPPaintable.
  /// </summary>
  internal abstract class ComboBoxGlyph : WindowsXPPaintable
  {
    internal class ComboBoxGlyphIdle : ComboBoxGlyph
    {
      public ComboBoxGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButton", LayerRenderMethod.Glyph );
      }
    }

    internal class ComboBoxGlyphDown : ComboBoxGlyph
    {
      public ComboBoxGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDown", LayerRenderMethod.Glyph );
      }
    }

    internal class ComboBoxGlyphDisabled : ComboBoxGlyph
    {
      public ComboBoxGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonDisabled", LayerRenderMethod.Glyph );
      }
    }

    internal class ComboBoxGlyphHot : ComboBoxGlyph, IPaintable
    {
      public ComboBoxGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ComboBoxButtonOver", LayerRenderMethod.Glyph );
      }
    }
  }
}
