// Stand-in for the Xceed Grid library (not served by any registry): the grid control. It shows
// header rows, then the data rows (sorted, and grouped when group templates are set), keeps a
// selection and a current row, edits cells through editor managers and binds to a data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;
using Xceed.Grid.Editors;

namespace Xceed.Grid
{
    public class GridControl : Control, ISupportInitialize, IColumnOwner
    {
        private const int ResizeMargin = 3;

        private readonly ColumnList m_Columns;
        private readonly DataRowList m_DataRows;
        private readonly SelectedRowList m_SelectedRows;
        private readonly RowList m_FixedHeaderRows;
        private readonly RowList m_FixedFooterRows;
        private readonly SortedColumnList m_SortedColumns;
        private readonly GroupList m_GroupTemplates;
        private readonly DetailGridList m_DetailGridTemplates;
        private readonly VScrollBar m_VScrollBar;
        private readonly HScrollBar m_HScrollBar;
        private DataRow m_DataRowTemplate;
        private Row m_CurrentRow;
        private Cell m_CurrentCell;
        private Cell m_EditedCell;
        private Control m_EditControl;
        private CellEditorManager m_EditManager;
        private VisualGridElement m_MouseOverElement;
        private object m_DataSource;
        private string m_DataMember = string.Empty;
        private IBindingList m_BoundList;
        private PropertyDescriptorCollection m_BoundProperties;
        private List<DisplayItem> m_Display;
        private int m_FirstDisplayIndex;
        private Row m_FirstVisibleRow;
        private int m_InitLevel;
        private bool m_Binding;
        private Column m_ResizingColumn;
        private int m_ResizeStartX;
        private int m_ResizeStartWidth;
        private Column m_DraggedColumn;
        private Row m_AnchorRow;
        private GridScrollBars m_ScrollBars = GridScrollBars.Both;
        private Reporting.GridControlReportStyle m_ReportStyle;
        private readonly List<Column> m_ColumnsAddedDuringInit = new List<Column>();

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            m_Columns = new ColumnList(this);
            m_DataRows = new DataRowList(this);
            m_SelectedRows = new SelectedRowList(this);
            m_FixedHeaderRows = new RowList(this, m_Columns);
            m_FixedFooterRows = new RowList(this, m_Columns);
            m_DetailGridTemplates = new DetailGridList(this);
            m_SortedColumns = new SortedColumnList(this);
            m_GroupTemplates = new GroupList(this);
            RowSelectorPane = new RowSelectorPane(this);
            SideMargin = new SideMargin(this);
            FixedColumnSplitter = new FixedColumnSplitter(this);
            SelectionVisualStyle = new StatelessVisualGridElementStyle { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
            InactiveSelectionVisualStyle = new StatelessVisualGridElementStyle { BackColor = SystemColors.InactiveCaption, ForeColor = SystemColors.InactiveCaptionText };
            m_DataRowTemplate = new DataRow();
            m_DataRowTemplate.m_Grid = this;
            m_VScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
            m_VScrollBar.ValueChanged += (sender, e) => SetFirstDisplayIndex(m_VScrollBar.Value);
            m_HScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
            m_HScrollBar.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(m_VScrollBar);
            Controls.Add(m_HScrollBar);
            BackColor = SystemColors.Window;
            AllowDrop = true;
        }

        public event ColumnAddedEventHandler ColumnAdded;
        public event ColumnRemovedEventHandler ColumnRemoved;
        public event EventHandler DataRowsChanged;
        public event EventHandler SelectedRowsChanged;
        public event EventHandler CurrentRowChanged;
        public event EventHandler CurrentCellChanged;
        public event EventHandler FirstVisibleRowChanged;
        public event AddingDataRowEventHandler AddingDataRow;
        public event EventHandler DataBindingChanged;

        #region Lists and panes

        public ColumnList Columns => m_Columns;

        public DataRowList DataRows => m_DataRows;

        public SelectedRowList SelectedRows => m_SelectedRows;

        public RowList FixedHeaderRows => m_FixedHeaderRows;

        public RowList FixedFooterRows => m_FixedFooterRows;

        public SortedColumnList SortedColumns => m_SortedColumns;

        /// <summary>The columns the rows are grouped by, outer group first.</summary>
        public GroupList GroupTemplates => m_GroupTemplates;

        /// <summary>Detail grids shown under each data row (master-detail).</summary>
        public DetailGridList DetailGridTemplates => m_DetailGridTemplates;

        public RowSelectorPane RowSelectorPane { get; }

        public FixedColumnSplitter FixedColumnSplitter { get; }

        /// <summary>The row copied for every new data row.</summary>
        public DataRow DataRowTemplate
        {
            get => m_DataRowTemplate;
            set
            {
                m_DataRowTemplate = value ?? new DataRow();
                m_DataRowTemplate.m_Grid = this;
                m_DataRowTemplate.m_Columns = m_Columns;
                m_DataRowTemplate.SyncCells(m_Columns);
            }
        }

        #endregion

        #region Behaviour and appearance

        public bool ReadOnly { get; set; }

        /// <summary>How the grid trims text that does not fit (the designer sets it; each cell keeps its own Trimming).</summary>
        public System.Drawing.StringTrimming Trimming { get; set; } = System.Drawing.StringTrimming.Character;

        public bool AllowCellNavigation { get; set; } = true;

        public bool SingleClickEdit { get; set; }

        public SelectionMode SelectionMode { get; set; } = SelectionMode.MultiExtended;

        public CellEditorDisplayConditions CellEditorDisplayConditions { get; set; }

        public UIVirtualizationMode UIVirtualizationMode { get; set; } = UIVirtualizationMode.Rows;

        public ShowFixedColumnSplitter ShowFixedColumnSplitter { get; set; } = ShowFixedColumnSplitter.WhenFixedColumnsExist;

        public GridScrollBars ScrollBars
        {
            get => m_ScrollBars;
            set { m_ScrollBars = value; UpdateLayout(); }
        }

