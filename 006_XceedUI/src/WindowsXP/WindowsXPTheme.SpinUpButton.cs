/*
 * Paints the up spin button by choosing Idle, Down, Hot or Disabled from SpinUpButton for the
 * given state, then calling Paint on that paintable. The selector runs before every Paint call,
 * and the three overloads differ only in whether colors are forwarded.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinUpButtonPaintables( ButtonUIState state, out IPaintable SpinUpButtonPaintable )
    {
      // A state with IsHot and IsDisabled both true draws Hot, since Hot is tested first. A state
      // with no flag true gets Idle from the last else.
      if( state.IsIdle )
        SpinUpButtonPaintable = SpinUpButton.Idle;
      else if( state.IsDown )
        SpinUpButtonPaintable = SpinUpButton.Down;
      else if( state.IsHot )
        SpinUpButtonPaintable = SpinUpButton.Hot;
      else if( state.IsDisabled )
        SpinUpButtonPaintable = SpinUpButton.Disabled;
      else
        SpinUpButtonPaintable = SpinUpButton.Idle;
    }

    public override void PaintSpinUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinUpButtonPaintable;
      this.SelectSpinUpButtonPaintables( uiState, out SpinUpButtonPaintable );
      SpinUpButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinUpButtonPaintable;
      this.SelectSpinUpButtonPaintables( uiState, out SpinUpButtonPaintable );
      SpinUpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinUpButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinUpButtonPaintable;
      this.SelectSpinUpButtonPaintables( uiState, out SpinUpButtonPaintable );
      // The image arguments are not forwarded, so this call is identical to the color overload's.
      SpinUpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
