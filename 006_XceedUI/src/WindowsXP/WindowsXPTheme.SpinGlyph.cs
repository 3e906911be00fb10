/*
 * Paints spin-button arrow glyphs in four directions: up, down, left and right. Each direction has
 * its own selector and two Paint overloads. Every selector maps the button state onto one of four
 * paintables (Idle, Down, Hot or Disabled) from that direction's state set. The Paint overloads
 * call the selector first, then forward either opacity alone or fore and back colors with opacity.
 * The directions share no state, since each reads only its own property, and none of these methods
 * takes a background image.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectSpinUpGlyphPaintables( ButtonUIState state, out IPaintable SpinUpGlyphPaintable )
    {
      // Precedence follows the test order Idle, Down, Hot, Disabled. A state with IsDown and IsHot
      // both true draws the Down glyph, and a state with no flag true falls to the final else and
      // draws Idle.
      if( state.IsIdle )
        SpinUpGlyphPaintable = SpinUpGlyph.Idle;
      else if( state.IsDown )
        SpinUpGlyphPaintable = SpinUpGlyph.Down;
      else if( state.IsHot )
        SpinUpGlyphPaintable = SpinUpGlyph.Hot;
      else if( state.IsDisabled )
        SpinUpGlyphPaintable = SpinUpGlyph.Disabled;
      else
        SpinUpGlyphPaintable = SpinUpGlyph.Idle;
    }

    public override void PaintSpinUpGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinUpGlyphPaintable;
      this.SelectSpinUpGlyphPaintables( uiState, out SpinUpGlyphPaintable );
      // The selector's out value goes straight to Paint, so the SpinUpGlyph states must be
      // assigned before any paint call.
      SpinUpGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinUpGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinUpGlyphPaintable;
      this.SelectSpinUpGlyphPaintables( uiState, out SpinUpGlyphPaintable );
      SpinUpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    internal virtual void SelectSpinDownGlyphPaintables( ButtonUIState state, out IPaintable SpinDownGlyphPaintable )
    {
      // The test order is the same as for the up glyph, so the up and down glyphs pick the same
      // state variant for the same ButtonUIState.
      if( state.IsIdle )
        SpinDownGlyphPaintable = SpinDownGlyph.Idle;
      else if( state.IsDown )
        SpinDownGlyphPaintable = SpinDownGlyph.Down;
      else if( state.IsHot )
        SpinDownGlyphPaintable = SpinDownGlyph.Hot;
      else if( state.IsDisabled )
        SpinDownGlyphPaintable = SpinDownGlyph.Disabled;
      else
        SpinDownGlyphPaintable = SpinDownGlyph.Idle;
    }

    public override void PaintSpinDownGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinDownGlyphPaintable;
      this.SelectSpinDownGlyphPaintables( uiState, out SpinDownGlyphPaintable );
      SpinDownGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinDownGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinDownGlyphPaintable;
      this.SelectSpinDownGlyphPaintables( uiState, out SpinDownGlyphPaintable );
      SpinDownGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    internal virtual void SelectSpinLeftGlyphPaintables( ButtonUIState state, out IPaintable SpinLeftGlyphPaintable )
    {
      // Reads SpinLeftGlyph only, so changing the left glyph paintables has no effect on the
      // right, up or down glyphs.
      if( state.IsIdle )
        SpinLeftGlyphPaintable = SpinLeftGlyph.Idle;
      else if( state.IsDown )
        SpinLeftGlyphPaintable = SpinLeftGlyph.Down;
      else if( state.IsHot )
        SpinLeftGlyphPaintable = SpinLeftGlyph.Hot;
      else if( state.IsDisabled )
        SpinLeftGlyphPaintable = SpinLeftGlyph.Disabled;
      else
        SpinLeftGlyphPaintable = SpinLeftGlyph.Idle;
    }

    public override void PaintSpinLeftGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinLeftGlyphPaintable;
      this.SelectSpinLeftGlyphPaintables( uiState, out SpinLeftGlyphPaintable );
      SpinLeftGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinLeftGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinLeftGlyphPaintable;
      this.SelectSpinLeftGlyphPaintables( uiState, out SpinLeftGlyphPaintable );
      SpinLeftGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    internal virtual void SelectSpinRightGlyphPaintables( ButtonUIState state, out IPaintable SpinRightGlyphPaintable )
    {
      // The branches match the other three selectors one for one. All four directions pick the
      // same variant for a given state only while their orders stay aligned.
      if( state.IsIdle )
        SpinRightGlyphPaintable = SpinRightGlyph.Idle;
      else if( state.IsDown )
        SpinRightGlyphPaintable = SpinRightGlyph.Down;
      else if( state.IsHot )
        SpinRightGlyphPaintable = SpinRightGlyph.Hot;
      else if( state.IsDisabled )
        SpinRightGlyphPaintable = SpinRightGlyph.Disabled;
      else
        SpinRightGlyphPaintable = SpinRightGlyph.Idle;
    }

    public override void PaintSpinRightGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable SpinRightGlyphPaintable;
      this.SelectSpinRightGlyphPaintables( uiState, out SpinRightGlyphPaintable );
      SpinRightGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinRightGlyph( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, ButtonUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable SpinRightGlyphPaintable;
      this.SelectSpinRightGlyphPaintables( uiState, out SpinRightGlyphPaintable );
      // Colors and opacity pass through unchanged to the chosen right glyph paintable.
      SpinRightGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
