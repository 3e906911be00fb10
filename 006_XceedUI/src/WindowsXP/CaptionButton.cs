/*
 * Supplies one skinned paintable per caption-button state. Each nested class derives from
 * CaptionButton, and its constructor builds its Skin from the given resource set under a resource
 * name for that state, with no layer argument. Painting, opacity handling and default colours all
 * come from WindowsXPPaintable.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root that lets any caption-button state be held through one type. It adds no members
  /// of its own.
  /// </summary>
  internal abstract class CaptionButton : WindowsXPPaintable
  {
    internal class CaptionButtonIdle : CaptionButton
    {
      public CaptionButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButton" );
      }
    }

    internal class CaptionButtonDown : CaptionButton
    {
      public CaptionButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDown" );
      }
    }

    internal class CaptionButtonDisabled : CaptionButton
    {
      public CaptionButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonDisabled" );
      }
    }

    internal class CaptionButtonHot : CaptionButton, IPaintable
    {
      public CaptionButtonHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonOver" );
      }
    }

    internal class CaptionButtonFocused : CaptionButton, IPaintable
    {
      public CaptionButtonFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCaptionButtonFocused" );
      }
    }
  }
}
