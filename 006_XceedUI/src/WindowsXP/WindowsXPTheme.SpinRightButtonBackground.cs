/*
 * Draws the background of the right spin button from the SpinRightButtonBackground states, which
 * hold one paintable each for Idle, Down, Hot and Disabled. A selector reads the ButtonUIState and
 * returns the paintable through an out parameter. Each of the three overloads then paints it with
 * opacity and, in two of them, fore and back colors.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinRightButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinRightButtonBackgroundPaintable )
    {
      // Down outranks Hot because it is tested first, so a state that is both down and hot shows
      // the Down background. Disabled is reached only after the three earlier checks fail.
      if( state.IsIdle )
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Idle;
      else if( state.IsDown )
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Down;
      else if( state.IsHot )
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Hot;
      else if( state.IsDisabled )
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Disabled;
      else
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Idle;
    }

    public override void PaintSpinRightButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );
      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinRightButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );
      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinRightButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );
      // Only colors and opacity reach Paint; the background image and its layout settings are left
      // unused.
      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
