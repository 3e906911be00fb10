/*
 * Paints the up spin button's background from the SpinUpButtonBackground states, choosing one of
 * four paintables by button state. Each public overload calls
 * SelectSpinUpButtonBackgroundPaintables, then paints the returned paintable with the caller's
 * graphics, rectangle and opacity. The two longer overloads also pass fore and back colors.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinUpButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinUpButtonBackgroundPaintable )
    {
      // The flags are tested in the order Idle, Down, Hot, Disabled. An idle state that is also
      // hot shows the Idle background, because the first branch assigns the value before Hot is
      // checked.
      if( state.IsIdle )
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Idle;
      else if( state.IsDown )
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Down;
      else if( state.IsHot )
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Hot;
      else if( state.IsDisabled )
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Disabled;
      else
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Idle;
    }

    public override void PaintSpinUpButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );
      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinUpButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );
      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinUpButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );
      // The background image, alignment and style given to this overload are not passed on to the
      // paintable.
      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
