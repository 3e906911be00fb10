
/*
 * Picks one of the four ComboBoxGlyph paintables from the button state and paints the drop-down
 * glyph with it. The glyph is drawn either with opacity alone or with fore and back colors as
 * well; no overload here takes a background image.
 */
namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectComboBoxGlyphPaintables( ButtonUIState state, out IPaintable comboBoxGlyphPaintable )
    {
      // Checks run in the order Idle, Down, Hot, Disabled, so the first true flag wins. A state
      // reporting both IsHot and IsDown gets Down, and a state with no flag set falls back to
      // Idle.
      if( state.IsIdle )
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Idle;
      else if( state.IsDown )
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Down;
      else if( state.IsHot )
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Hot;
      else if( state.IsDisabled )
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Disabled;
      else
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Idle;
    }

    public override void PaintComboBoxGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable comboBoxGlyphPaintable = null;
      this.SelectComboBoxGlyphPaintables( uiState, out comboBoxGlyphPaintable );
      comboBoxGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintComboBoxGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable comboBoxGlyphPaintable = null;
      this.SelectComboBoxGlyphPaintables( uiState, out comboBoxGlyphPaintable );
      comboBoxGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
