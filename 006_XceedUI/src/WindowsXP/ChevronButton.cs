/*
 * Builds skinned paintables for toolbar chevrons in four states (idle, down, disabled, hot), as
 * whole buttons and as glyph-only layers, each in a horizontal and a vertical form. The horizontal
 * button loads the ToolBarVerticalChevron images as they are. The horizontal glyph loads the
 * ToolBarHorizontalChevron images with LayerRenderMethod.Glyph. Both vertical classes load the
 * ToolBarVerticalChevron images and then rotate the freshly built skin with Rotate90FlipX, so the
 * vertical forms are derived from the horizontal button's images rather than loaded from resources
 * of their own. None of these families has a Focused state.
 */
using System.Resources;
using System.Drawing;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;


namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Root of the horizontal chevron button states. Its skins are used unrotated, in the orientation
  /// stored in the resources.
  /// </summary>
  internal abstract class HorizontalChevronButton : WindowsXPPaintable
  {
    internal class HorizontalChevronButtonIdle : HorizontalChevronButton
    {
      public HorizontalChevronButtonIdle( ResourceSet resourceSet )
      {
        // Uses the ToolBarVerticalChevron resource name, the same one the vertical button rotates,
        // so both button orientations share one image set.
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevron" );
      }
    }

    internal class HorizontalChevronButtonDown : HorizontalChevronButton
    {
      public HorizontalChevronButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDown" );
      }
    }

    internal class HorizontalChevronButtonDisabled : HorizontalChevronButton
    {
      public HorizontalChevronButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDisabled" );
      }
    }

    internal class HorizontalChevronButtonHot : HorizontalChevronButton, IPaintable
    {
      public HorizontalChevronButtonHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronOver" );
      }
    }

  }

  /// <summary>
  /// Root of the horizontal glyph states. Unlike the horizontal button, these read the
  /// ToolBarHorizontalChevron resources and only their glyph layer.
  /// </summary>
  internal abstract class HorizontalChevronGlyph : WindowsXPPaintable
  {
    internal class HorizontalChevronGlyphIdle : HorizontalChevronGlyph
    {
      public HorizontalChevronGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarHorizontalChevron", LayerRenderMethod.Glyph );
      }
    }

    internal class HorizontalChevronGlyphDown : HorizontalChevronGlyph
    {
      public HorizontalChevronGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarHorizontalChevronDown", LayerRenderMethod.Glyph );
      }
    }

    internal class HorizontalChevronGlyphDisabled : HorizontalChevronGlyph
    {
      public HorizontalChevronGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarHorizontalChevronDisabled", LayerRenderMethod.Glyph );
      }
    }

    internal class HorizontalChevronGlyphHot : HorizontalChevronGlyph, IPaintable
    {
      public HorizontalChevronGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarHorizontalChevronOver", LayerRenderMethod.Glyph );
      }
    }

  }

  /// <summary>
  /// Root of the vertical button states. Every constructor builds from the same names as
  /// HorizontalChevronButton and then transposes the result.
  /// </summary>
  internal abstract class VerticalChevronButton : WindowsXPPaintable
  {
    internal class VerticalChevronButtonIdle : VerticalChevronButton
    {
      public VerticalChevronButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevron" );
        // RotateFlip must come after the assignment because it acts on the skin just stored;
        // before that, the backing field is still null. Rotate90FlipX is the System.Drawing
        // transform that turns an image 90° clockwise and then mirrors it horizontally, which
        // together swap the x and y axes. A pixel at (3, 7) ends up at (7, 3), and a 40×12 image
        // becomes 12×40.
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronButtonDown : VerticalChevronButton
    {
      public VerticalChevronButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDown" );
        // Same build-then-transpose order as the idle state, applied to the pressed images.
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronButtonDisabled : VerticalChevronButton
    {
      public VerticalChevronButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDisabled" );
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronButtonHot : VerticalChevronButton, IPaintable
    {
      public VerticalChevronButtonHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronOver" );
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }
  }

  /// <summary>
  /// Root of the vertical glyph states. They read the ToolBarVerticalChevron resources, not the
  /// ToolBarHorizontalChevron ones the horizontal glyph uses, and transpose the glyph layer.
  /// </summary>
  internal abstract class VerticalChevronGlyph : WindowsXPPaintable
  {
    internal class VerticalChevronGlyphIdle : VerticalChevronGlyph
    {
      public VerticalChevronGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevron", LayerRenderMethod.Glyph );
        // The glyph gets the same Rotate90FlipX as the vertical button, so layers built from one
        // resource name stay in the same orientation.
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronGlyphDown : VerticalChevronGlyph
    {
      public VerticalChevronGlyphDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDown", LayerRenderMethod.Glyph );
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronGlyphDisabled : VerticalChevronGlyph
    {
      public VerticalChevronGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronDisabled", LayerRenderMethod.Glyph );
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }

    internal class VerticalChevronGlyphHot : VerticalChevronGlyph, IPaintable
    {
      public VerticalChevronGlyphHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "ToolBarVerticalChevronOver", LayerRenderMethod.Glyph );
        this.Skin.RotateFlip( RotateFlipType.Rotate90FlipX );
      }
    }
  }
}
