/*
 * Paints the background of the spin-down button from the SpinDownButtonBackground paintables, a
 * set separate from the one PaintSpinDownButton uses. Each overload runs
 * SelectSpinDownButtonBackgroundPaintables to pick Idle, Down, Hot or Disabled from the state. It
 * then calls the matching Paint overload on the result.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinDownButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinDownButtonBackgroundPaintable )
    {
      // The first true flag in the order Idle, Down, Hot, Disabled wins, and the trailing else
      // keeps the out parameter assigned when none is true. For example, a state that is hot but
      // neither idle nor down reaches the third branch.
      if( state.IsIdle )
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Idle;
      else if( state.IsDown )
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Down;
      else if( state.IsHot )
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Hot;
      else if( state.IsDisabled )
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Disabled;
      else
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Idle;
    }

    public override void PaintSpinDownButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );
      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinDownButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );
      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinDownButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );
      // The background image, alignment and style are accepted but not forwarded, so the result
      // matches the color overload.
      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
