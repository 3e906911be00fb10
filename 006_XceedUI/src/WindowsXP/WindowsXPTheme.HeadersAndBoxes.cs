/*
 * Chooses and paints the Windows XP theme visuals for row and column headers, their panes, check
 * boxes, group expanders, the group-by row, help glyphs and buttons, and combo boxes. For most
 * elements, an internal virtual Select...Paintables method reads the flags of a UI state object
 * and returns one IPaintable from a per-element state set such as RowHeaderBorder or
 * ComboBoxButton. The public Paint overloads call that selector, then hand the graphics, target
 * rectangle, colors and opacity to the chosen paintable. Each selector is an ordered if/else
 * chain, so the first matching flag wins. The fixed splitter and the group-by row skip the
 * selectors and draw directly through DrawTool, and the Calculate...Rectangles methods place a
 * scroll-bar-wide button against the right edge, or the left edge in right-to-left layouts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Utils.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    // METHODS
    #region RowHeader

    internal virtual void SelectRowHeaderPaintables( RowHeaderUIState state, out IPaintable rowHeaderSelectionGlyphPaintable, out IPaintable rowHeaderBorderPaintable )
    {
      // The glyph is assigned again by the if/else chain further down on every path, so this null
      // never reaches the caller.
      rowHeaderSelectionGlyphPaintable = null;

      // The black border around the header
      rowHeaderBorderPaintable = this.RowHeaderBorder.Idle;

      // Priority is Down, then Hot, then the position flags, with Idle last. A header that is both
      // hot and first gets Hot, not First. Only the Last plus Alone combination has its own Down
      // and Hot variants.
      if( state.IsDown )
      {
        // LastAloneDown needs both flags. A header that is last but not alone falls to the plain
        // Down image.
        if( state.IsLast && state.IsAlone )
          rowHeaderBorderPaintable = this.RowHeaderBorder.LastAloneDown;
        else
          rowHeaderBorderPaintable = this.RowHeaderBorder.Down;
      }
      else if( state.IsHot )
      {
        // Mirrors the Down branch: LastAloneHot only when both flags are set, plain Hot otherwise.
        if( state.IsLast && state.IsAlone )
          rowHeaderBorderPaintable = this.RowHeaderBorder.LastAloneHot;
        else
          rowHeaderBorderPaintable = this.RowHeaderBorder.Hot;
      }
      else if( state.IsFirst )
        rowHeaderBorderPaintable = this.RowHeaderBorder.First;
      else if( state.IsAlone && state.IsLast )
        rowHeaderBorderPaintable = this.RowHeaderBorder.LastAlone;
      else if( state.IsAlone )
        rowHeaderBorderPaintable = this.RowHeaderBorder.Alone;
      else if( state.IsLast )
        rowHeaderBorderPaintable = this.RowHeaderBorder.Last;
      else
        rowHeaderBorderPaintable = this.RowHeaderBorder.Idle;


      // The icon inside the header
      if( state.IsEdit )
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Edit;
      else if( state.IsInsert )
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Insert;
      else if( state.IsCurrent )
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Current;
      else
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Idle;
    }

    /// <summary>
    /// Draws the border over the full rectangle first, then the selection glyph into
    /// glyphRectangle, so the glyph sits on top of the border.
    /// </summary>
    public override void PaintRowHeader( Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, double opacity, Rectangle glyphRectangle )
    {
      IPaintable rowHeaderSelectionGlyphPaintable;
      IPaintable rowHeaderBorderPaintable;
      SelectRowHeaderPaintables( uiState, out rowHeaderSelectionGlyphPaintable, out rowHeaderBorderPaintable );

      rowHeaderBorderPaintable.Paint( graphics, rectangle, opacity );

      // An empty glyph rectangle means no glyph area was laid out, so only the border is painted.
      if( !glyphRectangle.IsEmpty )
        rowHeaderSelectionGlyphPaintable.Paint( graphics, glyphRectangle, opacity );
    }

    /// <summary>
    /// The most complete overload: the border receives the colors and background image settings,
    /// and the glyph receives only colors and opacity.
    /// </summary>
    public override void PaintRowHeader( Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle )
    {
      IPaintable rowHeaderSelectionGlyphPaintable;
      IPaintable rowHeaderBorderPaintable;
      this.SelectRowHeaderPaintables( uiState, out rowHeaderSelectionGlyphPaintable, out rowHeaderBorderPaintable );

      // The boolean argument is !IsDisabled. A disabled header is therefore painted with that flag
      // false, and an enabled one with it true.
      rowHeaderBorderPaintable.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, !uiState.IsDisabled, opacity );

      // The glyph is drawn only when a glyph area exists and the selector produced a paintable.
      if( !glyphRectangle.IsEmpty && ( rowHeaderSelectionGlyphPaintable != null ) )
        rowHeaderSelectionGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Color-only variant: same selection and layering as the other overloads, with no background
    /// image arguments.
    /// </summary>
    public override void PaintRowHeader( Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle )
    {
      IPaintable rowHeaderSelectionGlyphPaintable;
      IPaintable rowHeaderBorderPaintable;
      SelectRowHeaderPaintables( uiState, out rowHeaderSelectionGlyphPaintable, out rowHeaderBorderPaintable );

      rowHeaderBorderPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );

      if( !glyphRectangle.IsEmpty && ( rowHeaderSelectionGlyphPaintable != null ) )
        rowHeaderSelectionGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
    }

    #endregion

    #region RowHeaderPane

    /// <summary>
    /// Panes have no UI state parameter, so every pane overload always paints the Idle image of
    /// RowHeaderPane.
    /// </summary>
    public override void PaintRowHeaderPane( Graphics graphics, Rectangle rectangle, double opacity )
    {
      this.RowHeaderPane.Idle.Paint( graphics, rectangle, opacity );
    }

    public override void PaintRowHeaderPane( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity )
    {
      this.RowHeaderPane.Idle.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintRowHeaderPane( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      // With no state to consult, the enabled flag is the literal true.
      this.RowHeaderPane.Idle.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, true, opacity );
    }

    #endregion

    #region CheckBox

    /// <summary>
    /// Picks the state set first and the image within it second. Flat takes precedence over Popup;
    /// if neither is set, the standard CheckBox set is used.
    /// </summary>
    internal virtual void SelectCheckBoxPaintables( CheckBoxUIState uiState, out IPaintable checkBoxPaintable )
    {
      // no animation, idle picture

      checkBoxPaintable = this.CheckBox.Idle;

      // checkBoxStates decides only which family of images is used. The branches below pick the
      // member within that family, so every style offers the same states.
      CheckBoxStates checkBoxStates;
      if( uiState.IsFlat )
        checkBoxStates = this.CheckBoxFlat;
      else if( uiState.IsPopup )
        checkBoxStates = this.CheckBoxPopup;
      else
        checkBoxStates = this.CheckBox;

      // The order of tests differs between branches. For a checked box, Down and Hot are tested
      // before Disabled, so a checked, disabled, hot box gets CheckedHot. For mixed and unchecked
      // boxes, Disabled comes first, so an unchecked, disabled, hot box gets Disabled.
      if( uiState.IsChecked )
      {
        if( uiState.IsDown )
          checkBoxPaintable = checkBoxStates.CheckedDown;
        else if( uiState.IsHot )
          checkBoxPaintable = checkBoxStates.CheckedHot;
        else if( uiState.IsDisabled )
          checkBoxPaintable = checkBoxStates.CheckedDisabled;
        else
          checkBoxPaintable = checkBoxStates.Checked;
      }
      else if( uiState.IsMixed )
      {
        // Mixed, the indeterminate state, is only considered when IsChecked is false.
        if( uiState.IsDisabled )
          checkBoxPaintable = checkBoxStates.MixedDisabled;
        else if( uiState.IsDown )
          checkBoxPaintable = checkBoxStates.MixedDown;
        else if( uiState.IsHot )
          checkBoxPaintable = checkBoxStates.MixedHot;
        else
          checkBoxPaintable = checkBoxStates.Mixed;
      }
      else
      {
        // The unchecked branch uses the same Disabled, Down, Hot, Idle order as the mixed branch.
        if( uiState.IsDisabled )
          checkBoxPaintable = checkBoxStates.Disabled;
        else if( uiState.IsDown )
          checkBoxPaintable = checkBoxStates.Down;
        else if( uiState.IsHot )
          checkBoxPaintable = checkBoxStates.Hot;
        else
          checkBoxPaintable = checkBoxStates.Idle;
      }
    }

    /// <summary>
    /// Paints the selected check box image over the whole rectangle at the given opacity.
    /// </summary>
    public override void PaintCheckBox( Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, ContentAlignment alignment, double opacity )
    {
      IPaintable checkBoxPaintable;
      SelectCheckBoxPaintables( uiState, out checkBoxPaintable );
      checkBoxPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection as above, with foreground and background colors forwarded to the paintable.
    /// </summary>
    public override void PaintCheckBox( Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable checkBoxPaintable;
      this.SelectCheckBoxPaintables( uiState, out checkBoxPaintable );
      checkBoxPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Only the colors and opacity reach the paintable here; the background image arguments are
    /// accepted but not passed on.
    /// </summary>
    public override void PaintCheckBox( Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable checkBoxPaintable;
      this.SelectCheckBoxPaintables( uiState, out checkBoxPaintable );
      checkBoxPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion

    #region ColumnHeader

    /// <summary>
    /// Column headers have only a sorting glyph. The result stays null when the column is neither
    /// ascending nor descending. Ascending is tested first, so if both flags were set, the
    /// ascending glyph would be chosen.
    /// </summary>
    internal virtual void SelectColumnHeaderPaintables( ColumnHeaderUIState uiState, out IPaintable columnHeaderSortingGlyphPaintable )
    {
      columnHeaderSortingGlyphPaintable = null;

      // Sorting
      if( uiState.IsSortAscending )
      {
        columnHeaderSortingGlyphPaintable = this.ColumnHeaderSortingGlyph.SortAscending;
      }
      else if( uiState.IsSortDescending )
      {
        columnHeaderSortingGlyphPaintable = this.ColumnHeaderSortingGlyph.SortDescending;
      }
    }

    /// <summary>
    /// Paints only the sort glyph. The header background is painted by PaintColumnHeaderBackground,
    /// and neither rectangle nor textRectangle is used here.
    /// </summary>
    public override void PaintColumnHeader( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle textRectangle, Rectangle glyphRectangle )
    {
      IPaintable columnHeaderSortingGlyphPaintable;

      SelectColumnHeaderPaintables( uiState, out columnHeaderSortingGlyphPaintable );

      // The null test is required because an unsorted column yields no glyph paintable.
      if( !glyphRectangle.IsEmpty && ( columnHeaderSortingGlyphPaintable != null ) )
        columnHeaderSortingGlyphPaintable.Paint( graphics, glyphRectangle, opacity );
    }

    public override void PaintColumnHeader( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle glyphRectangle )
    {
      IPaintable columnHeaderSortingGlyphPaintable;

      this.SelectColumnHeaderPaintables( uiState, out columnHeaderSortingGlyphPaintable );

      // Same guard as the opacity-only overload, with colors forwarded to the glyph.
      if( !glyphRectangle.IsEmpty && ( columnHeaderSortingGlyphPaintable != null ) )
        columnHeaderSortingGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
    }

    public override void PaintColumnHeader( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle glyphRectangle )
    {
      IPaintable columnHeaderSortingGlyphPaintable;

      this.SelectColumnHeaderPaintables( uiState, out columnHeaderSortingGlyphPaintable );

      // The background image arguments are not used for the glyph, which receives only colors and
      // opacity.
      if( !glyphRectangle.IsEmpty && ( columnHeaderSortingGlyphPaintable != null ) )
        columnHeaderSortingGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// This theme reports the DefaultColumnHeaderFixedSplitter margins unchanged.
    /// </summary>
    public override Margins ColumnHeaderFixedSplitter
    {
      get
      {
        return DefaultColumnHeaderFixedSplitter;
      }
    }

    /// <summary>
    /// Fills in the system ControlText and Control colors and no background image, then delegates,
    /// so all three splitter overloads end in the ten-argument version.
    /// </summary>
    public override void PaintColumnHeaderFixedSplitter( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle glyphRectangle )
    {
      this.PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
    }

    public override void PaintColumnHeaderFixedSplitter( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle )
    {
      // Supplies no background image, TopLeft alignment and Align style before delegating to the
      // full overload.
      PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
    }

    public override void PaintColumnHeaderFixedSplitter( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle )
    {
      // Draws a small grip of horizontal lines in foreColor. Width is capped at 3 after reserving
      // 1 pixel on the right, and height at 7 after reserving 1 pixel at the top and bottom. For a
      // 10x20 glyph rectangle at (0,0): width = min(9,3) = 3, height = min(18,7) = 7.
      int width = Math.Min( glyphRectangle.Width - 1, 3 );
      int height = Math.Min( glyphRectangle.Height - 2, 7 );

      // If the glyph rectangle is too small, for example 1 pixel wide (width 0) or 2 pixels high
      // (height 0), nothing is drawn.
      if( ( width > 0 ) && ( height > 0 ) )
      {
        // Centers the grip in the reserved area. With the 10x20 example, x = 0 + (9 - 3) / 2 = 3
        // and y = 0 + 1 + (18 - 7) / 2 = 6, using integer division.
        int x = glyphRectangle.X + ( ( glyphRectangle.Width - 1 - width ) / 2 );
        int y = glyphRectangle.Y + 1 + ( ( glyphRectangle.Height - 2 - height ) / 2 );

        while( height > 0 )
        {
          // Each line is horizontal, with both end points on the same y, starting at x and ending
          // at x + width - 1.
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( x, y ), new Point( x + width - 1, y ), foreColor );
          // Stepping by 2 leaves a one-pixel gap between lines. With height 7, lines are drawn at
          // y = 6, 8, 10 and 12 while height counts 7, 5, 3, 1, giving 4 lines.
          height -= 2;
          y += 2;
        }
      }
    }

    /// <summary>
    /// Priority is Down, Hot, First, LastAlone, Alone, Last, and Idle by default. Unlike the row
    /// header, Down and Hot have no LastAlone variants here.
    /// </summary>
    internal virtual void SelectColumnHeaderBackgroundPaintables( ColumnHeaderUIState uiState, out IPaintable columnHeaderBorderPaintable )
    {
      columnHeaderBorderPaintable = this.ColumnHeaderBorder.Idle;

      // Background (state backgrounds)
      if( uiState.IsDown )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.Down;
      else if( uiState.IsHot )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.Hot;
      else if( uiState.IsFirst )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.First;
      else if( uiState.IsLast && uiState.IsAlone )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.LastAlone;
      else if( uiState.IsAlone )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.Alone;
      else if( uiState.IsLast )
        columnHeaderBorderPaintable = this.ColumnHeaderBorder.Last;
    }

    /// <summary>
    /// Paints the state-dependent header background over the full rectangle at the given opacity.
    /// </summary>
    public override void PaintColumnHeaderBackground( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity )
    {
      IPaintable columnHeaderBorderPaintable;
      SelectColumnHeaderBackgroundPaintables( uiState, out columnHeaderBorderPaintable );
      columnHeaderBorderPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection, with the foreground and background colors forwarded.
    /// </summary>
    public override void PaintColumnHeaderBackground( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable columnHeaderBorderPaintable;
      this.SelectColumnHeaderBackgroundPaintables( uiState, out columnHeaderBorderPaintable );
      columnHeaderBorderPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintColumnHeaderBackground( Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable columnHeaderBorderPaintable;
      this.SelectColumnHeaderBackgroundPaintables( uiState, out columnHeaderBorderPaintable );
      // As with row headers, the enabled flag passed to the paintable is !IsDisabled.
      columnHeaderBorderPaintable.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, !uiState.IsDisabled, opacity );
    }

    #endregion

    #region ColumnHeaderPane

    /// <summary>
    /// The column header pane has no state, so the Idle image of ColumnHeaderPane is always used.
    /// </summary>
    public override void PaintColumnHeaderPane( Graphics graphics, Rectangle rectangle, double opacity )
    {
      this.ColumnHeaderPane.Idle.Paint( graphics, rectangle, opacity );
    }

    public override void PaintColumnHeaderPane( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity )
    {
      this.ColumnHeaderPane.Idle.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintColumnHeaderPane( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      // The literal true is the enabled flag, matching the row header pane.
      this.ColumnHeaderPane.Idle.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, true, opacity );
    }

    #endregion

    #region Group
    /// <summary>
    /// Only two images exist: a collapsed group gets the Expand image and an expanded group gets
    /// the Collapse image. There are no hot, down or disabled variants.
    /// </summary>
    internal virtual void SelectGroupPaintables( GroupUIState uiState, out IPaintable GroupPaintable )
    {
      if( uiState.IsCollapsed )
        GroupPaintable = this.Group.ExpandIdle;
      else
        GroupPaintable = this.Group.CollapseIdle;
    }

    public override void PaintGroup( Graphics graphics, Rectangle rectangle, GroupUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      // This initial value is always replaced, because the out parameter must be assigned inside
      // SelectGroupPaintables.
      IPaintable groupPaintable = this.Group.CollapseIdle;
      SelectGroupPaintables( uiState, out groupPaintable );
      // The background image arguments of this overload are not forwarded; only colors and opacity
      // reach the paintable.
      groupPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintGroup( Graphics graphics, Rectangle rectangle, GroupUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable groupPaintable = this.Group.CollapseIdle;
      SelectGroupPaintables( uiState, out groupPaintable );
      groupPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintGroup( Graphics graphics, Rectangle rectangle, GroupUIState uiState, double opacity )
    {
      IPaintable groupPaintable = this.Group.CollapseIdle;
      SelectGroupPaintables( uiState, out groupPaintable );
      groupPaintable.Paint( graphics, rectangle, opacity );
    }
    #endregion

    #region GroupByRow
    /// <summary>
    /// Paints in three layers, each drawn over the one before: a diagonal gradient from backColor,
    /// then the gradient map built from offsets and colors, then the optional background image.
    /// </summary>
    public override void PaintGroupByRow( Graphics graphics, Rectangle rectangle, GroupByRowState uiState, Color foreColor, Color backColor, GradientMode gradientMode, double[] offsets, Color[] colors, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      // The first layer is skipped only when backColor equals Color.Transparent.
      if( backColor != Color.Transparent )
      {
        // The end color is a much lighter version of backColor, rebuilt with backColor's alpha so
        // both ends of the gradient share the same transparency.
        Color endBackColor = Color.FromArgb( backColor.A, ControlPaint.LightLight( backColor ) );
        DrawTool.DrawGradient( graphics, rectangle, backColor, endBackColor, Xceed.Utils.Drawing.GradientStyle.DiagonalUp, 1d );
      }

      // GroupByRow Gradients
      GradientStyle gradientStyle;
      // Any gradient mode other than Horizontal is drawn as Vertical.
      if( gradientMode == GradientMode.Horizontal )
      {
        gradientStyle = GradientStyle.Horizontal;
      }
      else
      {
        gradientStyle = GradientStyle.Vertical;
      }
      // offsets and colors are passed through unchanged. How they pair up into stops is decided by
      // DrawGradientMap.
      DrawTool.DrawGradientMap( graphics, rectangle, gradientStyle, offsets, colors );

      Image image = backgroundImage;
      if( image != null )
      {
        // The cast converts between the two ImageStyle enums by numeric value, so matching members
        // must share the same underlying numbers.
        DrawTool.DrawImage( graphics, rectangle, image, backgroundImageAlignment, (Xceed.Utils.Drawing.ImageStyle)backgroundImageStyle, true, 1 );
      }
    }
    #endregion

    #region HelpGlyph

    /// <summary>
    /// IsIdle is tested first, so an idle state wins over every other flag. After that the order is
    /// Down, Hot, Disabled. A state matching none of these also falls back to Idle.
    /// </summary>
    internal virtual void SelectHelpGlyphPaintables( ButtonUIState state, out IPaintable HelpGlyphPaintable )
    {
      if( state.IsIdle )
        HelpGlyphPaintable = this.HelpGlyph.Idle;
      else if( state.IsDown )
        HelpGlyphPaintable = this.HelpGlyph.Down;
      else if( state.IsHot )
        HelpGlyphPaintable = this.HelpGlyph.Hot;
      else if( state.IsDisabled )
        HelpGlyphPaintable = this.HelpGlyph.Disabled;
      else
        HelpGlyphPaintable = this.HelpGlyph.Idle;
    }

    /// <summary>
    /// Paints the selected help glyph over the whole rectangle at the given opacity.
    /// </summary>
    public override void PaintHelpGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable HelpGlyphPaintable;
      SelectHelpGlyphPaintables( uiState, out HelpGlyphPaintable );
      HelpGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection, forwarding foreground and background colors to the glyph.
    /// </summary>
    public override void PaintHelpGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable HelpGlyphPaintable;
      SelectHelpGlyphPaintables( uiState, out HelpGlyphPaintable );
      HelpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Places a button one pixel wider than the system vertical scroll bar, with a 1-pixel inset at
    /// the top and bottom. Example: with rectangle X=0, Width=100, Height=20 and a scroll bar width
    /// of 17, the button is 18x18 at Y=1. Left-to-right gives X = 100 - 17 - 2 = 81, so it ends at
    /// 99 and leaves 1 pixel on the right. Right-to-left gives X = 2.
    /// </summary>
    public virtual void CalculateHelpButtonRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      buttonRectangle.Width = SystemInformation.VerticalScrollBarWidth + 1;
      // Nothing clamps this value: a rectangle less than 2 pixels high produces a zero or negative
      // height.
      buttonRectangle.Height = rectangle.Height - 2;

      if( !rightToLeft )
      {
        buttonRectangle.X = rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
      else
      {
        buttonRectangle.X = rectangle.Left + 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
    }

    #endregion

    #region HelpButton

    /// <summary>
    /// Same priority as the help glyph, with one more state: Focused is only reached when the state
    /// is not idle, down, hot or disabled.
    /// </summary>
    internal virtual void SelectHelpButtonPaintables( ButtonUIState state, out IPaintable HelpButtonPaintable )
    {
      if( state.IsIdle )
        HelpButtonPaintable = this.HelpButton.Idle;
      else if( state.IsDown )
        HelpButtonPaintable = this.HelpButton.Down;
      else if( state.IsHot )
        HelpButtonPaintable = this.HelpButton.Hot;
      else if( state.IsDisabled )
        HelpButtonPaintable = this.HelpButton.Disabled;
      else if( state.IsFocused )
        HelpButtonPaintable = this.HelpButton.Focused;
      else
        HelpButtonPaintable = this.HelpButton.Idle;
    }

    /// <summary>
    /// Paints the selected help button image over the whole rectangle at the given opacity.
    /// </summary>
    public override void PaintHelpButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable HelpButtonPaintable;
      SelectHelpButtonPaintables( uiState, out HelpButtonPaintable );
      HelpButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection, forwarding foreground and background colors.
    /// </summary>
    public override void PaintHelpButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable HelpButtonPaintable;
      SelectHelpButtonPaintables( uiState, out HelpButtonPaintable );
      HelpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Only colors and opacity are forwarded; the background image arguments are not passed to the
    /// paintable.
    /// </summary>
    public override void PaintHelpButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable HelpButtonPaintable;
      SelectHelpButtonPaintables( uiState, out HelpButtonPaintable );
      HelpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion

    #region HelpButtonBackground

    /// <summary>
    /// Same placement arithmetic as CalculateHelpButtonRectangles: scroll bar width + 1 wide, inset
    /// 1 pixel vertically, right-aligned with X = Right - scroll bar width - 2, or X = Left + 2 for
    /// right-to-left.
    /// </summary>
    public virtual void CalculateHelpButtonBackgroundRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      buttonRectangle.Width = SystemInformation.VerticalScrollBarWidth + 1;
      buttonRectangle.Height = rectangle.Height - 2;

      if( !rightToLeft )
      {
        buttonRectangle.X = rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
      else
      {
        buttonRectangle.X = rectangle.Left + 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
    }

    /// <summary>
    /// Same Idle, Down, Hot, Disabled order as the help glyph selector, drawing from the
    /// HelpButtonBackground set.
    /// </summary>
    internal virtual void SelectHelpButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable HelpButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Idle;
      else if( uiState.IsDown )
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Down;
      else if( uiState.IsHot )
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Hot;
      else if( uiState.IsDisabled )
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Disabled;
      else
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Idle;
    }

    /// <summary>
    /// Paints the selected help button background over the whole rectangle at the given opacity.
    /// </summary>
    public override void PaintHelpButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable HelpButtonBackgroundPaintable;
      SelectHelpButtonBackgroundPaintables( uiState, out HelpButtonBackgroundPaintable );
      HelpButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection, forwarding foreground and background colors.
    /// </summary>
    public override void PaintHelpButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable HelpButtonBackgroundPaintable;
      SelectHelpButtonBackgroundPaintables( uiState, out HelpButtonBackgroundPaintable );
      HelpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintHelpButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable HelpButtonBackgroundPaintable;
      SelectHelpButtonBackgroundPaintables( uiState, out HelpButtonBackgroundPaintable );
      // As in the other background-image overloads of this family, only colors and opacity reach
      // the paintable.
      HelpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion

    #region ComboBox

    /// <summary>
    /// The border around the text is always the Idle image whatever the state. Only the button
    /// follows the state, in the order Idle, Down, Hot, Disabled.
    /// </summary>
    internal virtual void SelectComboBoxPaintables( ButtonUIState uiState, out IPaintable comboBoxButtonPaintable, out IPaintable textPaintable )
    {
      // border around the text and the button
      textPaintable = this.ComboBoxBorder.Idle;

      // The Combobox button itself
      if( uiState.IsIdle )
        comboBoxButtonPaintable = this.ComboBoxButton.Idle;
      else if( uiState.IsDown )
        comboBoxButtonPaintable = this.ComboBoxButton.Down;
      else if( uiState.IsHot )
        comboBoxButtonPaintable = this.ComboBoxButton.Hot;
      else if( uiState.IsDisabled )
        comboBoxButtonPaintable = this.ComboBoxButton.Disabled;
      else
        comboBoxButtonPaintable = ComboBoxButton.Idle;
    }

    /// <summary>
    /// Draws the border into textRectangle first, then the button into buttonRectangle. The overall
    /// rectangle is not used in this overload.
    /// </summary>
    public override void PaintComboBox( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity, Rectangle textRectangle, Rectangle buttonRectangle )
    {
      IPaintable comboBoxButtonPaintable;
      IPaintable textPaintable;
      SelectComboBoxPaintables( uiState, out comboBoxButtonPaintable, out textPaintable );

      textPaintable.Paint( graphics, textRectangle, opacity );
      comboBoxButtonPaintable.Paint( graphics, buttonRectangle, opacity );
    }

    public override void PaintComboBox( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle buttonRectangle )
    {
      IPaintable comboBoxButtonPaintable;
      IPaintable textPaintable;
      SelectComboBoxPaintables( uiState, out comboBoxButtonPaintable, out textPaintable );

      // In this overload the border is painted over the whole rectangle, while the other two
      // overloads use textRectangle.
      textPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
      comboBoxButtonPaintable.Paint( graphics, buttonRectangle, foreColor, backColor, opacity );
    }

    public override void PaintComboBox( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle buttonRectangle )
    {
      IPaintable comboBoxButtonPaintable;
      IPaintable textPaintable;
      SelectComboBoxPaintables( uiState, out comboBoxButtonPaintable, out textPaintable );

      // The background image arguments are not forwarded; the border and the button receive only
      // colors and opacity.
      textPaintable.Paint( graphics, textRectangle, foreColor, backColor, opacity );
      comboBoxButtonPaintable.Paint( graphics, buttonRectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Same button selection as SelectComboBoxPaintables, without the border.
    /// </summary>
    internal virtual void SelectComboBoxButtonPaintables( ButtonUIState uiState, out IPaintable comboBoxButtonPaintable )
    {
      if( uiState.IsIdle )
        comboBoxButtonPaintable = this.ComboBoxButton.Idle;
      else if( uiState.IsDown )
        comboBoxButtonPaintable = this.ComboBoxButton.Down;
      else if( uiState.IsHot )
        comboBoxButtonPaintable = this.ComboBoxButton.Hot;
      else if( uiState.IsDisabled )
        comboBoxButtonPaintable = this.ComboBoxButton.Disabled;
      else
        comboBoxButtonPaintable = ComboBoxButton.Idle;
    }

    /// <summary>
    /// Paints the standalone combo box button over the whole rectangle at the given opacity.
    /// </summary>
    public override void PaintComboBoxButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
    {
      IPaintable comboBoxButtonPaintable;
      this.SelectComboBoxButtonPaintables( uiState, out comboBoxButtonPaintable );
      comboBoxButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection, forwarding foreground and background colors.
    /// </summary>
    public override void PaintComboBoxButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      IPaintable comboBoxButtonPaintable;
      this.SelectComboBoxButtonPaintables( uiState, out comboBoxButtonPaintable );
      comboBoxButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintComboBoxButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable comboBoxButtonPaintable;
      this.SelectComboBoxButtonPaintables( uiState, out comboBoxButtonPaintable );
      // Unlike the help button, this overload forwards the background image arguments, and passes
      // !IsDisabled as the enabled flag.
      comboBoxButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, !uiState.IsDisabled, opacity );
    }

    /// <summary>
    /// Same placement arithmetic as the help button: scroll bar width + 1 wide, inset 1 pixel top
    /// and bottom, right-aligned, or 2 pixels from the left edge for right-to-left.
    /// </summary>
    public virtual void CalculateComboBoxButtonBackgroundRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      buttonRectangle.Width = SystemInformation.VerticalScrollBarWidth + 1;
      buttonRectangle.Height = rectangle.Height - 2;

      if( !rightToLeft )
      {
        buttonRectangle.X = rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
      else
      {
        buttonRectangle.X = rectangle.Left + 2;
        buttonRectangle.Y = rectangle.Y + 1;
      }
    }

    /// <summary>
    /// Selects from ComboBoxButtonBackground with the same Idle, Down, Hot, Disabled priority used
    /// by the other button selectors.
    /// </summary>
    internal virtual void SelectComboBoxButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable ComboBoxButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Idle;
      else if( uiState.IsDown )
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Down;
      else if( uiState.IsHot )
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Hot;
      else if( uiState.IsDisabled )
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Disabled;
      else
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Idle;
    }

    #endregion
  }
}
