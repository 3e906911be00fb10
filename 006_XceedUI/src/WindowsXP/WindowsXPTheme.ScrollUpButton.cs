/*
 * Chooses a ScrollUpButton paintable for the current button state and paints the scroll-up button
 * with it. Each public overload calls SelectScrollUpButtonPaintables first. It then forwards
 * graphics, rectangle and opacity, and the longer two overloads also forward fore and back colors.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectScrollUpButtonPaintables( ButtonUIState state, out IPaintable ScrollUpButtonPaintable )
    {
      // Idle is tested before Down, Hot and Disabled, so a state with IsIdle set together with
      // IsDisabled draws the Idle paintable. The final else also returns Idle when no flag
      // matches.
      if( state.IsIdle )
        ScrollUpButtonPaintable = this.ScrollUpButton.Idle;
      else if( state.IsDown )
        ScrollUpButtonPaintable = this.ScrollUpButton.Down;
      else if( state.IsHot )
        ScrollUpButtonPaintable = this.ScrollUpButton.Hot;
      else if( state.IsDisabled )
        ScrollUpButtonPaintable = this.ScrollUpButton.Disabled;
      else
        ScrollUpButtonPaintable = this.ScrollUpButton.Idle;
    }

    public override void PaintScrollUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable ScrollUpButtonPaintable;
      this.SelectScrollUpButtonPaintables( uiState, out ScrollUpButtonPaintable );
      ScrollUpButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable ScrollUpButtonPaintable;
      this.SelectScrollUpButtonPaintables( uiState, out ScrollUpButtonPaintable );
      ScrollUpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintScrollUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable ScrollUpButtonPaintable;
      this.SelectScrollUpButtonPaintables( uiState, out ScrollUpButtonPaintable );
      // The image, alignment and style parameters stop here; the chosen paintable receives the
      // same five arguments as in the color overload.
      ScrollUpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
