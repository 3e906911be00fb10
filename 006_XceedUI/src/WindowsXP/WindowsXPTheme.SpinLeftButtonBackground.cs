/*
 * Paints the left spin button's background with one of four paintables from
 * SpinLeftButtonBackground, a state set distinct from SpinLeftButton. The selector picks Idle,
 * Down, Hot or Disabled from the ButtonUIState. Each public overload then forwards graphics,
 * rectangle, opacity and, where given, colors to that paintable's Paint.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinLeftButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinLeftButtonBackgroundPaintable )
    {
      // For instance, a state that is hot but neither idle nor down yields Hot. A disabled state
      // yields Disabled only when IsIdle, IsDown and IsHot are all false.
      if( state.IsIdle )
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Idle;
      else if( state.IsDown )
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Down;
      else if( state.IsHot )
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Hot;
      else if( state.IsDisabled )
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Disabled;
      else
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Idle;
    }

    public override void PaintSpinLeftButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );
      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinLeftButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );
      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinLeftButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );
      // The background image arguments stop at this method and do not reach the paintable.
      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