        public Color GridLineColor { get; set; } = SystemColors.ControlLight;

        /// <summary>The grid is drawn in its own colours (this stand-in has no UI theme, so it always is).</summary>
        public bool OverrideUIStyle { get; set; }

        /// <summary>Alignment of the cells that neither they nor their rows set.</summary>
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Default;

        public Color ErrorForeColor { get; set; } = Color.Red;

        public Color ErrorBackColor { get; set; } = Color.Transparent;

        public ErrorBlinkStyle ErrorBlinkStyle { get; set; } = ErrorBlinkStyle.NeverBlink;

        public ErrorBehaviors ErrorBehaviors { get; set; } = ErrorBehaviors.DisplayWhenVisible;

        /// <summary>Draws lines joining detail rows to their master row.</summary>
        public bool ShowTreeLines { get; set; } = true;

        /// <summary>The colour the tree lines to detail grids are drawn in.</summary>
        public Color TreeLineColor { get; set; } = SystemColors.ControlDark;

        /// <summary>Limits the current cell's selection highlight to the cell.</summary>
        public bool ClipCurrentCellSelection { get; set; }

        /// <summary>The margin left of the rows where the expand glyphs of detail grids are drawn.</summary>
        public SideMargin SideMargin { get; }

        public Color GridLineBackColor { get; set; } = SystemColors.Window;

        public StatelessVisualGridElementStyle SelectionVisualStyle { get; set; }

        public StatelessVisualGridElementStyle InactiveSelectionVisualStyle { get; set; }

        public Color SelectionBackColor
        {
            get => SelectionVisualStyle.BackColor;
            set { SelectionVisualStyle.BackColor = value; Invalidate(); }
        }

        public Color SelectionForeColor
        {
            get => SelectionVisualStyle.ForeColor;
            set { SelectionVisualStyle.ForeColor = value; Invalidate(); }
        }

        public Color InactiveSelectionBackColor
        {
            get => InactiveSelectionVisualStyle.BackColor;
            set { InactiveSelectionVisualStyle.BackColor = value; Invalidate(); }
        }

        public Color InactiveSelectionForeColor
        {
            get => InactiveSelectionVisualStyle.ForeColor;
            set { InactiveSelectionVisualStyle.ForeColor = value; Invalidate(); }
        }

        public new bool DoubleBuffered
        {
            get => base.DoubleBuffered;
            set => base.DoubleBuffered = value;
        }

        #endregion

        #region Reporting

        /// <summary>Title printed at the top of the grid's reports.</summary>
        public string Title { get; set; } = string.Empty;

        public Reporting.GridControlReportStyle ReportStyle => m_ReportStyle ?? (m_ReportStyle = new Reporting.GridControlReportStyle());

        public bool IsReportStyleDefined => m_ReportStyle != null;

        public Reporting.ReportSettings ReportSettings { get; } = new Reporting.ReportSettings();

        private MainGroup m_MainGroup;

        /// <summary>The grid as the group of all its rows (the report prints it group by group).</summary>
        internal GroupBase MainGroup => m_MainGroup ?? (m_MainGroup = new MainGroup(this));

        /// <summary>The groups the rows are shown in, as their group templates.</summary>
        public GroupList Groups => m_GroupTemplates;

        #endregion

        #region Current row, cell and selection

