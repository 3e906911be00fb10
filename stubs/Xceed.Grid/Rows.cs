// Stand-in for the Xceed Grid library (not served by any registry): rows. A row given to the grid
// as a template is copied (CreateInstance) for every data row the grid makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public abstract class Row : VisualGridElement, ISupportInitialize
    {
        private int m_Height = 19;
        private bool m_Visible = true;
        private bool m_ReadOnly;
        private bool m_AllowCellNavigation = true;
        internal GridControl m_Grid;
        internal ColumnList m_Columns;
        internal int m_InitLevel;

        protected Row()
        {
        }

        protected Row(Row template) : base(template)
        {
            m_Height = template.m_Height;
            m_Visible = template.m_Visible;
            m_ReadOnly = template.m_ReadOnly;
            m_AllowCellNavigation = template.m_AllowCellNavigation;
            CanBeCurrent = template.CanBeCurrent;
            CanBeSelected = template.CanBeSelected;
            OverrideUIStyle = template.OverrideUIStyle;
            ShowFixedColumnSplitter = template.ShowFixedColumnSplitter;
            VisibleChanged = template.VisibleChanged;
            HeightChanged = template.HeightChanged;
            IsSelectedChanged = template.IsSelectedChanged;
            foreach (var value in template.ReportStyle.DefinedProperties)
            {
                typeof(Reporting.RowReportStyle).GetProperty(value.Key)?.SetValue(ReportStyle, value.Value, null);
            }
        }

        public event EventHandler VisibleChanged;
        public event EventHandler HeightChanged;
        public event EventHandler IsSelectedChanged;

        internal void RaiseIsSelectedChanged() => IsSelectedChanged?.Invoke(this, EventArgs.Empty);

        public override GridControl GridControl => m_Grid;

        /// <summary>The group the row is in: the main group of its grid (or of its detail grid).</summary>
        public GroupBase ParentGroup => (GroupBase)m_ParentGrid ?? m_Grid?.MainGroup;

        internal override VisualGridElement ParentElement => null;

        public int Height
        {
            get => m_Height;
            set
            {
                if (m_Height != value)
                {
                    m_Height = Math.Max(1, value);
                    HeightChanged?.Invoke(this, EventArgs.Empty);
                    m_Grid?.UpdateLayout();
                }
            }
        }

        public bool Visible
        {
            get => m_Visible;
            set
            {
                if (m_Visible != value)
                {
                    m_Visible = value;
                    VisibleChanged?.Invoke(this, EventArgs.Empty);
                    m_Grid?.UpdateLayout();
                }
            }
        }

        public bool ReadOnly
        {
            get => m_ReadOnly;
            set { m_ReadOnly = value; }
        }

        public bool AllowCellNavigation
        {
            get => m_AllowCellNavigation;
            set { m_AllowCellNavigation = value; }
        }

        public Reporting.RowReportStyle ReportStyle { get; private set; } = new Reporting.RowReportStyle();

        /// <summary>False keeps the row from becoming the grid's current row.</summary>
        public bool CanBeCurrent { get; set; } = true;

        /// <summary>False keeps the row out of the grid's selection.</summary>
        public bool CanBeSelected { get; set; } = true;

        /// <summary>The row is drawn in its own colours (this stand-in has no UI theme, so it always is).</summary>
        public bool OverrideUIStyle { get; set; }

        /// <summary>This stand-in draws no fixed-column splitter.</summary>
        public ShowFixedColumnSplitter ShowFixedColumnSplitter { get; set; } = ShowFixedColumnSplitter.WhenFixedColumnsExist;

        public bool IsSelected
        {
            get => m_Grid != null && m_Grid.SelectedRows.Contains(this);
            set
            {
                if (m_Grid == null)
                {
                    return;
                }

                if (value)
                {
                    if (!CanBeSelected)
                    {
                        return;
                    }

                    m_Grid.SelectedRows.AddInternal(this);
                }
                else
                {
                    m_Grid.SelectedRows.RemoveInternal(this);
                }
            }
        }

        /// <summary>Takes the row out of its grid.</summary>
        public virtual void Remove()
        {
            m_Grid?.RemoveRow(this);
        }

        /// <summary>Scrolls the grid so that the row is shown.</summary>
        public void BringIntoView()
        {
            m_Grid?.BringIntoView(this);
        }

        public void BeginInit()
        {
            m_InitLevel++;
        }

        public void EndInit()
        {
            if (m_InitLevel > 0)
            {
                m_InitLevel--;
            }
        }

        protected abstract Row CreateInstance();

        internal Row CloneRow() => CreateInstance();

        protected internal virtual void PaintRow(Graphics graphics, Rectangle bounds)
        {
            using (var brush = new SolidBrush(BackColor))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }
    }

    /// <summary>A row made of one cell per column.</summary>
    public abstract class CellRow : Row
    {
        private readonly CellList m_Cells;
        private bool m_IsBeingEdited;

        protected CellRow()
        {
            m_Cells = new CellList(this);
        }

        protected CellRow(CellRow template) : base(template)
        {
            m_Cells = new CellList(this);
            foreach (Cell cell in template.m_Cells)
            {
                m_Cells.AddInternal(cell.CloneCell());
            }
        }

        public CellList Cells => m_Cells;

        public bool IsBeingEdited => m_IsBeingEdited;

        public virtual void BeginEdit()
        {
            m_IsBeingEdited = true;
        }

        /// <summary>Ends the edit: the cell values are kept (and written to the bound item).</summary>
        public virtual void EndEdit()
        {
            m_IsBeingEdited = false;
            foreach (Cell cell in m_Cells)
            {
                cell.AcceptValue();
            }

            Invalidate();
        }

        /// <summary>Ends the edit and puts back the values the cells had when it began.</summary>
        public virtual void CancelEdit()
        {
            m_IsBeingEdited = false;
            foreach (Cell cell in m_Cells)
            {
                cell.RejectValue();
            }

            Invalidate();
        }

        protected abstract Cell CreateCell(Column parentColumn);

        /// <summary>Gives the row exactly one cell for each column of the grid, in column order.</summary>
        internal void SyncCells(ColumnList columns)
        {
            // Designer code adds columns and cells first and names them afterwards (Initialize).
            if (columns.Any(c => c.FieldName == null) || m_Cells.Any(c => c.FieldName == null))
            {
                return;
            }

            var ordered = new System.Collections.Generic.List<Cell>();
            foreach (Column column in columns)
            {
                Cell cell = m_Cells.FirstOrDefault(c => c.FieldName == column.FieldName);
                if (cell == null)
                {
                    cell = CreateCell(column);
                    cell.FieldName = column.FieldName;
                }

                ordered.Add(cell);
            }

            m_Cells.SetInternal(ordered);
        }

        protected internal override void PaintRow(Graphics graphics, Rectangle bounds)
        {
            base.PaintRow(graphics, bounds);
            GridControl grid = GridControl;
            foreach (var columnBounds in grid.GetColumnBounds(bounds, m_Columns ?? grid.Columns))
            {
                Cell cell = m_Cells[columnBounds.Key.FieldName];
                if (cell != null)
                {
                    cell.PaintCell(graphics, columnBounds.Value);
                }
            }
        }
    }

    /// <summary>A row that holds one item of the grid's data.</summary>
    public class DataRow : CellRow
    {
        private AutoHeightMode m_AutoHeightMode = AutoHeightMode.None;

        public DataRow()
        {
        }

        public DataRow(RowSelector rowSelector)
        {
            RowSelector = rowSelector;
        }

        protected DataRow(DataRow template) : base(template)
        {
            RowSelector = template.RowSelector;
            m_AutoHeightMode = template.m_AutoHeightMode;
            AllowRowDrag = template.AllowRowDrag;
            SelectionBackColor = template.SelectionBackColor;
        }

        /// <summary>False keeps the row out of the grid's selection (the same as CanBeSelected).</summary>
        public bool AllowRowSelect
        {
            get => CanBeSelected;
            set => CanBeSelected = value;
        }

        /// <summary>False keeps a click from focusing the row's cells (the same as AllowCellNavigation).</summary>
        public bool AllowCellFocus
        {
            get => AllowCellNavigation;
            set => AllowCellNavigation = value;
        }

        /// <summary>This stand-in drags no rows, so the row is never dragged either way.</summary>
        public bool AllowRowDrag { get; set; } = true;

        /// <summary>The row's own colour when selected in the focused grid; Empty uses the grid's.</summary>
        public Color SelectionBackColor { get; set; } = Color.Empty;

        public RowSelector RowSelector { get; }

        /// <summary>The detail rows shown under this row, one set per detail grid template.</summary>
        internal System.Collections.Generic.List<DetailGrid> Details { get; set; }

        /// <summary>The detail grids under this row, one per detail grid template.</summary>
        public Collections.ReadOnlyDetailGridList DetailGrids => new Collections.ReadOnlyDetailGridList(Details ?? new System.Collections.Generic.List<DetailGrid>());

        /// <summary>The item of the data source this row shows, or null for a row added in code.</summary>
        public object SourceObject { get; internal set; }

        /// <summary>Position in the grid's DataRows (the order rows were added, not the sorted order).</summary>
        public int Index => m_Grid?.DataRows.IndexOf(this) ?? -1;

        public AutoHeightMode AutoHeightMode
        {
            get => m_AutoHeightMode;
            set => m_AutoHeightMode = value;
        }

        protected override Row CreateInstance()
        {
            return new DataRow(this);
        }

        protected override Cell CreateCell(Column parentColumn)
        {
            return new DataCell(parentColumn);
        }

        public override void Remove()
        {
            m_Grid?.DataRows.Remove(this);
        }
    }

    /// <summary>The header row: one cell per column showing its title; a click sorts by that column.</summary>
    public class ColumnManagerRow : CellRow
    {
        public ColumnManagerRow()
        {
            BackColor = SystemColors.Control;
        }

        protected ColumnManagerRow(ColumnManagerRow template) : base(template)
        {
            AllowColumnResize = template.AllowColumnResize;
            AllowColumnReorder = template.AllowColumnReorder;
            AllowSort = template.AllowSort;
        }

        public bool AllowColumnResize { get; set; } = true;
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowSort { get; set; } = true;

        protected override Row CreateInstance()
        {
            return new ColumnManagerRow(this);
        }

        protected override Cell CreateCell(Column parentColumn)
        {
            return new ColumnManagerCell(parentColumn);
        }
    }

    /// <summary>
    /// The header row that shows the columns the rows are grouped by. A column header dropped on it
    /// groups the rows by that column; a click on a shown group removes it.
    /// </summary>
    public class GroupByRow : Row
    {
        public GroupByRow()
        {
            Height = 26;
            BackColor = SystemColors.ControlDark;
        }

        protected GroupByRow(GroupByRow template) : base(template)
        {
            CellBackColor = template.CellBackColor;
        }

        /// <summary>The back colour of the group-by items drawn in the row.</summary>
        public Color CellBackColor { get; set; } = SystemColors.Control;

        protected override Row CreateInstance()
        {
            return new GroupByRow(this);
        }

        internal Rectangle[] GetItemBounds(Rectangle bounds)
        {
            var grid = GridControl;
            var result = new Rectangle[grid.GroupTemplates.Count];
            int x = bounds.X + 4;
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new Rectangle(x, bounds.Y + 3, 90, bounds.Height - 6);
                x += 96;
            }

            return result;
        }

        protected internal override void PaintRow(Graphics graphics, Rectangle bounds)
        {
            base.PaintRow(graphics, bounds);
            var grid = GridControl;
            Rectangle[] items = GetItemBounds(bounds);
            for (int i = 0; i < items.Length; i++)
            {
                Column column = grid.Columns[grid.GroupTemplates[i].GroupBy];
                using (var brush = new SolidBrush(CellBackColor))
                {
                    graphics.FillRectangle(brush, items[i]);
                }
                graphics.DrawRectangle(SystemPens.ControlDarkDark, items[i]);
                TextRenderer.DrawText(graphics, column?.Title ?? grid.GroupTemplates[i].GroupBy, Font, items[i], SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }

            if (items.Length == 0)
            {
                TextRenderer.DrawText(graphics, string.Empty, Font, bounds, ForeColor, TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// Groups the rows by the values of one column. Added to the grid's group templates, it names
    /// the column; the grid's main group then holds one group of this kind per value of the column,
    /// with the rows (or the next template's groups) that have that value.
    /// </summary>
    public class Group : GroupBase
    {
        private RowList m_HeaderRows;
        private RowList m_FooterRows;
        private readonly List<Group> m_Groups = new List<Group>();
        private readonly List<DataRow> m_Rows = new List<DataRow>();

        public Group()
        {
        }

        public Group(string groupBy)
        {
            GroupBy = groupBy;
        }

        internal Group(Group template, object key, GroupBase parentGroup)
        {
            GroupBy = template.GroupBy;
            Collapsed = template.Collapsed;
            Key = key;
            ParentGroup = parentGroup;
            m_ParentGrid = parentGroup.ParentGrid;
            m_HeaderRows = template.HeaderRows;
            m_FooterRows = template.FooterRows;
        }

        public string GroupBy { get; set; }
        public bool Collapsed { get; set; }

        /// <summary>The value of the GroupBy column shared by the rows of this group (null on a template).</summary>
        public object Key { get; }

        public override RowList HeaderRows => m_HeaderRows ?? (m_HeaderRows = new RowList(null, null));

        public override RowList FooterRows => m_FooterRows ?? (m_FooterRows = new RowList(null, null));

        public override ReadOnlyGroupList Groups => new ReadOnlyGroupList(m_Groups);

        public override ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            return new ReadOnlyDataRowList(m_Rows);
        }

        /// <summary>
        /// Splits rows already sorted by the templates' columns into groups of equal values of the
        /// first template's column, each split again by the next template's column.
        /// </summary>
        internal static List<Group> CreateGroups(GroupBase parentGroup, IList<Group> templates, int level, IList<DataRow> sortedRows, IComparer comparer)
        {
            var groups = new List<Group>();
            if (level >= templates.Count)
            {
                return groups;
            }

            Group template = templates[level];
            Group current = null;
            foreach (DataRow row in sortedRows)
            {
                object key = row.Cells[template.GroupBy]?.Value;
                if (current == null || comparer.Compare(current.Key, key) != 0)
                {
                    current = new Group(template, key, parentGroup);
                    groups.Add(current);
                }

                current.m_Rows.Add(row);
            }

            foreach (Group group in groups)
            {
                group.m_Groups.AddRange(CreateGroups(group, templates, level + 1, group.m_Rows, comparer));
            }

            return groups;
        }
    }
}
