
/*
 * Paints the combo box border from only two stored looks: the Disabled paintable of ComboBoxBorder
 * when the state is disabled, and the Idle paintable for every other state. Hot and pressed states
 * therefore reuse the idle border. Each overload passes its own arguments unchanged to the
 * matching Paint overload of the chosen paintable.
 */
namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    public override void PaintComboBoxBorders( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      if( uiState.IsDisabled )
        this.ComboBoxBorder.Disabled.Paint( graphics, rectangle, opacity );
      else
        this.ComboBoxBorder.Idle.Paint( graphics, rectangle, opacity );
    }

    public override void PaintComboBoxBorders( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      if( uiState.IsDisabled )
        this.ComboBoxBorder.Disabled.Paint( graphics, rectangle, foreColor, backColor, opacity );
      else
        this.ComboBoxBorder.Idle.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintComboBoxBorders( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      // The flag after the image style is false on the disabled path and true on the idle path. It
      // is the same value, !uiState.IsDisabled, that PaintComboBoxButtonBackground passes.
      if( uiState.IsDisabled )
        this.ComboBoxBorder.Disabled.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, false, opacity );
      else
        this.ComboBoxBorder.Idle.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, true, opacity );
    }
  }
}