        public Row CurrentRow
        {
            get => m_CurrentRow;
            set
            {
                if (value != null && !value.CanBeCurrent)
                {
                    return;
                }

                if (m_CurrentRow != value)
                {
                    EndEditCell(true);
                    m_CurrentRow = value;
                    if (m_CurrentCell != null && m_CurrentCell.ParentRow != value)
                    {
                        m_CurrentCell = null;
                    }

                    if (value != null)
                    {
                        BringIntoView(value);
                    }

                    CurrentRowChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        public Cell CurrentCell
        {
            get => m_CurrentCell;
            set
            {
                if (m_CurrentCell != value)
                {
                    EndEditCell(true);
                    if (value != null)
                    {
                        CurrentRow = value.ParentRow;
                    }

                    m_CurrentCell = value;
                    CurrentCellChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>The first data row shown at the top of the rows area.</summary>
        public Row FirstVisibleRow
        {
            get
            {
                List<DisplayItem> display = Display;
                for (int i = m_FirstDisplayIndex; i < display.Count; i++)
                {
                    if (display[i].Row != null)
                    {
                        return display[i].Row;
                    }
                }

                return null;
            }
            set
            {
                int index = Display.FindIndex(d => d.Row == value);
                if (index >= 0)
                {
                    SetFirstDisplayIndex(index);
                }
            }
        }

        internal Cell EditedCell => m_EditedCell;

        #endregion

        #region Data binding

        public object DataSource
        {
            get => m_DataSource;
            set
            {
                m_DataSource = value;
                Rebind();
            }
        }

        public string DataMember
        {
            get => m_DataMember;
            set
            {
                m_DataMember = value ?? string.Empty;
                Rebind();
            }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            m_DataSource = dataSource;
            m_DataMember = dataMember ?? string.Empty;
            Rebind();
        }

        protected virtual void OnDataBindingChanged(EventArgs e)
        {
            DataBindingChanged?.Invoke(this, e);
        }

        /// <summary>Makes the columns and rows again from the data source.</summary>
        private void Rebind()
        {
            if (m_InitLevel > 0 || m_Binding)
            {
                return;
            }

            m_Binding = true;
            try
            {
                if (m_BoundList != null)
                {
                    m_BoundList.ListChanged -= OnBoundListChanged;
                    m_BoundList = null;
                }

                EndEditCell(false);
                m_SelectedRows.Clear();
                m_CurrentRow = null;
                m_CurrentCell = null;
                m_DataRows.ClearSilently();

                IList list = null;
                m_BoundProperties = null;
                if (m_DataSource != null)
                {
                    list = DataSources.DataSourceReader.GetList(m_DataSource, m_DataMember);
                    m_BoundProperties = list != null ? DataSources.DataSourceReader.GetFields(list) : null;
                }

                foreach (Column column in m_Columns.OfType<DataBoundColumn>().ToList())
                {
                    if (m_BoundProperties == null || m_BoundProperties.Find(column.FieldName, false) == null)
                    {
                        m_Columns.Remove(column);
                    }
                }

                if (m_BoundProperties != null)
                {
                    foreach (PropertyDescriptor property in m_BoundProperties)
                    {
                        if (m_Columns[property.Name] == null)
                        {
                            var column = new DataBoundColumn(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType)
                            {
                                Property = property,
                                ReadOnly = property.IsReadOnly,
                            };
                            m_Columns.Add(column);
                        }
                    }
                }

                if (list != null)
                {
                    foreach (object item in list)
                    {
                        DataRow row = CreateDataRow();
                        row.SourceObject = item;
                        foreach (Cell cell in row.Cells)
                        {
                            PropertyDescriptor property = m_BoundProperties?.Find(cell.FieldName, false);
                            if (property != null)
                            {
                                cell.SetValueSilently(property.GetValue(item));
                            }
                        }

                        m_DataRows.AddInternalSilently(row);
                        AddingDataRow?.Invoke(this, new AddingDataRowEventArgs(row));
                        row.Details = m_DetailGridTemplates.Select(template => template.CreateDetail(row)).ToList();
                    }

                    m_BoundList = list as IBindingList;
                    if (m_BoundList != null)
                    {
                        m_BoundList.ListChanged += OnBoundListChanged;
                    }
                }
            }
            finally
            {
                m_Binding = false;
            }

            OnDataBindingChanged(EventArgs.Empty);
            OnDataRowsChangedInternal();
        }

        private void OnBoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < m_DataRows.Count && m_BoundProperties != null)
            {
                DataRow row = m_DataRows[e.NewIndex];
                foreach (Cell cell in row.Cells)
                {
                    PropertyDescriptor property = m_BoundProperties.Find(cell.FieldName, false);
                    if (property != null && row.SourceObject != null)
                    {
                        cell.SetValueSilently(property.GetValue(row.SourceObject));
                    }
                }

                Invalidate();
                return;
            }

            if (!m_Binding && e.ListChangedType != ListChangedType.PropertyDescriptorChanged)
            {
                Rebind();
            }
        }

        /// <summary>Writes an edited cell value back to the item of a bound row.</summary>
        internal void WriteBack(Cell cell)
        {
            if (m_Binding || !(cell.ParentRow is DataRow row) || row.SourceObject == null || m_BoundProperties == null)
            {
                return;
            }

            PropertyDescriptor property = m_BoundProperties.Find(cell.FieldName, false);
            if (property != null && !property.IsReadOnly)
            {
                object value = CellEditorManager.ConvertValue(cell.Value, property.PropertyType);
                if (value == null && property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null)
                {
                    return;
                }

                m_Binding = true;
                try
                {
                    property.SetValue(row.SourceObject, value ?? (property.PropertyType == typeof(object) ? DBNull.Value : null));
                }
                finally
                {
                    m_Binding = false;
                }
            }
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
            m_InitLevel++;
        }

        /// <summary>
        /// Ends the designer's set-up: the columns added meanwhile are announced now that they have
        /// their field names, and the data source is read.
        /// </summary>
        public void EndInit()
        {
            if (m_InitLevel > 0 && --m_InitLevel == 0)
            {
                List<Column> added = m_ColumnsAddedDuringInit.ToList();
                m_ColumnsAddedDuringInit.Clear();
                foreach (Column column in added)
                {
                    if (column.m_Grid == this)
                    {
                        OnColumnAddedInternal(column);
                    }
                }

                if (m_DataSource != null)
                {
                    Rebind();
                }
                else
                {
                    SyncAllCells();
                    UpdateLayout();
                }
            }
        }

        /// <summary>A column or cell got its field name: the rows get their cells again.</summary>
        internal void OnElementInitialized()
        {
            if (m_InitLevel == 0)
            {
                SyncAllCells();
                UpdateLayout();
            }
        }

        internal bool IsMouseOver(VisualGridElement element) => element != null && (m_MouseOverElement == element || (m_MouseOverElement is Cell cell && cell.ParentRow == element));

        #endregion

        #region Rows and columns

        internal DataRow CreateDataRow()
        {
            m_DataRowTemplate.SyncCells(m_Columns);
            var row = (DataRow)m_DataRowTemplate.CloneRow();
            row.m_Grid = this;
            row.m_Columns = m_Columns;
            row.SyncCells(m_Columns);
            return row;
        }

        /// <summary>The data rows in the order they are shown: by group keys, then by the sorted columns.</summary>
        public ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            // The recursive argument is ignored in this stub, so the result never holds the rows
            // of detail grids, unlike Xceed Grid, where true also returns the detail grids' data
            // rows.
            return new ReadOnlyDataRowList(SortRows(m_DataRows, true));
        }

        /// <summary>The grid's own data rows in the order they are shown (without detail grids' rows).</summary>
        public ReadOnlyDataRowList GetSortedDataRows()
        {
            return GetSortedDataRows(false);
        }

        private IEnumerable<DataRow> SortRows(IEnumerable<DataRow> rows, bool withGroups)
        {
            var keys = new List<KeyValuePair<string, bool>>();
            if (withGroups)
            {
                keys.AddRange(m_GroupTemplates.Select(g => new KeyValuePair<string, bool>(g.GroupBy, m_Columns[g.GroupBy]?.SortDirection != SortDirection.Descending)));
            }

            keys.AddRange(m_SortedColumns.Select(c => new KeyValuePair<string, bool>(c.FieldName, c.SortDirection != SortDirection.Descending)));
            if (keys.Count == 0)
            {
                return rows.ToList();
            }

            // The list's order breaks ties, so equal keys keep the order the rows were added in.
            List<DataRow> list = rows.ToList();
            var position = new Dictionary<DataRow, int>();
            for (int i = 0; i < list.Count; i++)
            {
                position[list[i]] = i;
            }

            list.Sort((a, b) =>
            {
                foreach (var key in keys)
                {
                    IComparer comparer = m_Columns[key.Key]?.DataComparer;
                    object va = a.Cells[key.Key]?.Value, vb = b.Cells[key.Key]?.Value;
                    int result = comparer != null ? comparer.Compare(va, vb) : CompareValues(va, vb);
                    if (result != 0)
                    {
                        return key.Value ? result : -result;
                    }
                }

                return position[a].CompareTo(position[b]);
            });
            return list;
        }

        internal static int CompareValues(object a, object b)
        {
            if (a == DBNull.Value)
            {
                a = null;
            }

            if (b == DBNull.Value)
            {
                b = null;
            }

            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }

            if (a is string sa && b is string sb)
            {
                return string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
            }

            if (a.GetType() == b.GetType() && a is IComparable comparable)
            {
                return comparable.CompareTo(b);
            }

            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        internal void RemoveRow(Row row)
        {
            if (row is DataRow dataRow)
            {
                m_DataRows.Remove(dataRow);
            }
            else if (!m_FixedHeaderRows.Remove(row))
            {
                m_FixedFooterRows.Remove(row);
            }
        }

        GridControl IColumnOwner.Grid => this;

        void IColumnOwner.OnColumnAddedInternal(Column column) => OnColumnAddedInternal(column);

        void IColumnOwner.OnColumnRemovedInternal(Column column) => OnColumnRemovedInternal(column);

        /// <summary>Takes away the data source, the rows, the columns, the sorting and the grouping.</summary>
        public void Clear()
        {
            EndEditCell(false);
            m_DataSource = null;
            m_DataMember = string.Empty;
            Rebind();
            m_SortedColumns.Clear();
            m_GroupTemplates.Clear();
            m_Columns.Clear();
        }

        /// <summary>Makes the detail rows of every data row again from the detail grid templates.</summary>
        public void UpdateDetailGrids()
        {
            foreach (DataRow row in m_DataRows)
            {
                row.Details = m_DetailGridTemplates.Select(template => template.CreateDetail(row)).ToList();
            }

            UpdateLayout();
        }

        internal void OnColumnAddedInternal(Column column)
        {
            if (m_InitLevel > 0)
            {
                m_ColumnsAddedDuringInit.Add(column);
                return;
            }

            SyncAllCells();
            ColumnAdded?.Invoke(this, new ColumnAddedEventArgs(column));
            UpdateLayout();
        }

        internal void OnColumnRemovedInternal(Column column)
        {
            if (m_SortedColumns.Contains(column))
            {
                column.SortDirection = SortDirection.None;
            }

            SyncAllCells();
            ColumnRemoved?.Invoke(this, new ColumnRemovedEventArgs(column));
            UpdateLayout();
        }

        private void SyncAllCells()
        {
            m_DataRowTemplate.SyncCells(m_Columns);
            foreach (Row row in m_FixedHeaderRows.Concat(m_FixedFooterRows).Concat(m_DataRows))
            {
                (row as CellRow)?.SyncCells(m_Columns);
            }
        }

        internal void OnRowRemovedInternal(DataRow row)
        {
            if (m_EditedCell != null && m_EditedCell.ParentRow == row)
            {
                EndEditCell(false);
            }

            m_SelectedRows.RemoveSilently(row);
            if (m_CurrentRow == row)
            {
                m_CurrentRow = null;
                m_CurrentCell = null;
                CurrentRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void OnDataRowsChangedInternal()
        {
            if (m_Binding)
            {
                return;
            }

            DataRowsChanged?.Invoke(this, EventArgs.Empty);
            UpdateLayout();
        }

        internal void OnSelectedRowsChangedInternal()
        {
            SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        #endregion

        #region Licence

        /// <summary>
        /// Checks that the licence covers a feature; throws a LicenseException when it does not.
        /// </summary>
        public void VerifyLicense(FeatureID feature)
        {
            if (!Licenser.IsValid(feature))
            {
                throw new LicenseException(GetType(), this, "The grid's licence key (Xceed.Grid.Licenser.LicenseKey) is missing or not valid for " + feature + ".");
            }
        }

        #endregion

        #region Layout

        private sealed class DisplayItem
        {
            public Row Row;
            public string GroupText;
            public int Level;
            public object GroupKey;
            public int Indent;
            public DataRow Master;
        }

        private List<DisplayItem> Display => m_Display ?? (m_Display = BuildDisplay());

        private List<DisplayItem> BuildDisplay()
        {
            var display = new List<DisplayItem>();
            List<DataRow> rows = SortRows(m_DataRows.Where(r => r.Visible), true).ToList();
            if (m_GroupTemplates.Count == 0)
            {
                foreach (DataRow row in rows)
                {
                    AddRowWithDetails(display, row, 0);
                }

                return display;
            }

            AddGroups(display, rows, 0);
            return display;
        }

        private void AddGroups(List<DisplayItem> display, List<DataRow> rows, int level)
        {
            if (level >= m_GroupTemplates.Count)
            {
                foreach (DataRow row in rows)
                {
                    AddRowWithDetails(display, row, level);
                }

                return;
            }

            Group group = m_GroupTemplates[level];
            string title = m_Columns[group.GroupBy]?.Title ?? group.GroupBy;
            int start = 0;
            while (start < rows.Count)
            {
                object key = rows[start].Cells[group.GroupBy]?.Value;
                int end = start;
                while (end < rows.Count && CompareValues(rows[end].Cells[group.GroupBy]?.Value, key) == 0)
                {
                    end++;
                }

                display.Add(new DisplayItem { GroupText = title + ": " + (key ?? string.Empty) + " (" + (end - start) + ")", Level = level, GroupKey = key });
                if (!group.Collapsed)
                {
                    AddGroups(display, rows.GetRange(start, end - start), level + 1);
                }

                start = end;
            }
        }

        private void AddRowWithDetails(List<DisplayItem> display, DataRow row, int level)
        {
            display.Add(new DisplayItem { Row = row, Level = level });
            if (row.Details == null)
            {
                return;
            }

            foreach (DetailGrid detail in row.Details)
            {
                if (detail.Collapsed || detail.Rows.Count == 0)
                {
                    continue;
                }

                int indent = SideMargin.Width;
                foreach (Row header in detail.Template.HeaderRows)
                {
                    if (header.Visible)
                    {
                        display.Add(new DisplayItem { Row = header, Level = level, Indent = indent, Master = row });
                    }
                }

                foreach (DataRow detailRow in detail.Rows)
                {
                    if (detailRow.Visible)
                    {
                        display.Add(new DisplayItem { Row = detailRow, Level = level, Indent = indent, Master = row });
                    }
                }
            }
        }

        /// <summary>Recomputes the shown rows and the scroll bars, and redraws.</summary>
        internal void UpdateLayout()
        {
            m_Display = null;
            if (m_InitLevel > 0)
            {
                return;
            }

            UpdateScrollBars();
            Invalidate();
        }

        private int HeaderHeight => m_FixedHeaderRows.Where(r => r.Visible).Sum(r => r.Height);

        private int FooterHeight => m_FixedFooterRows.Where(r => r.Visible).Sum(r => r.Height);

        private int LeftOffset => RowSelectorPane.Visible ? RowSelectorPane.Width : 0;

        private Rectangle BodyArea
        {
            get
            {
                Rectangle client = ClientRectangle;
                int right = client.Right - (m_VScrollBar.Visible ? m_VScrollBar.Width : 0);
                int bottom = client.Bottom - (m_HScrollBar.Visible ? m_HScrollBar.Height : 0) - FooterHeight;
                int top = client.Top + HeaderHeight;
                return new Rectangle(client.Left, top, Math.Max(0, right - client.Left), Math.Max(0, bottom - top));
            }
        }

        private int DisplayItemHeight(DisplayItem item) => item.Row?.Height ?? (m_DataRowTemplate.Height + 4);

        private int RowsFitting()
        {
            int height = BodyArea.Height;
            List<DisplayItem> display = Display;
            int count = 0;
            for (int i = m_FirstDisplayIndex; i < display.Count && height >= DisplayItemHeight(display[i]); i++)
            {
                height -= DisplayItemHeight(display[i]);
                count++;
            }

            return Math.Max(1, count);
        }

        private void UpdateScrollBars()
        {
            List<DisplayItem> display = Display;
            int totalHeight = display.Sum(DisplayItemHeight);
            int totalWidth = LeftOffset + m_Columns.Where(c => c.Visible).Sum(c => c.Width);
            bool vertical = m_ScrollBars == GridScrollBars.ForcedVertical || (m_ScrollBars == GridScrollBars.Vertical || m_ScrollBars == GridScrollBars.Both) && totalHeight > ClientSize.Height - HeaderHeight - FooterHeight;
            bool horizontal = (m_ScrollBars == GridScrollBars.Horizontal || m_ScrollBars == GridScrollBars.Both || m_ScrollBars == GridScrollBars.ForcedVertical) && totalWidth > ClientSize.Width - (vertical ? m_VScrollBar.Width : 0);
            m_VScrollBar.Visible = vertical;
            m_HScrollBar.Visible = horizontal;
            if (vertical)
            {
                int fitting = RowsFitting();
                m_VScrollBar.Minimum = 0;
                m_VScrollBar.LargeChange = fitting;
                m_VScrollBar.SmallChange = 1;
                m_VScrollBar.Maximum = Math.Max(0, display.Count - 1);
                m_VScrollBar.Value = Math.Min(m_FirstDisplayIndex, Math.Max(0, display.Count - fitting));
            }
            else
            {
                SetFirstDisplayIndex(0);
            }

            if (horizontal)
            {
                m_HScrollBar.Minimum = 0;
                m_HScrollBar.LargeChange = Math.Max(1, BodyArea.Width);
                m_HScrollBar.SmallChange = 20;
                m_HScrollBar.Maximum = Math.Max(0, totalWidth);
            }
            else
            {
                m_HScrollBar.Value = 0;
            }
        }

        private void SetFirstDisplayIndex(int index)
        {
            index = Math.Max(0, Math.Min(index, Math.Max(0, Display.Count - 1)));
            if (m_FirstDisplayIndex != index)
            {
                m_FirstDisplayIndex = index;
                if (m_VScrollBar.Visible && m_VScrollBar.Value != index && index <= m_VScrollBar.Maximum)
                {
                    m_VScrollBar.Value = index;
                }

                Invalidate();
            }

            Row first = FirstVisibleRow;
            if (first != m_FirstVisibleRow)
            {
                m_FirstVisibleRow = first;
                FirstVisibleRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void BringIntoView(Row row)
        {
            List<DisplayItem> display = Display;
            int index = display.FindIndex(d => d.Row == row);
            if (index < 0)
            {
                return;
            }

            if (index < m_FirstDisplayIndex)
            {
                SetFirstDisplayIndex(index);
            }
            else
            {
                int height = BodyArea.Height;
                int first = m_FirstDisplayIndex;
                int used = 0;
                for (int i = first; i <= index; i++)
                {
                    used += DisplayItemHeight(display[i]);
                }

                while (used > height && first < index)
                {
                    used -= DisplayItemHeight(display[first]);
                    first++;
                }

                SetFirstDisplayIndex(first);
            }
        }

        /// <summary>Bounds of each shown column inside a row's bounds, in the order shown.</summary>
        internal IEnumerable<KeyValuePair<Column, Rectangle>> GetColumnBounds(Rectangle rowBounds, ColumnList columns)
        {
            int x = rowBounds.X + LeftOffset + SideMargin.Width - (m_HScrollBar.Visible ? m_HScrollBar.Value : 0);
            foreach (Column column in columns.InVisibleOrder())
            {
                if (!column.Visible)
                {
                    continue;
                }

                yield return new KeyValuePair<Column, Rectangle>(column, new Rectangle(x, rowBounds.Y, column.Width, rowBounds.Height));
                x += column.Width;
            }
        }

        /// <summary>The rows shown and their bounds: header rows, the visible data rows, footer rows.</summary>
        private IEnumerable<KeyValuePair<object, Rectangle>> GetShownItems()
        {
            Rectangle client = ClientRectangle;
            int width = client.Width - (m_VScrollBar.Visible ? m_VScrollBar.Width : 0);
            int y = client.Top;
            foreach (Row row in m_FixedHeaderRows)
            {
                if (row.Visible)
                {
                    yield return new KeyValuePair<object, Rectangle>(row, new Rectangle(client.Left, y, width, row.Height));
                    y += row.Height;
                }
            }

            Rectangle body = BodyArea;
            List<DisplayItem> display = Display;
            for (int i = m_FirstDisplayIndex; i < display.Count && y < body.Bottom; i++)
            {
                int height = DisplayItemHeight(display[i]);
                int indent = display[i].Indent;
                yield return new KeyValuePair<object, Rectangle>(display[i], new Rectangle(client.Left + indent, y, Math.Max(0, width - indent), height));
                y += height;
            }

            y = body.Bottom;
            foreach (Row row in m_FixedFooterRows)
            {
                if (row.Visible)
                {
                    yield return new KeyValuePair<object, Rectangle>(row, new Rectangle(client.Left, y, width, row.Height));
                    y += row.Height;
                }
            }
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }

            foreach (var item in GetShownItems())
            {
                Rectangle bounds = item.Value;
                if (item.Key is Row row)
                {
                    row.PaintRow(e.Graphics, bounds);
                    if (row is DataRow || row is CellRow)
                    {
                        PaintRowSelector(e.Graphics, row, bounds);
                    }
                }
                else if (item.Key is DisplayItem displayItem)
                {
                    if (displayItem.Row != null)
                    {
                        displayItem.Row.PaintRow(e.Graphics, bounds);
                        PaintRowSelector(e.Graphics, displayItem.Row, bounds);
                        PaintDetailGlyph(e.Graphics, displayItem, bounds);
                    }
                    else
                    {
                        var groupBounds = new Rectangle(bounds.X + displayItem.Level * 12, bounds.Y, bounds.Width - displayItem.Level * 12, bounds.Height);
                        e.Graphics.FillRectangle(SystemBrushes.Control, groupBounds);
                        e.Graphics.DrawLine(SystemPens.ControlDark, groupBounds.Left, groupBounds.Bottom - 1, groupBounds.Right, groupBounds.Bottom - 1);
                        TextRenderer.DrawText(e.Graphics, displayItem.GroupText, new Font(Font, FontStyle.Bold), Rectangle.Inflate(groupBounds, -4, 0), SystemColors.ControlText,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
            }

            base.OnPaint(e);
        }

        private Rectangle GetDetailGlyphBounds(Rectangle rowBounds)
        {
            int x = rowBounds.X + LeftOffset;
            return new Rectangle(x + 2, rowBounds.Y + (rowBounds.Height - 9) / 2, 9, 9);
        }

        private void PaintDetailGlyph(Graphics graphics, DisplayItem item, Rectangle bounds)
        {
            if (item.Master != null)
            {
                if (item.Master.Details.Any(d => d.Template.ShowTreeLines) && ShowTreeLines)
                {
                    int x = bounds.X - SideMargin.Width / 2 + LeftOffset;
                    using (var pen = new Pen(TreeLineColor))
                    {
                        graphics.DrawLine(pen, x, bounds.Top, x, bounds.Bottom);
                        graphics.DrawLine(pen, x, bounds.Top + bounds.Height / 2, bounds.X + LeftOffset, bounds.Top + bounds.Height / 2);
                    }
                }

                return;
            }

            if (item.Row is DataRow row && row.Details != null && row.Details.Any(d => d.Rows.Count > 0))
            {
                Rectangle glyph = GetDetailGlyphBounds(bounds);
                graphics.FillRectangle(SystemBrushes.Window, glyph);
                graphics.DrawRectangle(SystemPens.ControlDark, glyph);
                int cy = glyph.Y + glyph.Height / 2, cx = glyph.X + glyph.Width / 2;
                graphics.DrawLine(SystemPens.ControlText, glyph.X + 2, cy, glyph.Right - 2, cy);
                if (row.Details.All(d => d.Collapsed))
                {
                    graphics.DrawLine(SystemPens.ControlText, cx, glyph.Y + 2, cx, glyph.Bottom - 2);
                }
            }
        }

        private void PaintRowSelector(Graphics graphics, Row row, Rectangle bounds)
        {
            if (!RowSelectorPane.Visible)
            {
                return;
            }

            var selector = new Rectangle(bounds.X, bounds.Y, RowSelectorPane.Width, bounds.Height);
            using (var brush = new SolidBrush(RowSelectorPane.BackColor))
            {
                graphics.FillRectangle(brush, selector);
            }

            ControlPaint.DrawBorder3D(graphics, selector, Border3DStyle.RaisedInner);
            if (row == m_CurrentRow)
            {
                int cy = selector.Y + selector.Height / 2;
                graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(selector.X + 4, cy - 4), new Point(selector.X + 4, cy + 4), new Point(selector.X + 9, cy) });
            }
        }

        #endregion

        #region Hit testing

        /// <summary>The cell, row or null found at a point of the control.</summary>
        public VisualGridElement GetVisualGridElementAtPoint(Point point)
        {
            foreach (var item in GetShownItems())
            {
                if (!item.Value.Contains(point))
                {
                    continue;
                }

                Row row = item.Key as Row ?? (item.Key as DisplayItem)?.Row;
                if (row == null)
                {
                    return null;
                }

                if (row is CellRow cellRow)
                {
                    foreach (var columnBounds in GetColumnBounds(item.Value, RowColumns(item.Key)))
                    {
                        if (columnBounds.Value.Contains(point))
                        {
                            return cellRow.Cells[columnBounds.Key.FieldName];
                        }
                    }
                }

                return row;
            }

            return null;
        }

        private ColumnList RowColumns(object item)
        {
            Row row = item as Row ?? (item as DisplayItem)?.Row;
            return row?.m_Columns ?? m_Columns;
        }

        private Rectangle GetCellBounds(Cell cell)
        {
            foreach (var item in GetShownItems())
            {
                Row row = item.Key as Row ?? (item.Key as DisplayItem)?.Row;
                if (row == cell.ParentRow)
                {
                    foreach (var columnBounds in GetColumnBounds(item.Value, RowColumns(item.Key)))
                    {
                        if (columnBounds.Key.FieldName == cell.FieldName)
                        {
                            return columnBounds.Value;
                        }
                    }
                }
            }

            return Rectangle.Empty;
        }

        /// <summary>The header column whose right edge is under the point, for resizing.</summary>
        private Column GetResizableColumnAt(Point point)
        {
            foreach (var item in GetShownItems())
            {
                if (item.Key is ColumnManagerRow header && item.Value.Contains(point) && header.AllowColumnResize)
                {
                    foreach (var columnBounds in GetColumnBounds(item.Value, RowColumns(item.Key)))
                    {
                        if (Math.Abs(point.X - columnBounds.Value.Right) <= ResizeMargin && columnBounds.Key.MaxWidth != columnBounds.Key.MinWidth)
                        {
                            return columnBounds.Key;
                        }
                    }
                }
            }

            return null;
        }

        private GroupByRow GetGroupByRowAt(Point point, out int groupIndex)
        {
            groupIndex = -1;
            foreach (var item in GetShownItems())
            {
                if (item.Key is GroupByRow groupByRow && item.Value.Contains(point))
                {
                    Rectangle[] bounds = groupByRow.GetItemBounds(item.Value);
                    groupIndex = Array.FindIndex(bounds, b => b.Contains(point));
                    return groupByRow;
                }
            }

            return null;
        }

        #endregion

        #region Mouse and keyboard

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused && !ContainsFocus)
            {
                Focus();
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Column resizable = GetResizableColumnAt(e.Location);
            if (resizable != null)
            {
                m_ResizingColumn = resizable;
                m_ResizeStartX = e.X;
                m_ResizeStartWidth = resizable.Width;
                return;
            }

            if (GetGroupByRowAt(e.Location, out int groupIndex) != null)
            {
                if (groupIndex >= 0)
                {
                    m_GroupTemplates.Remove(m_GroupTemplates[groupIndex]);
                }

                return;
            }

            if (SideMargin.Width > 0)
            {
                foreach (var item in GetShownItems())
                {
                    if (item.Key is DisplayItem displayItem && displayItem.Master == null && displayItem.Row is DataRow masterRow && masterRow.Details != null
                        && Rectangle.Inflate(GetDetailGlyphBounds(item.Value), 2, 2).Contains(e.Location))
                    {
                        bool expand = masterRow.Details.All(d => d.Collapsed);
                        foreach (DetailGrid detail in masterRow.Details)
                        {
                            detail.SetCollapsed(!expand);
                        }

                        UpdateLayout();
                        return;
                    }
                }
            }

            VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
            element?.OnMouseDown(e);
            if (element is ColumnManagerCell headerCell)
            {
                m_DraggedColumn = headerCell.ParentColumn;
                return;
            }

            Cell cell = element as Cell;
            Row row = cell?.ParentRow ?? element as Row;
            if (row is DataRow)
            {
                SelectByMouse(row);
                if (cell != null && AllowCellNavigation && row.AllowCellNavigation)
                {
                    CurrentCell = cell;
                }
                else
                {
                    CurrentRow = row;
                }

                if (cell != null && SingleClickEdit && !cell.ReadOnly && cell.CellEditorManager != null)
                {
                    BeginEditCell(cell);
                }
            }
        }

        private void SelectByMouse(Row row)
        {
            if ((ModifierKeys & Keys.Control) != 0 && SelectionMode == SelectionMode.MultiExtended)
            {
                row.IsSelected = !row.IsSelected;
                m_AnchorRow = row;
            }
            else if ((ModifierKeys & Keys.Shift) != 0 && SelectionMode == SelectionMode.MultiExtended && m_AnchorRow != null)
            {
                ReadOnlyDataRowList sorted = GetSortedDataRows(false);
                int a = sorted.IndexOf(m_AnchorRow as DataRow), b = sorted.IndexOf(row as DataRow);
                if (a >= 0 && b >= 0)
                {
                    m_SelectedRows.Clear();
                    for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
                    {
                        sorted[i].IsSelected = true;
                    }
                }
            }
            else
            {
                if (m_SelectedRows.Count != 1 || !row.IsSelected)
                {
                    m_SelectedRows.Clear();
                    row.IsSelected = true;
                }

                m_AnchorRow = row;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_ResizingColumn != null)
            {
                m_ResizingColumn.Width = Math.Max(5, m_ResizeStartWidth + e.X - m_ResizeStartX);
                return;
            }

            Cursor = GetResizableColumnAt(e.Location) != null ? Cursors.VSplit : Cursors.Default;
            VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
            if (element != m_MouseOverElement)
            {
                m_MouseOverElement?.OnMouseLeave(EventArgs.Empty);
                m_MouseOverElement = element;
                m_MouseOverElement?.OnMouseEnter(EventArgs.Empty);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_MouseOverElement?.OnMouseLeave(EventArgs.Empty);
            m_MouseOverElement = null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_ResizingColumn != null)
            {
                m_ResizingColumn = null;
                return;
            }

            Column dragged = m_DraggedColumn;
            m_DraggedColumn = null;
            VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
            element?.OnMouseUp(e);
            if (dragged != null && e.Button == MouseButtons.Left)
            {
                if (GetGroupByRowAt(e.Location, out _) != null && dragged.CanBeGrouped)
                {
                    if (!m_GroupTemplates.Any(g => g.GroupBy == dragged.FieldName))
                    {
                        m_GroupTemplates.Add(new Group(dragged.FieldName));
                    }

                    return;
                }

                if (element is ColumnManagerCell headerCell && headerCell.ParentColumn == dragged && headerCell.ParentRow is ColumnManagerRow header && header.AllowSort && dragged.CanBeSorted)
                {
                    SortDirection next = dragged.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
                    if ((ModifierKeys & Keys.Shift) != 0)
                    {
                        dragged.SortDirection = next;
                    }
                    else
                    {
                        m_SortedColumns.SetOnly(dragged, next);
                    }
                }
                else if (element is ColumnManagerCell target && target.ParentColumn != dragged && target.ParentRow is ColumnManagerRow targetRow && targetRow.AllowColumnReorder)
                {
                    dragged.VisibleIndex = target.ParentColumn.VisibleIndex;
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            GetVisualGridElementAtPoint(PointToClient(MousePosition))?.OnClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            VisualGridElement element = GetVisualGridElementAtPoint(PointToClient(MousePosition));
            if (element == null)
            {
                return;
            }

            element.OnDoubleClick(e);
            if (element is Cell cell && cell.ParentRow is DataRow && !cell.ReadOnly && cell.CellEditorManager != null && m_EditedCell == null)
            {
                BeginEditCell(cell);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (m_VScrollBar.Visible)
            {
                int max = Math.Max(0, Display.Count - RowsFitting());
                SetFirstDisplayIndex(Math.Min(max, m_FirstDisplayIndex - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            m_CurrentCell?.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }

            ReadOnlyDataRowList sorted = GetSortedDataRows(false);
            if (e.Control && e.KeyCode == Keys.C && m_SelectedRows.Count > 0)
            {
                Clipboard.SetText(DataTransfer.RowTextExporter.ToText(this, sorted.Where(r => r.IsSelected)));
                e.Handled = true;
                return;
            }

            if (sorted.Count == 0)
            {
                return;
            }

            int index = sorted.IndexOf(m_CurrentRow as DataRow);
            int target = index;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    target = Math.Max(0, index - 1);
                    break;
                case Keys.Down:
                    target = Math.Min(sorted.Count - 1, index + 1);
                    break;
                case Keys.PageUp:
                    target = Math.Max(0, index - RowsFitting());
                    break;
                case Keys.PageDown:
                    target = Math.Min(sorted.Count - 1, index + RowsFitting());
                    break;
                case Keys.Home:
                    target = 0;
                    break;
                case Keys.End:
                    target = sorted.Count - 1;
                    break;
                case Keys.F2:
                    if (m_CurrentCell != null && !m_CurrentCell.ReadOnly && m_CurrentCell.CellEditorManager != null)
                    {
                        BeginEditCell(m_CurrentCell);
                    }

                    return;
                default:
                    return;
            }

            if (target != index && target >= 0)
            {
                DataRow row = sorted[target];
                m_SelectedRows.Clear();
                row.IsSelected = true;
                string field = m_CurrentCell?.FieldName;
                CurrentRow = row;
                if (field != null && AllowCellNavigation)
                {
                    CurrentCell = row.Cells[field];
                }

                e.Handled = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            m_CurrentCell?.OnKeyPress(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Editing

        /// <summary>Places the cell's editor control over the cell and gives it the cell's value.</summary>
        internal void BeginEditCell(Cell cell)
        {
            if (cell == m_EditedCell)
            {
                return;
            }

            EndEditCell(true);
            CellEditorManager manager = cell.CellEditorManager;
            if (manager == null || cell.ReadOnly)
            {
                return;
            }

            BringIntoView(cell.ParentRow);
            Rectangle bounds = GetCellBounds(cell);
            if (bounds.IsEmpty)
            {
                return;
            }

            m_EditedCell = cell;
            m_EditManager = manager;
            m_EditControl = manager.TemplateControl;
            cell.ParentRow.BeginEdit();
            manager.Activate(cell);
            m_EditControl.Bounds = bounds;
            m_EditControl.Leave += OnEditControlLeave;
            m_EditControl.KeyDown += OnEditControlKeyDown;
            Controls.Add(m_EditControl);
            m_EditControl.BringToFront();
            m_EditControl.Visible = true;
            m_EditControl.Focus();
            cell.RaiseEditEntered();
        }

        /// <summary>Takes the editor away; with commit the edited value goes into the cell.</summary>
        internal void EndEditCell(bool commit)
        {
            Cell cell = m_EditedCell;
            if (cell == null)
            {
                return;
            }

            m_EditedCell = null;
            object value = m_EditManager.Deactivate(cell);
            m_EditControl.Leave -= OnEditControlLeave;
            m_EditControl.KeyDown -= OnEditControlKeyDown;
            bool hadFocus = m_EditControl.ContainsFocus;
            Controls.Remove(m_EditControl);
            m_EditControl = null;
            m_EditManager = null;
            if (commit)
            {
                cell.Value = value;
                cell.ParentRow.EndEdit();
            }
            else
            {
                cell.ParentRow.CancelEdit();
            }

            cell.RaiseEditLeft(commit);
            if (hadFocus)
            {
                Focus();
            }

            Invalidate();
        }

        private void OnEditControlLeave(object sender, EventArgs e)
        {
            EndEditCell(true);
        }

        private void OnEditControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EndEditCell(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndEditCell(false);
                e.Handled = true;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_BoundList != null)
            {
                m_BoundList.ListChanged -= OnBoundListChanged;
                m_BoundList = null;
            }

            base.Dispose(disposing);
        }
    }
}
