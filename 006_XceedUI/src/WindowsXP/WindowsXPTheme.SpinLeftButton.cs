/*
 * Paints the left spin button from one of four SpinLeftButton paintables chosen by the button
 * state. Each of the three public overloads first calls SelectSpinLeftButtonPaintables. Its out
 * result is then painted with the overload's opacity and, in the longer two, its fore and back
 * colors.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinLeftButtonPaintables( ButtonUIState state, out IPaintable SpinLeftButtonPaintable )
    {
      // Branch order settles overlapping flags: Idle beats Down, Down beats Hot, and Hot beats
      // Disabled. With every flag false, the last else still assigns Idle, as C# requires of an
      // out parameter.
      if( state.IsIdle )
        SpinLeftButtonPaintable = SpinLeftButton.Idle;
      else if( state.IsDown )
        SpinLeftButtonPaintable = SpinLeftButton.Down;
      else if( state.IsHot )
        SpinLeftButtonPaintable = SpinLeftButton.Hot;
      else if( state.IsDisabled )
        SpinLeftButtonPaintable = SpinLeftButton.Disabled;
      else
        SpinLeftButtonPaintable = SpinLeftButton.Idle;
    }

    public override void PaintSpinLeftButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinLeftButtonPaintable;
      this.SelectSpinLeftButtonPaintables( uiState, out SpinLeftButtonPaintable );
      SpinLeftButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinLeftButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinLeftButtonPaintable;
      this.SelectSpinLeftButtonPaintables( uiState, out SpinLeftButtonPaintable );
      SpinLeftButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinLeftButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable SpinLeftButtonPaintable;
      this.SelectSpinLeftButtonPaintables( uiState, out SpinLeftButtonPaintable );
      // The image settings are not used; the paintable gets only the colors and opacity.
      SpinLeftButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
