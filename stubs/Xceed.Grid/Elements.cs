// Stand-in for the Xceed Grid library (not served by any registry): the grid's visual elements
// (rows, cells, panes), written from how the code uses them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public abstract class GridElement
    {
        internal DetailGrid m_ParentGrid;

        public object Tag { get; set; }

        /// <summary>The detail grid this element is in; null in the master grid.</summary>
        public DetailGrid ParentGrid => m_ParentGrid;
    }

    /// <summary>
    /// An element drawn by the grid. Colours, font and alignment left unset come from the parent
    /// element (cell from row, row from grid).
    /// </summary>
    public abstract class VisualGridElement : GridElement
    {
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;
        private Font m_Font;
        private HorizontalAlignment m_HorizontalAlignment = HorizontalAlignment.Default;
        private VerticalAlignment m_VerticalAlignment = VerticalAlignment.Default;

        protected VisualGridElement()
        {
        }

        protected VisualGridElement(VisualGridElement template)
        {
            m_BackColor = template.m_BackColor;
            m_ForeColor = template.m_ForeColor;
            m_Font = template.m_Font;
            m_HorizontalAlignment = template.m_HorizontalAlignment;
            m_VerticalAlignment = template.m_VerticalAlignment;
            Tag = template.Tag;

            // Elements made from a template keep the handlers attached to the template.
            Click = template.Click;
            DoubleClick = template.DoubleClick;
            MouseEnter = template.MouseEnter;
            MouseLeave = template.MouseLeave;
            MouseDown = template.MouseDown;
            MouseUp = template.MouseUp;
            KeyPress = template.KeyPress;
            KeyDown = template.KeyDown;
            if (template.m_HotVisualStyle != null)
            {
                HotVisualStyle.BackColor = template.m_HotVisualStyle.BackColor;
                HotVisualStyle.ForeColor = template.m_HotVisualStyle.ForeColor;
                HotVisualStyle.Font = template.m_HotVisualStyle.Font;
            }
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyDown;

        private StatelessVisualGridElementStyle m_HotVisualStyle;

        public abstract GridControl GridControl { get; }

        /// <summary>Colours used while the mouse is over the element.</summary>
        public StatelessVisualGridElementStyle HotVisualStyle
        {
            get => m_HotVisualStyle ?? (m_HotVisualStyle = new StatelessVisualGridElementStyle());
            set => m_HotVisualStyle = value;
        }

        internal bool IsHot => GridControl != null && GridControl.IsMouseOver(this);

        internal StatelessVisualGridElementStyle HotStyleOrNull => m_HotVisualStyle;

        internal abstract VisualGridElement ParentElement { get; }

        public Color BackColor
        {
            get => !m_BackColor.IsEmpty ? m_BackColor : ParentElement?.BackColor ?? GridControl?.BackColor ?? SystemColors.Window;
            set { m_BackColor = value; Invalidate(); }
        }

        public Color ForeColor
        {
            get => !m_ForeColor.IsEmpty ? m_ForeColor : ParentElement?.ForeColor ?? GridControl?.ForeColor ?? SystemColors.WindowText;
            set { m_ForeColor = value; Invalidate(); }
        }

        public Font Font
        {
            get => m_Font ?? ParentElement?.Font ?? GridControl?.Font ?? Control.DefaultFont;
            set { m_Font = value; Invalidate(); }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get => m_HorizontalAlignment != HorizontalAlignment.Default ? m_HorizontalAlignment : ParentElement?.HorizontalAlignment
                ?? (GridControl != null && GridControl.HorizontalAlignment != HorizontalAlignment.Default ? GridControl.HorizontalAlignment : HorizontalAlignment.Left);
            set { m_HorizontalAlignment = value; Invalidate(); }
        }

        public VerticalAlignment VerticalAlignment
        {
            get => m_VerticalAlignment != VerticalAlignment.Default ? m_VerticalAlignment : ParentElement?.VerticalAlignment ?? VerticalAlignment.Center;
            set { m_VerticalAlignment = value; Invalidate(); }
        }

        public void Invalidate()
        {
            GridControl?.Invalidate();
        }

        protected internal virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected internal virtual void OnDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        protected internal virtual void OnMouseEnter(EventArgs e) => MouseEnter?.Invoke(this, e);
        protected internal virtual void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);
        protected internal virtual void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        protected internal virtual void OnMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        protected internal virtual void OnKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        protected internal virtual void OnKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        internal static StringFormat MakeStringFormat(HorizontalAlignment h, VerticalAlignment v, StringTrimming trimming, bool wrap)
        {
            var format = new StringFormat
            {
                Alignment = h == HorizontalAlignment.Center ? StringAlignment.Center : h == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near,
                LineAlignment = v == VerticalAlignment.Top ? StringAlignment.Near : v == VerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center,
                Trimming = trimming,
            };
            if (!wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }

            return format;
        }
    }

    /// <summary>Colours used to draw selected rows.</summary>
    public class StatelessVisualGridElementStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public bool OverrideUIStyle { get; set; }
    }

    /// <summary>The pane left of the rows that marks the current row.</summary>
    public class RowSelectorPane
    {
        private readonly GridControl m_Grid;
        private bool m_Visible = true;
        private int m_Width = 14;

        internal RowSelectorPane(GridControl grid)
        {
            m_Grid = grid;
        }

        public bool Visible
        {
            get => m_Visible;
            set { m_Visible = value; m_Grid.Invalidate(); }
        }

        public int Width
        {
            get => m_Width;
            set { m_Width = value; m_Grid.Invalidate(); }
        }

        public bool AllowRowResize { get; set; } = true;
        public Color BackColor { get; set; } = SystemColors.Control;
    }

    /// <summary>The selector drawn for one row in the row selector pane.</summary>
    public class RowSelector
    {
        public Color BackColor { get; set; } = Color.Empty;
        public bool Visible { get; set; } = true;
    }

    /// <summary>The margin left of the rows that holds the expand/collapse glyphs of detail grids.</summary>
    public class SideMargin
    {
        private readonly GridControl m_Grid;

        internal SideMargin(GridControl grid)
        {
            m_Grid = grid;
        }

        /// <summary>0 when the grid has no detail grids, so no margin is drawn.</summary>
        public int Width => m_Grid.DetailGridTemplates.Count > 0 ? 14 : 0;
    }

    public class FixedColumnSplitter
    {
        private readonly GridControl m_Grid;
        private bool m_Visible = true;

        internal FixedColumnSplitter(GridControl grid)
        {
            m_Grid = grid;
        }

        public bool Visible
        {
            get => m_Visible;
            set { m_Visible = value; m_Grid?.Invalidate(); }
        }

        public int Width { get; set; } = 4;
    }
}
