/*
 * Extends the Xceed GridControl to size its columns from per-field width rules, select rows as the
 * user types, drag rows between grids and detect edits against a saved snapshot. InitColumnSetups
 * stores the column setups and their width rules. OnResize then splits the control's width across
 * fixed, sizeable, percentage and fill-rest columns and raises MinimumSizeChanged when the summed
 * minimum width changes. Added columns, visibility changes, row changes and user resizes all lead
 * back into OnResize, and a user resize is first written into the stored rule. Key presses feed a
 * GridRowSearcher, which calls back through OnSelectRow. SetCopyContent saves cell values and the
 * first selected row so HasContentChanged and HasSelectionChanged can compare against them later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// Besides the base grid, it implements IULXceedGrid, whose SelectedRows, DataRows and
    /// CurrentRow members are mapped explicitly near the end of the class.
    /// </summary>
    public class ULXceedGrid : GridControl, IULXceedGrid
    {
        /// <summary>
        /// Keyed by column field name and read by OnResize and OnColumnWidthChanged. Entries may
        /// name fields that have no column in the grid; both layout and resize handling skip such
        /// entries.
        /// </summary>
        private readonly Dictionary<string, ColumnWidth> m_ColumnWidths = new Dictionary<string, ColumnWidth>();
        /// <summary>
        /// Drop types this grid accepts from other grids' drag payloads; compared against
        /// ULXceedDragItemType.DropType in IsDragItemLegal.
        /// </summary>
        private HashSet<int> m_AllowedDropType = new HashSet<int>();
        /// <summary>
        /// Becomes true after a layout pass that runs while the grid holds as many columns as
        /// setups. From then on, percentage columns keep their current width instead of being
        /// recomputed, so user resizes survive later layouts. InitColumnSetups resets it.
        /// </summary>
        private bool m_ColumnsInitialized;
        /// <summary>
        /// Where the left button went down; a mouse move to any other point while the button is
        /// held starts the drag.
        /// </summary>
        private Point m_LeftButtonPoint = Point.Empty;
        /// <summary>
        /// First selected row index captured by SetCopyContent; stays -1 until then, so any
        /// selection counts as changed before the first snapshot.
        /// </summary>
        private int m_InitialSelection = -1;
        /// <summary>
        /// Stored search mode; the RowSearchEnabled getter can still report NoSearch regardless of
        /// this value.
        /// </summary>
        private RowSearchType m_RowSearchEnabled;
        private int m_RowSearchColumnIndex;
        private string m_RowSearchColumnName;
        /// <summary>
        /// Snapshot of cell values per row index, filled by SetCopyContent. While it is null,
        /// HasContentChanged reports no change.
        /// </summary>
        private Dictionary<int, List<CopyItem>> m_CopyItems;
        /// <summary>
        /// Payload built on a left click over a data cell; null means a mouse move starts no drag.
        /// </summary>
        private ULXceedDragItemType m_DragData;
        private bool m_LeftButtonDown;
        private GridRowSearcher m_GridRowSearcher;
        private IKeyPressTimeLogger m_KeyPressTimeLogger;
        private List<ULXceedColumn> m_ColumnSetups;
        /// <summary>
        /// Chooses whether columns with no setup get a generated visible text setup or a hidden one
        /// in GetColumnSetup.
        /// </summary>
        private bool m_NotSpecifiedColumnsVisible;
        private System.ComponentModel.IContainer components;
        public event EventHandler<MinimumSizeEventArgs> MinimumSizeChanged;
        public int DragType { get; set; }

        public HashSet<int> AllowedDropTypes
        {
            // Recreates an empty set if null was assigned, so readers never see null.
            get => m_AllowedDropType ?? (m_AllowedDropType = new HashSet<int>());
            set => m_AllowedDropType = value;
        }

        public RowSearchType RowSearchEnabled
        {
            // Reports NoSearch unless the grid is ReadOnly with cell navigation off; only then is
            // the stored mode returned.
            get => GetRowSearchType();
            set => m_RowSearchEnabled = value;
        }

        public int RowSearchColumn
        {
            // Resolves through the search mode and always yields a non-negative index, falling
            // back to 0 when nothing valid is found.
            get => GetRowSearchColumnIndex();
            set => m_RowSearchColumnIndex = value;
        }

        public string RowSearchColumnName
        {
            // Returns the field name of the resolved search column, or an empty string when the
            // grid has no columns.
            get => GetRowSearchColumnName();
            set => m_RowSearchColumnName = value;
        }

        /// <summary>
        /// Uses the first entry of SelectedRows, not the lowest row index; -1 when nothing is
        /// selected.
        /// </summary>
        public int FirstSelectedItem
        {
            get
            {
                int index = -1;
                if (SelectedRows.Count > 0)
                {
                    index = ((DataRow)SelectedRows[0]).Index;
                }

                return index;
            }
        }

        public virtual int NumberOfRows
        {
            get
            {
                // Any exception from DataRows is swallowed and reported as zero rows, so layout,
                // search and change checks that call this do not throw from it.
                try
                {
                    return DataRows?.Count ?? 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public virtual int RowsSelected => SelectedRows.Count;

        /// <summary>
        /// Returns the live dictionary, so changes made through it take effect at the next layout.
        /// </summary>
        public Dictionary<string, ColumnWidth> ColumnWidths => m_ColumnWidths;

        public ULXceedGrid()
        {
            Init();
        }

        public ULXceedGrid(IContainer container)
        {
            // Adding to the container ties this grid's disposal to the container's.
            container.Add(this);
            Init();
        }

        /// <summary>
        /// Hides the row selector and fixed splitter, makes grid lines transparent and turns cell
        /// navigation off. Cell navigation must stay off for typing to search rows. It also wires
        /// the searcher callback and the column and row events that trigger relayout. The default
        /// AutoRowSelect with index -1 and an empty name makes the first string column the search
        /// column.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            m_ColumnSetups = new List<ULXceedColumn>();
            m_NotSpecifiedColumnsVisible = true;
            RowSelectorPane.Visible = false;
            GridLineBackColor = Color.Transparent;
            GridLineColor = Color.Transparent;
            AllowCellNavigation = false;
            RowSelectorPane.AllowRowResize = false;
            FixedColumnSplitter.Visible = false;
            m_KeyPressTimeLogger = new KeyPressTimeLogger();
            m_GridRowSearcher = new GridRowSearcher(this, m_KeyPressTimeLogger);
            m_GridRowSearcher.SelectRow += OnSelectRow;
            ColumnAdded += OnColumnAdded;
            ColumnRemoved += OnColumnRemoved;
            DataRowsChanged += OnDataRowsChanged;
            m_RowSearchEnabled = RowSearchType.AutoRowSelect;
            m_RowSearchColumnIndex = -1;
            m_RowSearchColumnName = string.Empty;
        }

        /// <summary>
        /// Replaces the setups and width rules and resets m_ColumnsInitialized so the next layout
        /// recomputes percentage widths from scratch. With createColumnsManually the setups
        /// themselves become the grid's columns. Otherwise the columns come from data binding and
        /// are matched to setups by field name in OnDataBindingChanged and OnColumnAdded.
        /// </summary>
        public void InitColumnSetups(List<ULXceedColumn> columnSetups, bool createColumnsManually, bool notSpecifiedColumnsVisible = true)
        {
            m_NotSpecifiedColumnsVisible = notSpecifiedColumnsVisible;
            m_ColumnSetups.Clear();
            m_ColumnSetups.AddRange(columnSetups);
            m_ColumnWidths.Clear();
            m_ColumnsInitialized = false;
            // Clearing before the loop lets OnColumnAdded see Columns.Count reach the setup count
            // on the last manual add, which triggers the first full layout.
            Columns.Clear();
            foreach (ULXceedColumn setup in m_ColumnSetups)
            {
                SetAutoColumnWidth(setup.FieldName, setup.ColumnWidth);
                if (createColumnsManually)
                {
                    Columns.Add(setup);
                }
            }
        }

        public int GetDataRowsCount()
        {
            return DataRows.Count;
        }

        public int GetSelectedRowsCount()
        {
            return SelectedRows.Count;
        }

        /// <summary>
        /// Records a field's width rule, replacing any earlier rule for the same field.
        /// </summary>
        public virtual void SetAutoColumnWidth(string fieldName, ColumnWidth resizeColumnWidth)
        {
            m_ColumnWidths.ContainsKey(fieldName);
            // Only one FillRest field is kept: if another field already has FillRest, this call
            // returns without storing any rule for fieldName.
            if (resizeColumnWidth.SizeType == ColumnSizeType.FillRest)
            {
                foreach (var kvp in m_ColumnWidths)
                {
                    if (kvp.Value.SizeType == ColumnSizeType.FillRest && kvp.Key != fieldName)
                    {
                        return;
                    }
                }
            }

            if (resizeColumnWidth.SizeType == ColumnSizeType.Percentage)
            {
                double previousColumnWidthPercentages = 0;
                foreach (var kvp in m_ColumnWidths)
                {
                    if (kvp.Value.SizeType == ColumnSizeType.Percentage && kvp.Key != fieldName)
                    {
                        previousColumnWidthPercentages += kvp.Value.ResizeColumnWidth;
                    }
                }

                previousColumnWidthPercentages += resizeColumnWidth.ResizeColumnWidth;
            }

            m_ColumnWidths[fieldName] = resizeColumnWidth;
        }

        /// <summary>
        /// Sets Tag before Value on the chosen cell, then EndEdit commits the new row.
        /// </summary>
        public virtual DataRow AddNewRow(int columnNumber, string cellValue, object cellTag)
        {
            var newRow = DataRows.AddNew();
            newRow.Cells[columnNumber].Tag = cellTag;
            newRow.Cells[columnNumber].Value = cellValue;
            newRow.EndEdit();

            return newRow;
        }

        /// <summary>
        /// Appends copies of the given rows. Only rows whose cell count matches the grid's get
        /// their Tag and Value copied, are committed and are selected. The selection is then
        /// replaced by the copied rows, and the last of them becomes current. A null sequence does
        /// nothing.
        /// </summary>
        public virtual void AddRowRange(IEnumerable<DataRow> rows)
        {
            if (rows != null)
            {
                List<DataRow> addedRows = new List<DataRow>();
                foreach (var row in rows)
                {
                    var newRow = DataRows.AddNew();
                    if (row.Cells.Count == newRow.Cells.Count)
                    {
                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            newRow.Cells[i].Tag = row.Cells[i].Tag;
                            newRow.Cells[i].Value = row.Cells[i].Value;
                        }

                        newRow.EndEdit();
                        addedRows.Add(newRow);
                    }
                }

                ClearSelection();

                if (addedRows.Count > 0)
                {
                    foreach (var row in addedRows)
                    {
                        row.IsSelected = true;
                    }

                    CurrentRow = addedRows[addedRows.Count - 1];
                }

                // Relayout, because a different row count can show or hide the vertical scrollbar
                // and so change the width available to columns.
                OnResize(EventArgs.Empty);
            }
        }

        public virtual void RemoveSelectedRows()
        {
            // Walks from the end, so if removing a row drops it from SelectedRows, the indices not
            // yet visited still point at unvisited rows.
            for (int i = SelectedRows.Count - 1; i >= 0; i--)
            {
                SelectedRows[i].Remove();
            }

            OnResize(EventArgs.Empty);
            CurrentRow = null;
        }

        public virtual void RemoveAllRows()
        {
            DataRows.Clear();
            OnResize(EventArgs.Empty);
        }

        public virtual void ClearSelection()
        {
            SelectedRows.Clear();
        }

        /// <summary>
        /// Finds the row through ULXceedGridUtils.GetRowFromTag for the given field and oid. It
        /// returns true and relayouts only when a row was found and removed.
        /// </summary>
        public virtual bool RemoveObjectWithOID(long oid, string fieldName)
        {
            bool retVal = false;

            var rowToRemove = ULXceedGridUtils.GetRowFromTag<long>(this, fieldName, oid);
            if (rowToRemove != null)
            {
                DataRows.Remove(rowToRemove);
                retVal = true;
                OnResize(EventArgs.Empty);
            }

            return retVal;
        }

        /// <summary>
        /// A null row does nothing; failures from BringIntoView are logged as warnings and not
        /// rethrown.
        /// </summary>
        public virtual void ScrollToRow(DataRow row)
        {
            try
            {
                if (row != null)
                {
                    row.BringIntoView();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false));
            }
        }

        /// <summary>
        /// Needs between 1 and Columns.Count values; with 3 columns, 4 values or 0 values return
        /// null and add no row. Values whose Index is out of range are dropped by SetCellValue. The
        /// new row is made editable and navigable whatever the grid-level settings are.
        /// </summary>
        public virtual DataRow CreateAndAddRow(DataRowValues dataRowValues)
        {
            DataRow newRow = null;
            if (0 < dataRowValues.Count && dataRowValues.Count <= Columns.Count)
            {
                newRow = DataRows.AddNew();
                if (newRow != null)
                {
                    foreach (var cellUpdate in dataRowValues.GetDataCellValues())
                    {
                        SetCellValue(newRow, cellUpdate);
                    }

                    newRow.ReadOnly = false;
                    newRow.AllowCellNavigation = true;
                    newRow.Tag = dataRowValues.Tag;
                    newRow.EndEdit();
                    OnResize(EventArgs.Empty);
                }
            }

            return newRow;
        }

        /// <summary>
        /// A null row is ignored.
        /// </summary>
        public virtual void ChangeCell(DataRow gridRow, DataCellValue cellValue)
        {
            if (gridRow != null)
            {
                SetCellValue(gridRow, cellValue);
            }
        }

        /// <summary>
        /// Stores only each cell's Value, not its Tag, so a change to a Tag alone is never reported
        /// by HasContentChanged. Rows are keyed by ULXceedGridUtils.GetIndexFromRow. The selection
        /// baseline is captured at the same time.
        /// </summary>
        public void SetCopyContent()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();

            m_CopyItems = new Dictionary<int, List<CopyItem>>(NumberOfRows);

            foreach (DataRow row in DataRows)
            {
                List<CopyItem> copyItems = new List<CopyItem>();
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    var copyItem = new CopyItem() { Value = row.Cells[i].Value };
                    copyItems.Add(copyItem);
                }

                m_CopyItems[ULXceedGridUtils.GetIndexFromRow(this, row)] = copyItems;
            }

            sw.Stop();

            m_InitialSelection = FirstSelectedItem;
        }

        /// <summary>
        /// Returns false when no snapshot exists and true when the row count differs; for example,
        /// 3 saved rows against 2 current rows gives true without comparing any cells. Otherwise it
        /// compares row by row, where row i of GetSortedDataRows(false) is matched against snapshot
        /// key i. It stops at the first differing value, the first cell beyond the saved list or
        /// the first missing key.
        /// </summary>
        public bool HasContentChanged()
        {
            bool hasContentChanged = false;
            if (m_CopyItems != null)
            {
                if (m_CopyItems.Count == NumberOfRows)
                {
                    // Collects positions of columns to compare, leaving out Image columns; for
                    // columns [string, Image, int] the set is {0, 2}.
                    int columnIndex = 0;
                    var indices = new HashSet<int>();
                    foreach (Column column in Columns)
                    {
                        if (column.DataType != typeof(Image))
                        {
                            indices.Add(columnIndex);
                        }

                        columnIndex++;
                    }

                    bool breaking = false;
                    for (int indexRow = 0; indexRow < NumberOfRows && !breaking; indexRow++)
                    {
                        DataRow row = GetSortedDataRows(false)[indexRow];
                        List<CopyItem> copyList;
                        if (m_CopyItems.TryGetValue(indexRow, out copyList))
                        {
                            for (int jIndex = 0; jIndex < row.Cells.Count; jIndex++)
                            {
                                if (jIndex < copyList.Count)
                                {
                                    // The static Equals tolerates nulls and compares boxed values
                                    // with their own Equals, so two boxed 5s count as equal.
                                    if (indices.Contains(jIndex) && !Equals(row.Cells[jIndex].Value, copyList[jIndex].Value))
                                    {
                                        breaking = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    breaking = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            breaking = true;
                        }
                    }

                    hasContentChanged = breaking;
                }
                else
                {
                    hasContentChanged = true;
                }
            }

            return hasContentChanged;
        }

        /// <summary>
        /// Compares the current first selected row against the one captured by SetCopyContent.
        /// </summary>
        public bool HasSelectionChanged()
        {
            return m_InitialSelection != FirstSelectedItem;
        }

        /// <summary>
        /// Detaches the width handler while setting the width, so this programmatic change does not
        /// run OnColumnWidthChanged and recurse into layout. PixelsFixed and FillRest columns get
        /// MinWidth equal to MaxWidth, which blocks user resizing, and the handler is not
        /// reattached for them. Every other type gets the handler back in the finally block, even
        /// if setting the width throws. Removing before adding keeps the handler from being
        /// subscribed twice.
        /// </summary>
        public void SetColumnWidth(Column column, int width, ColumnSizeType columnSizeType)
        {
            try
            {
                column.WidthChanged -= OnColumnWidthChanged;

                if (columnSizeType == ColumnSizeType.PixelsFixed || columnSizeType == ColumnSizeType.FillRest)
                {
                    column.MinWidth = column.MaxWidth = width;
                }

                column.Width = width;
            }
            finally
            {
                switch (columnSizeType)
                {
                    case ColumnSizeType.PixelsFixed:
                    case ColumnSizeType.FillRest:
                        break;
                    default:
                        column.WidthChanged += OnColumnWidthChanged;
                        break;
                }
            }
        }

        /// <summary>
        /// Lays out in three passes over visible columns that have width rules. First, pixel
        /// columns take their stored width out of restWidth. Next, percentage columns take their
        /// share of what is left, never below MinWidth. Last, the FillRest column takes the
        /// remainder, again floored at MinWidth. Example: with restWidth 500, a fixed 100, a 50%
        /// column and a fill-rest column, the 50% column gets 200 of the remaining 400 and the
        /// fill-rest column gets 200. Exceptions are logged as warnings.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                base.OnResize(e);
                int restWidth = GetRestWidth();
                // Starts the minimum width with both side borders. Each pass then adds MinWidth
                // for pixel and fill-rest columns and the actual width for percentage columns.
                int width = 2 * SystemInformation.Border3DSize.Width;
                if (m_ColumnWidths.Count > 0)
                {
                    foreach (var columnWidth in m_ColumnWidths.Where(col => col.Value.SizeType == ColumnSizeType.PixelsFixed || col.Value.SizeType == ColumnSizeType.PixelsSizeable))
                    {
                        if (ULXceedGridUtils.GetColumn(out var column, Columns, columnWidth.Key) && column.Visible)
                        {
                            restWidth = Math.Max(0, restWidth - (int)columnWidth.Value.ResizeColumnWidth);
                            width += columnWidth.Value.MinWidth;
                            SetColumnWidth(column, (int)columnWidth.Value.ResizeColumnWidth, columnWidth.Value.SizeType);
                        }
                    }

                    var percentages = m_ColumnWidths.Where(col => col.Value.SizeType == ColumnSizeType.Percentage);
                    int totalPercentageSplittedWidths = 0;
                    foreach (var percentage in percentages)
                    {
                        if (ULXceedGridUtils.GetColumn(out var column, Columns, percentage.Key) && column.Visible)
                        {
                            // Before initialization, a 25% rule with 400 pixels left gives 100, or
                            // MinWidth if that is larger. After initialization, the column's
                            // current width is kept, still floored at MinWidth.
                            int splittedWidth = Math.Max(percentage.Value.MinWidth, m_ColumnsInitialized ? column.Width : (int)(restWidth * percentage.Value.ResizeColumnWidth / 100));
                            totalPercentageSplittedWidths += splittedWidth;
                            width += splittedWidth;
                            SetColumnWidth(column, splittedWidth, percentage.Value.SizeType);
                        }
                    }

                    // Percentages are all taken from the same base, so their total can exceed it;
                    // the max with 0 keeps the fill-rest remainder from going negative.
                    restWidth = Math.Max(0, restWidth - totalPercentageSplittedWidths);

                    foreach (var fillRest in m_ColumnWidths.Where(col => col.Value.SizeType == ColumnSizeType.FillRest))
                    {
                        if (ULXceedGridUtils.GetColumn(out var column, Columns, fillRest.Key) && column.Visible)
                        {
                            int fillRestColumnWidth = Math.Max(fillRest.Value.MinWidth, restWidth);
                            width += fillRest.Value.MinWidth;
                            SetColumnWidth(column, fillRestColumnWidth, fillRest.Value.SizeType);
                        }
                    }

                    // The minimum height is always 0 here; MinimumSizeChanged is raised only when
                    // the size actually differs.
                    SetGridMinimumSize(width);
                    // The setup count includes setups generated by GetColumnSetup for unknown
                    // fields, so those columns count toward initialization.
                    if (Columns.Count == m_ColumnSetups.Count)
                    {
                        m_ColumnsInitialized = true;
                    }
                }
                else if (Columns.Count == 1)
                {
                    // With no width rules, a single column fills the whole available width.
                    // Passing Percentage reattaches the width handler, but that handler acts only
                    // on fields that have a rule.
                    SetColumnWidth(Columns[0], restWidth, ColumnSizeType.Percentage);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false));
            }
        }

        /// <summary>
        /// Runs only when search is allowed and a row is already selected. The searcher is rebuilt
        /// with the current sorted rows and search column on every key, so sort or column changes
        /// are picked up; a match comes back through OnSelectRow.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            try
            {
                if (IsRowSearchEnabled() && SelectedRows.Count > 0)
                {
                    IULDataRowList sortedRows = GetSortedDataRows();
                    m_GridRowSearcher.Init(sortedRows, RowSearchColumn);
                    m_GridRowSearcher.Search(e.KeyChar);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false));
            }
        }

        /// <summary>
        /// While search is active and rows exist, Home and End select the first and last row of
        /// GetSortedDataRows(false) and skip the base handling. All other keys, and every key while
        /// search is off or the grid is empty, go to the base grid. Exceptions are logged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (IsRowSearchEnabled() && NumberOfRows > 0)
                {
                    DataRow row;
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            SelectedRows.Clear();
                            row = GetSortedDataRows(false)[0];
                            row.IsSelected = true;
                            CurrentRow = row;
                            ScrollToRow(row);
                            break;
                        case Keys.End:
                            SelectedRows.Clear();
                            row = GetSortedDataRows(false)[NumberOfRows - 1];
                            row.IsSelected = true;
                            CurrentRow = row;
                            ScrollToRow(row);
                            break;
                        default:
                            base.OnKeyDown(e);
                            break;
                    }
                }
                else
                {
                    base.OnKeyDown(e);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false));
            }
        }

        /// <summary>
        /// A left click on a data cell builds a drag payload carrying DragType and this grid as
        /// source; the drag itself starts only when the mouse moves. A left click elsewhere clears
        /// the payload.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                m_LeftButtonPoint = e.Location;
                m_LeftButtonDown = true;
                if (GetVisualGridElementAtPoint(new Point(e.X, e.Y)) is DataCell)
                {
                    m_DragData = new ULXceedDragItemType() { DropType = DragType, DataSource = this };
                    return;
                }

                m_DragData = null;
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                m_LeftButtonDown = false;
            }
        }

        /// <summary>
        /// DoDragDrop does not return until the drag ends; clearing the flag afterwards allows only
        /// one drag per button press.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Location != m_LeftButtonPoint && m_LeftButtonDown && m_DragData != null)
            {
                DoDragDrop(m_DragData, DragDropEffects.All);
                m_LeftButtonDown = false;
            }
        }

        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
        {
            base.OnQueryContinueDrag(qcdevent);
            // Key state bit 2 is the right mouse button.
            if ((qcdevent.KeyState & 2) > 0 || qcdevent.EscapePressed)
            {
                qcdevent.Action = DragAction.Cancel;
            }
        }

        /// <summary>
        /// Drags that come from this same grid are forced to None by CancelDragToOwnGrid. A payload
        /// from another grid shows Move only if its DropType is allowed; any other data shows None.
        /// </summary>
        protected override void OnDragOver(DragEventArgs dragEvent)
        {
            base.OnDragOver(dragEvent);
            if (!CancelDragToOwnGrid(dragEvent))
            {
                if (dragEvent.Data.GetDataPresent(typeof(ULXceedDragItemType)))
                {
                    var dragItem = dragEvent.Data.GetData(typeof(ULXceedDragItemType)) as ULXceedDragItemType;
                    dragEvent.Effect = IsDragItemLegal(dragItem) ? DragDropEffects.Move : DragDropEffects.None;
                    return;
                }

                dragEvent.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles user resizes of Percentage and PixelsSizeable columns. totalWidth is the
        /// available width minus the other visible pixel columns and serves as the base for
        /// percentages. totalWidthLeft also subtracts the other percentage columns' widths and the
        /// fill-rest minimums, and it caps this column. Example: with 600 available, a fixed 100,
        /// another percentage column at 200 and a fill-rest minimum of 50, dragging this column to
        /// 300 clamps it to 250. That is then stored as 250 * 100 / 500 = 50%.
        /// </summary>
        private void OnColumnWidthChanged(object sender, EventArgs eventArgs)
        {
            if (sender is Column)
            {
                var column = sender as Column;
                if (m_ColumnWidths.ContainsKey(column.FieldName))
                {
                    var columnWidth = m_ColumnWidths[column.FieldName];
                    if (columnWidth.SizeType == ColumnSizeType.Percentage || columnWidth.SizeType == ColumnSizeType.PixelsSizeable)
                    {
                        int totalWidth = GetRestWidth();
                        int totalWidthLeft = totalWidth;
                        foreach (var kvp in m_ColumnWidths.Where(col => col.Key != column.FieldName))
                        {
                            // Keys in m_ColumnWidths without a column in the grid are skipped.
                            if (ULXceedGridUtils.GetColumn(out var otherColumn, Columns, kvp.Key) && otherColumn.Visible)
                            {
                                switch (kvp.Value.SizeType)
                                {
                                    case ColumnSizeType.PixelsFixed:
                                    case ColumnSizeType.PixelsSizeable:
                                        totalWidth -= otherColumn.Width;
                                        totalWidthLeft -= otherColumn.Width;
                                        break;
                                    case ColumnSizeType.Percentage:
                                        totalWidthLeft -= otherColumn.Width;
                                        break;
                                    case ColumnSizeType.FillRest:
                                        totalWidthLeft -= kvp.Value.MinWidth;
                                        break;
                                }
                            }
                        }

                        if (column.Width > totalWidthLeft)
                        {
                            column.Width = totalWidthLeft;
                        }

                        switch (columnWidth.SizeType)
                        {
                            case ColumnSizeType.PixelsSizeable:
                                columnWidth.ResizeColumnWidth = column.Width;
                                break;
                            case ColumnSizeType.Percentage:
                                double percentage = (column.Width * 100.0d) / totalWidth;
                                columnWidth.ResizeColumnWidth = percentage;
                                break;
                        }

                        // Relayout so the other columns, above all the fill-rest column, adapt to
                        // the new stored rule.
                        OnResize(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// After binding creates the columns, applies each column's setup; fields without a setup
        /// get a generated one from GetColumnSetup.
        /// </summary>
        protected override void OnDataBindingChanged(EventArgs e)
        {
            base.OnDataBindingChanged(e);
            foreach (Column xgColumn in Columns)
            {
                var setup = GetColumnSetup(xgColumn.FieldName);
                SetColumn(xgColumn, setup.Title, setup.VisibleIndex, setup.ReadOnly, setup.Visible, setup.HorizontalAlignment);
            }
        }

        /// <summary>
        /// Applies the setup and runs the first full layout once every setup has a column. It also
        /// subscribes to VisibleChanged so hiding or showing a column relayouts; OnColumnRemoved
        /// undoes that subscription.
        /// </summary>
        private void OnColumnAdded(object sender, ColumnAddedEventArgs e)
        {
            ULXceedColumn setup = GetColumnSetup(e.Column.FieldName);
            SetColumn(e.Column, setup.Title, setup.VisibleIndex, setup.ReadOnly, setup.Visible, setup.HorizontalAlignment);
            if (Columns.Count == m_ColumnSetups.Count)
            {
                OnResize(EventArgs.Empty);
            }

            e.Column.VisibleChanged += Column_VisibleChanged;
        }

        private void OnColumnRemoved(object sender, ColumnRemovedEventArgs e)
        {
            e.Column.VisibleChanged -= Column_VisibleChanged;
        }

        private void Column_VisibleChanged(object sender, EventArgs e)
        {
            OnResize(EventArgs.Empty);
        }

        private void OnDataRowsChanged(object sender, EventArgs e)
        {
            OnResize(EventArgs.Empty);
        }

        private int GetColumnHeaderHeight()
        {
            // Sums only the visible fixed header rows.
            int columnHeight = FixedHeaderRows.Cast<Row>().Where(item => item.Visible).Sum(item => item.Height);
            return columnHeight;
        }

        /// <summary>
        /// Uses the data row template's height and falls back to the header height only when there
        /// is no template.
        /// </summary>
        private int GetDataRowHeight()
        {
            int rowHeight = GetColumnHeaderHeight();
            if (DataRowTemplate != null)
            {
                rowHeight = DataRowTemplate.Height;
            }

            return rowHeight;
        }

        /// <summary>
        /// The control width minus both 3D borders, and minus the scrollbar width when the
        /// scrollbar is judged visible; only the scrollbar subtraction is clamped at 0.
        /// </summary>
        private int GetRestWidth()
        {
            int restWidth = Width - 2 * SystemInformation.Border3DSize.Width;
            if (IsVerticalScrollbarVisible())
            {
                restWidth = Math.Max(0, restWidth - SystemInformation.VerticalScrollBarWidth);
            }

            return restWidth;
        }

        private bool IsVerticalScrollbarVisible()
        {
            // Estimates from the row count rather than asking the scrollbar. For example, 10 rows
            // of 20 plus a 25 header plus borders of 4 gives 229, which is more than a height of
            // 200, so the scrollbar counts as visible.
            var isVisible = (NumberOfRows * GetDataRowHeight() + GetColumnHeaderHeight() + (2 * SystemInformation.Border3DSize.Height)) > Height;
            return isVisible;
        }

        /// <summary>
        /// AllowedDropTypes never returns null, so membership of the payload's DropType alone
        /// decides.
        /// </summary>
        private bool IsDragItemLegal(ULXceedDragItemType dragData)
        {
            if (AllowedDropTypes != null && AllowedDropTypes.Contains(dragData.DropType))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true and sets the effect to None when the payload's DataSource is this grid,
        /// which stops rows from being dropped back onto their source.
        /// </summary>
        private bool CancelDragToOwnGrid(DragEventArgs dragEvent)
        {
            bool isCancel = false;
            object dragobj = dragEvent.Data.GetData(typeof(ULXceedDragItemType));
            if (dragobj != null)
            {
                ULXceedDragItemType dragItemType = dragobj as ULXceedDragItemType;
                if (dragItemType != null && Equals(dragItemType.DataSource, this))
                {
                    isCancel = true;
                }

                if (isCancel)
                {
                    dragEvent.Effect = DragDropEffects.None;
                }
            }

            return isCancel;
        }

        /// <summary>
        /// Clamps to the range from 0 to NumberOfRows - 1. With no rows, a non-negative index gives
        /// -1 and a negative one gives 0.
        /// </summary>
        private int RestrictRowIndex(int index)
        {
            if (index < 0)
            {
                return 0;
            }

            if (index > NumberOfRows - 1)
            {
                return NumberOfRows - 1;
            }

            return index;
        }

        /// <summary>
        /// Callback raised by GridRowSearcher; failures are logged as errors rather than warnings.
        /// </summary>
        private void OnSelectRow(int rowNo)
        {
            try
            {
                OnSelectRow_exe(rowNo);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message, false));
            }
        }

        /// <summary>
        /// Replaces the selection with the single row at the clamped index in the sorted view.
        /// BringIntoView is called directly, then again through ScrollToRow, which swallows
        /// failures.
        /// </summary>
        private void OnSelectRow_exe(int rowNo)
        {
            SelectedRows.Clear();
            var dr = GetSortedDataRows()[RestrictRowIndex(rowNo)];
            CurrentRow = dr;
            dr.IsSelected = true;
            dr.BringIntoView();
            ScrollToRow(dr);
        }

        /// <summary>
        /// Ignores null values and indices outside the grid's column range; Tag is set before
        /// Value.
        /// </summary>
        private void SetCellValue(DataRow gridRow, DataCellValue cellValue)
        {
            if (cellValue != null && 0 <= cellValue.Index && cellValue.Index < Columns.Count)
            {
                gridRow.Cells[cellValue.Index].Tag = cellValue.Tag;
                gridRow.Cells[cellValue.Index].Value = cellValue.Value;
            }
        }

        private void SetGridMinimumSize(int minWidth = 0, int minHeight = 0)
        {
            if (MinimumSize.Width != minWidth || MinimumSize.Height != minHeight)
            {
                MinimumSize = new Size(minWidth, minHeight);
                NotifyMinimumSizeChanged();
            }
        }

        private RowSearchType GetRowSearchType()
        {
            if (!ReadOnly)
            {
                return RowSearchType.NoSearch;
            }

            if (AllowCellNavigation)
            {
                return RowSearchType.NoSearch;
            }

            return m_RowSearchEnabled;
        }

        /// <summary>
        /// In manual mode a non-empty name wins over the stored index; an unknown name gives -1.
        /// NoSearch leaves -1. Every such -1 ends up as 0 after validation.
        /// </summary>
        private int GetRowSearchColumnIndex()
        {
            int index = -1;
            switch (RowSearchEnabled)
            {
                case RowSearchType.AutoRowSelect:
                    index = GetFirstTextColumnIndex();
                    break;
                case RowSearchType.ManualRowSelect:
                    index = !string.IsNullOrEmpty(m_RowSearchColumnName) ? GetSpecifiedColumnIndex(m_RowSearchColumnName) : m_RowSearchColumnIndex;
                    break;
                case RowSearchType.NoSearch:
                    break;
            }

            return GetValidRowSearchColumnIndex(index);
        }

        private string GetRowSearchColumnName()
        {
            // RowSearchColumn is never negative, so only an index at or beyond the column count,
            // which happens when the grid has no columns, takes the empty-string branch.
            int index = RowSearchColumn;
            if (index >= Columns.Count)
            {
                return string.Empty;
            }

            return Columns[index].FieldName;
        }

        /// <summary>
        /// Returns -1 when no column holds strings, for example a grid of only numbers and dates.
        /// </summary>
        private int GetFirstTextColumnIndex()
        {
            for (int index = 0; index < Columns.Count; index++)
            {
                if (Columns[index].DataType == typeof(string))
                {
                    return index;
                }
            }

            return -1;
        }

        private int GetSpecifiedColumnIndex(string name)
        {
            for (int index = 0; index < Columns.Count; index++)
            {
                if (Columns[index].FieldName == name)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Maps any out-of-range index to 0 rather than -1, so searching always has a column index
        /// to use.
        /// </summary>
        private int GetValidRowSearchColumnIndex(int index)
        {
            if (index < 0 || index >= Columns.Count)
            {
                return 0;
            }

            return index;
        }

        /// <summary>
        /// Fields without a setup get a generated one that is added to m_ColumnSetups: a visible
        /// text column titled with the upper-cased field name, or a hidden column. This raises the
        /// setup count that OnColumnAdded and OnResize compare against.
        /// </summary>
        private ULXceedColumn GetColumnSetup(string fieldName)
        {
            if (m_ColumnSetups.All(c => c.FieldName != fieldName))
            {
                IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

                ULXceedColumn columnSetup = m_NotSpecifiedColumnsVisible ?
                    setupFactory.ColumnFactory.GetTextColumn(fieldName, fieldName.ToUpper(), default(SortDirection), ColumnSizeType.PixelsFixed, 0, 50, -1)
                    : setupFactory.ColumnFactory.GetHiddenColumn(fieldName, typeof(object));

                m_ColumnSetups.Add(columnSetup);
            }

            return m_ColumnSetups.FirstOrDefault(c => c.FieldName == fieldName);
        }

        /// <summary>
        /// A visibleIndex below 0 leaves the column's position unchanged; the other settings are
        /// always applied.
        /// </summary>
        private void SetColumn(Column xgColumn, string title, int visibleIndex, bool readOnly, bool visible, HorizontalAlignment horizontalAlignment)
        {
            if (xgColumn != null)
            {
                if (visibleIndex > -1)
                {
                    xgColumn.VisibleIndex = visibleIndex;
                }

                xgColumn.Visible = visible;
                xgColumn.ReadOnly = readOnly;
                xgColumn.Title = title;
                xgColumn.HorizontalAlignment = horizontalAlignment;
            }
        }

        /// <summary>
        /// This checks RowSearchEnabled, so the read-only and navigation rules apply here.
        /// </summary>
        private bool IsRowSearchEnabled()
        {
            return RowSearchEnabled != RowSearchType.NoSearch;
        }

        /// <summary>
        /// Wraps the rows for GridRowSearcher and OnSelectRow.
        /// </summary>
        IULDataRowList GetSortedDataRows()
        {
            return new ULDataRowList(GetSortedDataRows(false));
        }

        /// <summary>
        /// Explicit interface members pass the base grid's collections and current row straight
        /// through.
        /// </summary>
        SelectedRowList IULXceedGrid.SelectedRows => SelectedRows;
        DataRowList IULXceedGrid.DataRows => DataRows;
        Row IULXceedGrid.CurrentRow { get => CurrentRow; set => CurrentRow = value; }

        /// <summary>
        /// Reports the new minimum size to subscribers; called only from SetGridMinimumSize after
        /// an actual change.
        /// </summary>
        private void NotifyMinimumSizeChanged()
        {
            MinimumSizeChanged?.Invoke(this, new MinimumSizeEventArgs(MinimumSize));
        }

        /// <summary>
        /// Disposes the components container before the base grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
