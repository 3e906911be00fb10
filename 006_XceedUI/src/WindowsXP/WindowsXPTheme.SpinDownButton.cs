/*
 * Draws the spin-down button by selecting one of four SpinDownButton paintables from the button
 * state and passing the drawing arguments to it. The selector is internal virtual, so a derived
 * theme in the same assembly can change which state maps to which paintable without touching the
 * three Paint overloads.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinDownButtonPaintables( ButtonUIState state, out IPaintable SpinDownButtonPaintable )
    {
      // The order of tests sets precedence: Idle, then Down, then Hot, then Disabled. For example,
      // a pressed button that is also hot gets Down, and a state with no flag set falls through to
      // Idle.
      if( state.IsIdle )
        SpinDownButtonPaintable = SpinDownButton.Idle;
      else if( state.IsDown )
        SpinDownButtonPaintable = SpinDownButton.Down;
      else if( state.IsHot )
        SpinDownButtonPaintable = SpinDownButton.Hot;
      else if( state.IsDisabled )
        SpinDownButtonPaintable = SpinDownButton.Disabled;
      else
        SpinDownButtonPaintable = SpinDownButton.Idle;
    }

    public override void PaintSpinDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinDownButtonPaintable;
      this.SelectSpinDownButtonPaintables( uiState, out SpinDownButtonPaintable );
      SpinDownButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinDownButtonPaintable;
      this.SelectSpinDownButtonPaintables( uiState, out SpinDownButtonPaintable );
      SpinDownButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinDownButtonPaintable;
      this.SelectSpinDownButtonPaintables( uiState, out SpinDownButtonPaintable );
      // Only the colors and opacity are forwarded; the background-image arguments are dropped.
      SpinDownButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
