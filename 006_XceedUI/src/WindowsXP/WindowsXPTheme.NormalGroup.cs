/*
 * Paints a normal group's indicator with one of four NormalGroup paintables, chosen from the
 * collapsed, expanded and hot flags of the group state. A collapsed group is drawn with an Expand
 * paintable and an expanded group with a Collapse paintable, each in a Hot variant while hot. All
 * three paint overloads share the one selector.
 */
using System.Drawing;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    internal virtual void SelectNormalGroupPaintables( NormalGroupUIState uiState, out IPaintable NormalGroupPaintable )
    {
      // This default covers every case the branches below miss: an expanded group that is not hot,
      // or a state with neither IsCollapsed nor IsExpanded set.
      NormalGroupPaintable = NormalGroup.CollapseIdle;

      if( uiState.IsCollapsed && uiState.IsHot )
        NormalGroupPaintable = NormalGroup.ExpandHot;
      else if( uiState.IsExpanded && uiState.IsHot )
        NormalGroupPaintable = NormalGroup.CollapseHot;
      else if( uiState.IsCollapsed )
        NormalGroupPaintable = NormalGroup.ExpandIdle;
    }

    public override void PaintNormalGroup( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, NormalGroupUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, double opacity )
    {
      IPaintable NormalGroupPaintable = this.NormalGroup.CollapseIdle;
      this.SelectNormalGroupPaintables( uiState, out NormalGroupPaintable );
      NormalGroupPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintNormalGroup( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, NormalGroupUIState uiState, double opacity )
    {
      IPaintable NormalGroupPaintable = this.NormalGroup.CollapseIdle;
      this.SelectNormalGroupPaintables( uiState, out NormalGroupPaintable );
      NormalGroupPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintNormalGroup( System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, NormalGroupUIState uiState, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Image backgroundImage, System.Drawing.ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
    {
      IPaintable NormalGroupPaintable = this.NormalGroup.CollapseIdle;
      this.SelectNormalGroupPaintables( uiState, out NormalGroupPaintable );
      // Only graphics, rectangle and opacity reach Paint here, so the colors and background-image
      // arguments do not change the result.
      NormalGroupPaintable.Paint( graphics, rectangle, opacity );
    }
  }
}
