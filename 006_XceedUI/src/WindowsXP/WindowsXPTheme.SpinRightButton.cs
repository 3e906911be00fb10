/*
 * Selects a SpinRightButton paintable for the button state and draws the right spin button with
 * it. All the public overloads go through SelectSpinRightButtonPaintables first, so a change to
 * the state mapping applies to every overload at once.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinRightButtonPaintables( ButtonUIState state, out IPaintable SpinRightButtonPaintable )
    {
      // Idle is tested first and is also the fallback at the end of the chain. The Idle paintable
      // therefore covers both an idle state and a state whose four flags are all false.
      if( state.IsIdle )
        SpinRightButtonPaintable = SpinRightButton.Idle;
      else if( state.IsDown )
        SpinRightButtonPaintable = SpinRightButton.Down;
      else if( state.IsHot )
        SpinRightButtonPaintable = SpinRightButton.Hot;
      else if( state.IsDisabled )
        SpinRightButtonPaintable = SpinRightButton.Disabled;
      else
        SpinRightButtonPaintable = SpinRightButton.Idle;
    }

    public override void PaintSpinRightButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinRightButtonPaintable;
      this.SelectSpinRightButtonPaintables( uiState, out SpinRightButtonPaintable );
      SpinRightButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinRightButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinRightButtonPaintable;
      this.SelectSpinRightButtonPaintables( uiState, out SpinRightButtonPaintable );
      SpinRightButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinRightButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinRightButtonPaintable;
      this.SelectSpinRightButtonPaintables( uiState, out SpinRightButtonPaintable );
      // Forwarding matches the color overload: the background image, alignment and style are not
      // handed to the paintable.
      SpinRightButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
