// Stand-in for the Xceed Grid library (not served by any registry): cells. A cell keeps its value,
// draws it (through the column's viewer when one is set) and is edited through an editor manager.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Xceed.Grid
{
    public abstract class Cell : VisualGridElement
    {
        private object m_Value;
        private object m_OriginalValue;
        private bool m_ReadOnly;
        private Column m_ParentColumn;
        private CellEditorManager m_CellEditorManager;
        private CellViewerManager m_CellViewerManager;
        internal CellRow m_Row;

        protected Cell(Column parentColumn)
        {
            m_ParentColumn = parentColumn;
            FieldName = parentColumn?.FieldName;
        }

        protected Cell(string fieldName)
        {
            FieldName = fieldName;
        }

        protected Cell(Cell template) : base(template)
        {
            FieldName = template.FieldName;
            m_ParentColumn = template.m_ParentColumn;
            m_ReadOnly = template.m_ReadOnly;
            Trimming = template.Trimming;
            WordWrap = template.WordWrap;
            m_CellEditorManager = template.m_CellEditorManager;
            m_CellViewerManager = template.m_CellViewerManager;
            m_Value = m_OriginalValue = template.m_Value;
            ValueChanged = template.ValueChanged;
            EditEntered = template.EditEntered;
            EditLeft = template.EditLeft;
        }

        /// <summary>Names the column the cell belongs to (designer code).</summary>
        public void Initialize(string fieldName)
        {
            FieldName = fieldName;
            (m_Row?.GridControl)?.OnElementInitialized();
        }

        /// <summary>A non-empty description puts the cell in the error state, drawn with the grid's error colours.</summary>
        public string ErrorDescription
        {
            get => m_ErrorDescription;
            set
            {
                m_ErrorDescription = value ?? string.Empty;
                Invalidate();
            }
        }

        private string m_ErrorDescription = string.Empty;

        internal bool IsInError => m_ErrorDescription.Length > 0 && GridControl != null && GridControl.ErrorBehaviors != ErrorBehaviors.None;

        public event EventHandler ValueChanged;
        public event EventHandler EditEntered;
        public event EditLeftEventHandler EditLeft;

        public string FieldName { get; internal set; }

        public CellRow ParentRow => m_Row;

        public Column ParentColumn
        {
            get
            {
                GridControl grid = GridControl;
                if (grid != null && !string.IsNullOrEmpty(FieldName))
                {
                    return grid.Columns[FieldName] ?? m_ParentColumn;
                }

                return m_ParentColumn;
            }
        }

        public override GridControl GridControl => m_Row?.GridControl;

        internal override VisualGridElement ParentElement => m_Row;

        public object Value
        {
            get => m_Value;
            set
            {
                if (!Equals(m_Value, value))
                {
                    m_Value = value;
                    if (m_Row == null || !m_Row.IsBeingEdited)
                    {
                        AcceptValue();
                    }

                    OnValueChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        public bool ReadOnly
        {
            get => m_ReadOnly || (ParentColumn?.ReadOnly ?? false) || (m_Row?.ReadOnly ?? false) || (GridControl?.ReadOnly ?? false);
            set => m_ReadOnly = value;
        }

        public Reporting.CellReportStyle ReportStyle { get; } = new Reporting.CellReportStyle();

        public StringTrimming Trimming { get; set; } = StringTrimming.Character;

        public bool WordWrap { get; set; }

        public bool IsBeingEdited => GridControl?.EditedCell == this;

        public CellEditorManager CellEditorManager
        {
            get => m_CellEditorManager ?? ParentColumn?.CellEditorManager;
            set => m_CellEditorManager = value;
        }

        public CellViewerManager CellViewerManager
        {
            get => m_CellViewerManager ?? ParentColumn?.CellViewerManager;
            set => m_CellViewerManager = value;
        }

        /// <summary>Text shown for the value, using the column's format when there is one.</summary>
        public virtual string GetDisplayText()
        {
            if (m_Value == null || m_Value == DBNull.Value)
            {
                return string.Empty;
            }

            string format = ParentColumn?.FormatSpecifier;
            if (!string.IsNullOrEmpty(format) && m_Value is IFormattable formattable)
            {
                return formattable.ToString(format, null);
            }

            return m_Value.ToString();
        }

        /// <summary>Width the cell needs to show its whole text.</summary>
        public int GetFittedWidth()
        {
            Size size = TextRenderer.MeasureText(GetDisplayText(), Font);
            return size.Width + 6;
        }

        /// <summary>Starts editing this cell.</summary>
        public void EnterEdit()
        {
            GridControl?.BeginEditCell(this);
        }

        /// <summary>Stops editing this cell, keeping the edited value when commit is set.</summary>
        public void LeaveEdit(bool commit)
        {
            if (IsBeingEdited)
            {
                GridControl.EndEditCell(commit);
            }
        }

        protected abstract Cell CreateInstance();

        internal Cell CloneCell() => CreateInstance();

        internal void SetValueSilently(object value)
        {
            m_Value = m_OriginalValue = value;
        }

        internal void AcceptValue()
        {
            if (!Equals(m_OriginalValue, m_Value))
            {
                m_OriginalValue = m_Value;
                (m_Row as DataRow)?.GridControl?.WriteBack(this);
            }
        }

        internal void RejectValue()
        {
            m_Value = m_OriginalValue;
        }

        internal void RaiseEditEntered() => EditEntered?.Invoke(this, EventArgs.Empty);

        internal void RaiseEditLeft(bool commit) => EditLeft?.Invoke(this, new EditLeftEventArgs(commit));

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        internal void PaintCell(Graphics graphics, Rectangle bounds)
        {
            GraphicsState state = graphics.Save();
            try
            {
                graphics.SetClip(bounds);
                graphics.TranslateTransform(bounds.X, bounds.Y);
                var e = new GridPaintEventArgs(graphics, new Rectangle(0, 0, bounds.Width, bounds.Height));
                PaintBackground(e);
                PaintForeground(e);
                PaintBorders(e);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        internal bool IsDrawnSelected
        {
            get
            {
                GridControl grid = GridControl;
                return grid != null && m_Row is DataRow && m_Row.IsSelected;
            }
        }

        internal Color PaintBackColor
        {
            get
            {
                GridControl grid = GridControl;
                if (IsInError && grid.ErrorBackColor.A != 0)
                {
                    return grid.ErrorBackColor;
                }

                if (IsHot && HotStyleOrNull != null && !HotStyleOrNull.BackColor.IsEmpty && !IsDrawnSelected)
                {
                    return HotStyleOrNull.BackColor;
                }

                if (IsDrawnSelected)
                {
                    if (grid.ContainsFocus && m_Row is DataRow dataRow && !dataRow.SelectionBackColor.IsEmpty)
                    {
                        return dataRow.SelectionBackColor;
                    }

                    var style = grid.ContainsFocus ? grid.SelectionVisualStyle : grid.InactiveSelectionVisualStyle;
                    return style.BackColor;
                }

                return BackColor;
            }
        }

        internal Color PaintForeColor
        {
            get
            {
                GridControl grid = GridControl;
                if (IsInError)
                {
                    return grid.ErrorForeColor;
                }

                if (IsHot && HotStyleOrNull != null && !HotStyleOrNull.ForeColor.IsEmpty && !IsDrawnSelected)
                {
                    return HotStyleOrNull.ForeColor;
                }

                if (IsDrawnSelected)
                {
                    var style = grid.ContainsFocus ? grid.SelectionVisualStyle : grid.InactiveSelectionVisualStyle;
                    return style.ForeColor;
                }

                return ForeColor;
            }
        }

        protected virtual void PaintBackground(GridPaintEventArgs e)
        {
            using (var brush = new SolidBrush(PaintBackColor))
            {
                e.Graphics.FillRectangle(brush, e.ClientRectangle);
            }
        }

        protected virtual void PaintForeground(GridPaintEventArgs e)
        {
            CellViewerManager viewer = CellViewerManager;
            if (viewer != null && viewer.PaintCell(this, e, PaintBackColor, PaintForeColor))
            {
                return;
            }

            Rectangle area = Rectangle.Inflate(e.ClientRectangle, -2, 0);
            switch (m_Value)
            {
                case Image image:
                    int x = HorizontalAlignment == HorizontalAlignment.Center ? (area.Width - image.Width) / 2 : HorizontalAlignment == HorizontalAlignment.Right ? area.Right - image.Width : area.X;
                    e.Graphics.DrawImage(image, x, (area.Height - image.Height) / 2, image.Width, image.Height);
                    return;
                case bool flag:
                    var box = new Rectangle(area.X + (area.Width - 13) / 2, (area.Height - 13) / 2, 13, 13);
                    ControlPaint.DrawCheckBox(e.Graphics, box, (flag ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                    return;
            }

            using (var brush = new SolidBrush(PaintForeColor))
            using (StringFormat format = MakeStringFormat(HorizontalAlignment, VerticalAlignment, Trimming, WordWrap))
            {
                e.Graphics.DrawString(GetDisplayText(), Font, brush, area, format);
            }
        }

        protected virtual void PaintBorders(GridPaintEventArgs e)
        {
            GridControl grid = GridControl;
            Color lineColor = grid?.GridLineColor ?? SystemColors.ControlDark;
            if (lineColor.A == 0)
            {
                return;
            }

            using (var pen = new Pen(lineColor))
            {
                Rectangle r = e.ClientRectangle;
                e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
    }

    public class DataCell : Cell
    {
        public DataCell() : base((string)null)
        {
        }

        public DataCell(Column parentColumn) : base(parentColumn)
        {
        }

        public DataCell(string fieldName) : base(fieldName)
        {
        }

        protected DataCell(DataCell template) : base(template)
        {
        }

        protected override Cell CreateInstance()
        {
            return new DataCell(this);
        }
    }

    /// <summary>A header cell: shows the column title and the sort direction.</summary>
    public class ColumnManagerCell : Cell
    {
        public ColumnManagerCell() : base((string)null)
        {
        }

        public ColumnManagerCell(Column parentColumn) : base(parentColumn)
        {
        }

        public ColumnManagerCell(string fieldName) : base(fieldName)
        {
        }

        protected ColumnManagerCell(ColumnManagerCell template) : base(template)
        {
        }

        public override string GetDisplayText()
        {
            return ParentColumn?.Title ?? FieldName ?? string.Empty;
        }

        protected override Cell CreateInstance()
        {
            return new ColumnManagerCell(this);
        }

        protected override void PaintBackground(GridPaintEventArgs e)
        {
            using (var brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, e.ClientRectangle);
            }
        }

        protected override void PaintForeground(GridPaintEventArgs e)
        {
            Rectangle area = Rectangle.Inflate(e.ClientRectangle, -3, 0);
            SortDirection sort = ParentColumn?.SortDirection ?? SortDirection.None;
            if (sort != SortDirection.None && area.Width > 12)
            {
                int cx = area.Right - 5, cy = area.Height / 2;
                Point[] glyph = sort == SortDirection.Ascending
                    ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
                    : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
                e.Graphics.FillPolygon(SystemBrushes.ControlDark, glyph);
                area.Width -= 12;
            }

            using (var brush = new SolidBrush(ForeColor))
            using (StringFormat format = MakeStringFormat(HorizontalAlignment, VerticalAlignment, StringTrimming.EllipsisCharacter, false))
            {
                e.Graphics.DrawString(GetDisplayText(), Font, brush, area, format);
            }
        }

        protected override void PaintBorders(GridPaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, e.ClientRectangle, Border3DStyle.RaisedInner);
        }
    }
}
