/*
 * Provides a window's close button in five states. Each nested constructor builds the whole skin,
 * with no layer argument, from a WindowCloseButton resource name for that state. Drawing, default
 * colours and opacity handling are inherited from WindowsXPPaintable.
 */
using System.Resources;
using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Abstract root for the close-button states. The hot state maps to the WindowCloseButtonOver
  /// resource.
  /// </summary>
  internal abstract class CloseButton : WindowsXPPaintable
  {
    internal class CloseButtonIdle : CloseButton
    {
      public CloseButtonIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButton" );
      }
    }

    internal class CloseButtonDown : CloseButton
    {
      public CloseButtonDown( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDown" );
      }
    }

    internal class CloseButtonDisabled : CloseButton
    {
      public CloseButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonDisabled" );
      }
    }

    internal class CloseButtonHot : CloseButton, IPaintable
    {
      public CloseButtonHot( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonOver" );
      }
    }

    /// <summary>
    /// Focused is a fifth state here, beyond the four that the combo-box and chevron families
    /// offer.
    /// </summary>
    internal class CloseButtonFocused : CloseButton, IPaintable
    {
      public CloseButtonFocused( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "WindowCloseButtonFocused" );
      }
    }
  }
}
