
/*
 * Paints the combo box button background in two steps. SelectComboBoxButtonBackgroundPaintables
 * first picks one paintable for the button state. The caller's graphics, rectangle and opacity,
 * plus colors or image settings in the longer overloads, then go to that paintable. The selection
 * call must run before Paint, because its out parameter is the only source of the paintable.
 */
namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    public override void PaintComboBoxButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable comboBoxButtonBackgroundPaintable;
      this.SelectComboBoxButtonBackgroundPaintables( uiState, out comboBoxButtonBackgroundPaintable );
      comboBoxButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintComboBoxButtonBackground( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable comboBoxButtonBackgroundPaintable;
      this.SelectComboBoxButtonBackgroundPaintables( uiState, out comboBoxButtonBackgroundPaintable );
      comboBoxButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// The background image is drawn with its alignment and style over the skin, in its disabled
    /// form for a disabled button.
    /// </summary>
    public override void PaintComboBoxButtonBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
    {
      IPaintable comboBoxButtonBackgroundPaintable;
      this.SelectComboBoxButtonBackgroundPaintables( uiState, out comboBoxButtonBackgroundPaintable );
      // !uiState.IsDisabled is computed here rather than by the selector, so this flag follows the
      // disabled state directly, whatever paintable the selector returned.
      comboBoxButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, !uiState.IsDisabled, opacity );
    }
  }
}
