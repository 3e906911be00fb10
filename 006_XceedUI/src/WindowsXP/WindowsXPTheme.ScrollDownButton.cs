/*
 * Paints the scroll-down button by mapping the button state to one of four ScrollDownButton
 * paintables (Idle, Down, Hot, Disabled) and calling Paint on it. The three public overloads
 * differ only in what they forward: opacity alone, or fore and back colors as well.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectScrollDownButtonPaintables( ButtonUIState state, out IPaintable ScrollDownButtonPaintable )
    {
      // Flags are tested in the order Idle, Down, Hot, Disabled, and the first true one decides.
      // When none is set, the last branch yields Idle, so the out value is assigned on every path.
      if( state.IsIdle )
        ScrollDownButtonPaintable = this.ScrollDownButton.Idle;
      else if( state.IsDown )
        ScrollDownButtonPaintable = this.ScrollDownButton.Down;
      else if( state.IsHot )
        ScrollDownButtonPaintable = this.ScrollDownButton.Hot;
      else if( state.IsDisabled )
        ScrollDownButtonPaintable = this.ScrollDownButton.Disabled;
      else
        ScrollDownButtonPaintable = this.ScrollDownButton.Idle;
    }

    public override void PaintScrollDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable ScrollDownButtonPaintable;
      this.SelectScrollDownButtonPaintables( uiState, out ScrollDownButtonPaintable );
      ScrollDownButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable ScrollDownButtonPaintable;
      this.SelectScrollDownButtonPaintables( uiState, out ScrollDownButtonPaintable );
      ScrollDownButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintScrollDownButton( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable ScrollDownButtonPaintable;
      this.SelectScrollDownButtonPaintables( uiState, out ScrollDownButtonPaintable );
      // The background image, alignment and style are not passed on, so this overload paints the
      // same as the color overload above.
      ScrollDownButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
