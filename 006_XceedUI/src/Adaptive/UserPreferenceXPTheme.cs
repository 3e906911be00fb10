/*
 * Keeps a WindowsXPTheme as the active theme and rebuilds it only when the system's visual style
 * changes. When themes are available, a new theme is built from the current system resource set
 * and color scheme whenever the resources file name differs from the active theme's or no
 * WindowsXPTheme is active. Without themes, it uses a parameterless WindowsXPTheme unless the
 * active one is already named after the Blue scheme. The old theme is disposed under a lock before
 * replacement, and the base adjustment runs last.
 */
using System;
using System.ComponentModel;
using Xceed.UI.WindowsXP;
using System.Security.Permissions;

namespace Xceed.UI.Adaptive
{
  public class UserPreferenceXPTheme : AdaptiveTheme
  {
    public enum UserPreferenceXPUIStyle : int
    {
      WindowsXP = 2,
      WindowsXPBlue = 3
    }

    public UserPreferenceXPUIStyle UIStyle
    {
      get
      {
        // Without system themes this reports the Blue style, which is what AdjustToSystemColors
        // settles on in that case.
        if( SystemInfo.HasThemes() && SystemTheme.IsAvailable )
          return UserPreferenceXPUIStyle.WindowsXP;

        return UserPreferenceXPUIStyle.WindowsXPBlue;
      }
    }


    public override string Name
    {
      get
      {
        return ( "System" + "." + this.ActiveTheme.Name );
      }
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    [StrongNameIdentityPermissionAttribute( SecurityAction.LinkDemand,
      PublicKey = "002400000480000094000000060200000024000052534131000400" +
      "000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D05" +
      "6525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF147" +
      "5C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D" +
      "46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    [StrongNameIdentityPermissionAttribute( SecurityAction.InheritanceDemand,
      PublicKey = "002400000480000094000000060200000024000052534131000400" +
      "000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D05" +
      "6525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF147" +
      "5C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D" +
      "46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    public override void AdjustToSystemColors()
    {
      // Stays false when the current theme can be kept; in that case theme stays null and nothing
      // is replaced.
      bool makeNewTheme = false;

      WindowsXPTheme theme = null;

      if( SystemInfo.HasThemes() && SystemTheme.IsAvailable )
      {
        try
        {
          string resourcesFilename = SystemTheme.GetResourcesFileName();
          WindowsXPTheme activeTheme =
            this.ActiveTheme as WindowsXPTheme;

          if( activeTheme != null )
          {
            // An unchanged resources file name means the active theme already matches the system,
            // so it is reused.
            if( activeTheme.ResourcesFileName != resourcesFilename )
              makeNewTheme = true;
          }
          else
          {
            makeNewTheme = true;
          }

          if( makeNewTheme )
          {
            System.Resources.ResourceSet colors =
              WindowsXPTheme.GetResourceSetFromSystem();

            theme = new WindowsXPTheme(
              SystemTheme.GetCurrentColorScheme().ToString(),
              colors, resourcesFilename );
          }
        }
        catch
        {
        }

        // If GetResourcesFileName throws, makeNewTheme is still false and the current theme is
        // kept; if building the theme throws, the parameterless default is used instead.
        if( theme == null )
        {
          if( makeNewTheme )
            theme = new WindowsXPTheme();
        }
      }
      else
      {
        WindowsXPTheme activeTheme =
          this.ActiveTheme as WindowsXPTheme;

        if( activeTheme != null )
        {
          if( activeTheme.Name !=
            SystemTheme.ColorSchemes.Blue.ToString() )
            makeNewTheme = true;
        }
        else
        {
          makeNewTheme = true;
        }

        if( makeNewTheme )
          theme = new WindowsXPTheme();
      }

      if( theme != null )
      {
        // The lock serializes the dispose-and-replace with any other code that locks this
        // instance.
        lock( this )
        {
          IDisposable disposable = this.ActiveTheme as IDisposable;
          if( disposable != null )
            disposable.Dispose();

          this.ActiveTheme = theme;
        }
      }

      base.AdjustToSystemColors();
    }
  }
}
