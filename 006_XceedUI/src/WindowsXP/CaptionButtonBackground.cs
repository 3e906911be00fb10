/*
 * Builds the background layer of the caption button for each state. The nested classes load the
 * same resource names as the CaptionButton states but pass LayerRenderMethod.Background, so the
 * Skin is built for that layer of the images. Each constructor sets Skin once, and painting is
 * inherited from WindowsXPPaintable.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root shared by the five state classes. A caller picks the state by choosing which
  /// nested class to construct with its ResourceSet.
  /// </summary>
  internal abstract class CaptionButtonBackground : WindowsXPPaintable
  {
    internal class CaptionButtonBackgroundIdle : CaptionButtonBackground
    {
      public CaptionButtonBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButton", LayerRenderMethod.Background );
      }
    }

    internal class CaptionButtonBackgroundDown : CaptionButtonBackground
    {
      public CaptionButtonBackgroundDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDown", LayerRenderMethod.Background );
      }
    }

    internal class CaptionButtonBackgroundDisabled : CaptionButtonBackground
    {
      public CaptionButtonBackgroundDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDisabled", LayerRenderMethod.Background );
      }
    }

    /// <summary>
    /// The hot state uses the WindowCaptionButtonOver resource name.
    /// </summary>
    internal class CaptionButtonBackgroundHot : CaptionButtonBackground, IPaintable
    {
      public CaptionButtonBackgroundHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonOver", LayerRenderMethod.Background );
      }
    }

    internal class CaptionButtonBackgroundFocused : CaptionButtonBackground, IPaintable
    {
      public CaptionButtonBackgroundFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonFocused", LayerRenderMethod.Background );
      }
    }
  }
}
