/*
 * Keeps an active theme that matches the desktop: a visual-style-rendered theme when the system
 * has themes, they are available and VisualStyleRenderer is supported, and the classic theme
 * otherwise. AdjustToSystemColors swaps the active theme, and the other members read it. Name and
 * the layout calculations pass straight through to whichever theme is active, so their results
 * change after each swap. A replaced theme is disposed before the new one is set, and the base
 * adjustment runs last, against the new theme.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using Xceed.UI.Classic;
using System.Security.Permissions;

#region UserPreferenceTheme Class
namespace Xceed.UI.Adaptive
{
  public class UserPreferenceTheme : AdaptiveTheme
  {
    public override string Name
    {
      get
      {
        // Adds a "System." prefix to the active theme's name, so an active theme named X yields
        // "System.X".
        return ( "System" + "." + this.ActiveTheme.Name );
      }
    }

    public UserPreferenceUIStyle UIStyle
    {
      get
      {
        // This test leaves out VisualStyleRenderer.IsSupported, which AdjustToSystemColors also
        // checks, so this can report WindowsXP while the active theme is classic; IsVisualRendered
        // reports the active theme's actual type.
        if( SystemInfo.HasThemes() && SystemTheme.IsAvailable )
          return UserPreferenceUIStyle.WindowsXP;

        return UserPreferenceUIStyle.WindowsClassic;
      }
    }

    public bool IsVisualRendered
    {
      get
      {
        return ( this.ActiveTheme as
          Xceed.UI.Adaptive.VisualStyleRenderedTheme ) != null;
      }
    }

    public UserPreferenceTheme()
    {
    }

    public enum UserPreferenceUIStyle : int
    {
      WindowsClassic = 1,
      WindowsXP = 2
    }

    public override void CalculateComboBoxRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle textRectangle, out Rectangle buttonRectangle )
    {
      this.ActiveTheme.CalculateComboBoxRectangles(
        rectangle, rightToLeft, out textRectangle, out buttonRectangle );
    }

    public override void CalculateColumnHeaderRectangles(
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      bool rightToLeft,
      int sortingGlyphSize,
      out Rectangle textRectangle,
      out Rectangle glyphRectangle )
    {
      this.ActiveTheme.CalculateColumnHeaderRectangles(
        rectangle, uiState, rightToLeft, sortingGlyphSize,
        out textRectangle, out glyphRectangle );
    }


    /// <summary>
    /// The link and inheritance demands limit direct callers and derived classes to assemblies
    /// signed with the given strong name.
    /// </summary>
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
      if( SystemInfo.HasThemes() && SystemTheme.IsAvailable
        && System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported )
      {
        // Locking serializes the dispose-and-replace with any other code that locks this instance.
        lock( this )
        {
          // A theme that is already visual-style-rendered is kept, so repeated calls do not
          // rebuild it.
          if( ( this.ActiveTheme as 
            Xceed.UI.Adaptive.VisualStyleRenderedTheme ) == null )
          {
            // The outgoing theme is disposed only if it implements IDisposable, and always before
            // the field is overwritten.
            IDisposable disposable = this.ActiveTheme as IDisposable;
            if( disposable != null )
              disposable.Dispose();

            this.ActiveTheme = 
              new Xceed.UI.Adaptive.VisualStyleRenderedTheme();
          }
        }
      }
      else
      {
        lock( this )
        {
          // A classic theme that is already active is kept; any other theme is disposed and
          // replaced.
          if( ( this.ActiveTheme as ClassicTheme ) == null )
          {
            IDisposable disposable = this.ActiveTheme as IDisposable;
            if( disposable != null )
              disposable.Dispose();

            this.ActiveTheme = new Xceed.UI.Classic.ClassicTheme();
          }
        }
      }

      // Runs after the swap, so the base adjustment works on the theme that is now active.
      base.AdjustToSystemColors();
    }
  }
}
#endregion UserPreferenceTheme Class
