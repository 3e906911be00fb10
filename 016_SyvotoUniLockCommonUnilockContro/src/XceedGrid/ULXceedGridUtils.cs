/*
 * Static helpers that apply a ULXceedGridSetup to a ULXceedGrid and then read or move through its
 * rows, cells, selection and column widths. SetupGrid copies flags, the row template and the
 * columns into the grid, then either adjusts the grid's existing header rows or replaces them with
 * a new ULColumnManagerRow. Lookups by value or tag scan DataRows in collection order, while row
 * indexes are positions in GetSortedDataRows(false). An index from GetIndexFromRow or
 * GetIndexFromValue can therefore be passed back to GetRowFromIndex, SetCurrentRow or
 * GetValueFromIndex. Many helpers answer null, -1, false or a default value when the grid, row or
 * cell is missing.
 */
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;


namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public static class ULXceedGridUtils
    {
        #region Methods

        /// <summary>
        /// Does nothing when either argument is null; every other setting in the setup is copied
        /// into the grid in one pass.
        /// </summary>
        public static void SetupGrid(ULXceedGrid xcGrid, ULXceedGridSetup setup)
        {
            if (xcGrid != null && setup != null)
            {

                xcGrid.ReadOnly = setup.ReadOnly;
                xcGrid.AllowCellNavigation = setup.AllowCellNavigation;
                xcGrid.DataRowTemplate = setup.DataRowTemplate;

                xcGrid.InitColumnSetups(setup.UniLockColumns, setup.CreateColumnsManually, setup.NotSpecifiedColumnsVisible);
                xcGrid.RowSearchEnabled = setup.RowSearchType;

                // A search column is applied only for ManualRowSelect: a non-empty
                // RowSearchFieldName wins, otherwise RowSearchFieldIndex is used if it is 0 or
                // more, and with neither the grid's search column stays as it was.
                if (xcGrid.RowSearchEnabled == RowSearchType.ManualRowSelect)
                {
                    if (!String.IsNullOrEmpty(setup.RowSearchFieldName))
                    {
                        xcGrid.RowSearchColumnName = setup.RowSearchFieldName;
                    }
                    else
                    {
                        if (setup.RowSearchFieldIndex >= 0)
                        {
                            xcGrid.RowSearchColumn = setup.RowSearchFieldIndex;
                        }
                    }
                }

                // With manual columns the grid's existing header rows are kept: group-by rows are
                // hidden, and each column manager row gets height 21, centered content, no
                // reordering, and the setup's resize and sort flags.
                if (setup.CreateColumnsManually)
                {
                    foreach (Row row in xcGrid.FixedHeaderRows)
                    {
                        if (row is GroupByRow)
                        {
                            row.Visible = false;
                        }

                        var columnManagerRow = row as ColumnManagerRow;

                        if (columnManagerRow != null)
                        {
                            columnManagerRow.AllowColumnResize = setup.AllowColumnResize;
                            columnManagerRow.AllowColumnReorder = false;
                            columnManagerRow.VerticalAlignment = VerticalAlignment.Center;
                            columnManagerRow.Height = 21;
                            columnManagerRow.AllowSort = setup.AllowSort;

                            foreach (ColumnManagerCell cell in columnManagerRow.Cells)
                            {
                                cell.VerticalAlignment = VerticalAlignment.Center;
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise sorting and every fixed header row are dropped and replaced by one
                    // ULColumnManagerRow of height 21; setup.AllowSort is not applied on this
                    // path.
                    xcGrid.SortedColumns.Clear();
                    xcGrid.FixedHeaderRows.Clear();

                    var columnManagerRow = new ULColumnManagerRow(21, false, false)
                    {
                        AllowColumnResize = setup.AllowColumnResize
                    };

                    // Subscribing here makes the new header row's OnColumnAdded run for each
                    // column the grid adds later.
                    xcGrid.ColumnAdded += columnManagerRow.OnColumnAdded;
                    xcGrid.FixedHeaderRows.Add(columnManagerRow);
                }

                xcGrid.DragType = setup.DragType;
                xcGrid.AllowedDropTypes = setup.AllowedDropTypes;
                xcGrid.SingleClickEdit = setup.SingleClickEdit;

                // Each color is nullable in the setup, and only those with a value replace the
                // grid's current color.
                if (setup.InactiveSelectionBackColor != null)
                {
                    xcGrid.InactiveSelectionBackColor = setup.InactiveSelectionBackColor.Value;
                }

                if (setup.InactiveSelectionForeColor != null)
                {
                    xcGrid.InactiveSelectionForeColor = setup.InactiveSelectionForeColor.Value;
                }

                if (setup.SelectionBackColor != null)
                {
                    xcGrid.SelectionBackColor = setup.SelectionBackColor.Value;
                }

                if (setup.SelectionForeColor != null)
                {
                    xcGrid.SelectionForeColor = setup.SelectionForeColor.Value;
                }
            }
        }

        /// <summary>
        /// Runs the plain SetupGrid, then adds the handler to the setup's DataRowTemplate; a null
        /// grid or setup does nothing, and a null handler only skips the subscription.
        /// </summary>
        public static void SetupGrid(ULXceedGrid xcGrid, ULXceedGridSetup setup, Action<DataCell> cellDoubleClickEventHandler)
        {
            if (xcGrid != null && setup != null)
            {
                SetupGrid(xcGrid, setup);

                if (cellDoubleClickEventHandler != null)
                {
                    setup.DataRowTemplate.CellDoubleClick += cellDoubleClickEventHandler;
                }
            }
        }

        /// <summary>
        /// Applies title, visibility, read-only state and alignment, then the width through
        /// SetColumnWidth, whose result it returns; a visibleIndex below 0 keeps the current
        /// position, and a null column returns false untouched.
        /// </summary>
        public static bool InitColumn(this Column xcColumn, string title, int visibleIndex, bool readOnly, bool visible, HorizontalAlignment horizontalAlignment, int width, EventHandler widthChangedEventHandler = null)
        {
            if (xcColumn == null)
            {
                return false;
            }

            if (visibleIndex > -1)
            {
                xcColumn.VisibleIndex = visibleIndex;
            }

            xcColumn.Visible = visible;
            xcColumn.ReadOnly = readOnly;
            xcColumn.Title = title;
            xcColumn.HorizontalAlignment = horizontalAlignment;

            return (SetColumnWidth(xcColumn, width, widthChangedEventHandler));
        }

        /// <summary>
        /// Clamps the width to MinWidth and MaxWidth, each only when it is above 0, and writes it
        /// only if it differs; for example, MinWidth 50, MaxWidth 0 and width 30 give 50 with no
        /// upper limit.
        /// </summary>
        public static bool SetColumnWidth(Column xcColumn, int width, EventHandler widthChangedEventHandler = null)
        {
            if (xcColumn == null)
            {
                return false;
            }

            if (xcColumn.MinWidth > 0 && width < xcColumn.MinWidth)
            {
                width = xcColumn.MinWidth;
            }

            if (xcColumn.MaxWidth > 0 && width > xcColumn.MaxWidth)
            {
                width = xcColumn.MaxWidth;
            }

            if (xcColumn.Width != width)
            {
                // The handler is detached while Width is written, so it is not called for this
                // change, and attached again afterwards; after a change it is subscribed even if
                // it was not before.
                if (widthChangedEventHandler != null)
                {
                    xcColumn.WidthChanged -= widthChangedEventHandler;
                }

                xcColumn.Width = width;

                if (widthChangedEventHandler != null)
                {
                    xcColumn.WidthChanged += widthChangedEventHandler;
                }
            }

            // True when the column now has the clamped width, including when no write was needed.
            return (xcColumn.Width == width);
        }

        /// <summary>
        /// Gives the named column all the width left over by the other visible columns; nothing
        /// happens when the list is null or holds no column with that field name.
        /// </summary>
        public static void SetColumnDefaultWidth(this ColumnList xcColumnList, int displayWidth, string fieldName, EventHandler widthChangedEventHandler = null)
        {
            IList<Column> columns;
            Column column;

            if (GetColumns(out columns, xcColumnList) && GetColumn(out column, xcColumnList, fieldName))
            {
                int width = GetAvailableColumnWidth(columns, displayWidth, fieldName);

                SetColumnWidth(column, width, widthChangedEventHandler);
            }
        }

        public static bool GetColumn(out Column xcColumn, ColumnList xcColumnList, string fieldName)
        {
            // First column whose FieldName equals the given string exactly, or null when none
            // does.
            xcColumn = (from Column c in xcColumnList where c.FieldName == fieldName select c).FirstOrDefault();

            return xcColumn != null;
        }

        public static bool GetColumns(out IList<Column> xcColumns, ColumnList xcColumnList)
        {
            // A null list gives null and false; otherwise the columns are copied into a new list.
            xcColumns = xcColumnList?.Cast<Column>().ToList();

            return xcColumns != null;
        }

        /// <summary>
        /// Subtracts the width of each visible column except the excluded one and floors the result
        /// at 0; for example, 400 minus visible columns of 19 and 150 gives 231, while 500 of other
        /// columns gives 0.
        /// </summary>
        public static int GetAvailableColumnWidth(this IList<Column> xcColumns, int displayWidth, string excludeFieldName)
        {
            foreach (Column column in xcColumns)
            {
                if (column.Visible && column.FieldName != excludeFieldName)
                {
                    displayWidth -= column.Width;
                }
            }

            if (displayWidth <= 0)
            {
                return 0; 
            }
            else
            {
                return displayWidth;
            }
        }

        public static bool FindRowFromValue<TValue>(out DataRow xcRow, GridControl xcGrid, string fieldName, TValue fieldValue)
        {
            xcRow = GetRowFromValue(xcGrid, fieldName, fieldValue);

            return xcRow != null;
        }

        public static DataRow GetRowFromIndex(GridControl xcGrid, int rowIndex)
        {
            // Rejects a null grid and indexes outside 0 to DataRows.Count - 1, then reads that
            // position in sorted display order.
            if (xcGrid == null || rowIndex < 0 || rowIndex >= xcGrid.DataRows.Count)
            {
                return null;
            }

            return xcGrid.GetSortedDataRows(false)[rowIndex];
        }

        public static bool FindSelectedRow(out DataRow xcSelectedRow, SelectedRowList xcSelectedRows, int selectionIndex = 0)
        {
            // A null list, an index past the last selection, or a selection that is not a DataRow
            // all give null and false.
            xcSelectedRow = (xcSelectedRows != null && xcSelectedRows.Count > selectionIndex && xcSelectedRows[selectionIndex] is DataRow ? (DataRow)xcSelectedRows[selectionIndex] : null);

            return xcSelectedRow != null;
        }

        public static bool FindSelectedRow(out DataRow xcSelectedRow, GridControl xcGrid, int selectionIndex = 0)
        {
            // Set first because the out parameter must be assigned even when a null grid skips the
            // inner call.
            xcSelectedRow = null;

            return xcGrid != null && FindSelectedRow(out xcSelectedRow, xcGrid.SelectedRows, selectionIndex);
        }

        public static bool FindSelectedRowIndex(out int selectedRowIndex, GridControl xcGrid, int selectionIndex = 0)
        {
            DataRow xcSelectedRow;

            // Position in sorted display order, as GetIndexFromRow gives it, so the index can be
            // passed to GetRowFromIndex.
            selectedRowIndex = (FindSelectedRow(out xcSelectedRow, xcGrid, selectionIndex) ? GetIndexFromRow(xcGrid, xcSelectedRow) : -1);

            return selectedRowIndex != -1;
        }

        /// <summary>
        /// Takes the first Cell whose FieldName matches, with OfType skipping entries that are not
        /// Cell; a null row or cell list gives null.
        /// </summary>
        public static Cell GetCell(CellRow xcRow, string fieldName)
        {
            if (xcRow == null)
            {
                return null;
            }

            CellList xcCellList = xcRow.Cells;

            if (xcCellList == null)
            {
                return null;
            }

            return (from Cell c in xcCellList.OfType<Cell>() where c.FieldName == fieldName select c).FirstOrDefault();
        }

        /// <summary>
        /// Current row and selection are cleared first, so afterwards only the given row is current
        /// and selected; a null grid or row changes nothing.
        /// </summary>
        public static void SetCurrentRow(GridControl xcGrid, DataRow xcRow)
        {
            if (xcGrid != null && xcRow != null)
            {
                ClearSelectedRows(xcGrid);

                xcGrid.CurrentRow = xcRow;
                xcRow.IsSelected = true;
            }
        }

        public static void SetCurrentRow(GridControl xcGrid, int rowIndex)
        {
            // An out-of-range index yields a null row, so nothing changes.
            SetCurrentRow(xcGrid, GetRowFromIndex(xcGrid, rowIndex));
        }

        public static void ClearSelectedRows(GridControl xcGrid)
        {
            if (xcGrid != null)
            {
                // Clears the current row as well as the selection; a null SelectedRows list is
                // skipped.
                xcGrid.CurrentRow = null;
                xcGrid.SelectedRows?.Clear();
            }
        }

        public static int GetSelectedRowsCount(GridControl xcGrid)
        {
            return xcGrid?.SelectedRows?.Count ?? 0;
        }

        /// <summary>
        /// Returns the row's position in GetSortedDataRows(false), the order GetRowFromIndex reads;
        /// a null grid or row gives -1.
        /// </summary>
        public static int GetIndexFromRow(GridControl xcGrid, DataRow xcRow)
        {
            if (xcGrid == null || xcRow == null)
            {
                return -1;
            }

            return xcGrid.GetSortedDataRows(false).IndexOf(xcRow);
        }

        public static Cell GetCell(DataRow xcRow, string fieldName)
        {
            if (xcRow == null)
            {
                return null;
            }

            CellList xcCellList = xcRow.Cells;

            if (xcCellList == null)
            {
                return null;
            }

            return (from Cell c in xcCellList where c.FieldName == fieldName select c).FirstOrDefault();
        }

        /// <summary>
        /// A null cell or value returns defaultValue; anything else goes through
        /// Convert.ChangeType, so the stored value must convert to TValue, as the int 5 read as
        /// string gives "5".
        /// </summary>
        public static TValue GetValue<TValue>(Cell xcCell, TValue defaultValue = default(TValue))
        {
            if (xcCell?.Value == null)
            {
                return defaultValue;
            }

            return (TValue)Convert.ChangeType(xcCell.Value, typeof(TValue));
        }

        /// <summary>
        /// The row must be a DataRow or null because of the cast; a null row or missing field gives
        /// default(TValue).
        /// </summary>
        public static TValue GetValueFromRow<TValue>(Row xcRow, string fieldName)
        {
            return GetValue(GetCell((DataRow)xcRow, fieldName), default(TValue));
        }

        public static TValue GetValueFromIndex<TValue>(GridControl xcGrid, string fieldName, int rowIndex)
        {
            return GetValueFromRow<TValue>(GetRowFromIndex(xcGrid, rowIndex), fieldName);
        }

        public static DataRow GetRowFromValue<TValue>(GridControl xcGrid, string fieldName, TValue fieldValue)
        {
            if (xcGrid == null)
            {
                return null;
            }

            DataRowList xcRowList = xcGrid.DataRows;

            if (xcRowList == null)
            {
                return null;
            }

            // First match in DataRows collection order, using the default equality comparer; a row
            // whose cell is missing or empty reads as default(TValue), so searching for the int 0
            // also matches it.
            return (from DataRow r in xcRowList where EqualityComparer<TValue>.Default.Equals(GetValueFromRow<TValue>(r, fieldName), fieldValue) select r).FirstOrDefault();
        }

        public static int GetIndexFromValue<TValue>(GridControl xcGrid, string fieldName, TValue fieldValue)
        {
            // Finds the row in collection order, then reports its sorted position; -1 when no row
            // matches.
            return GetIndexFromRow(xcGrid, GetRowFromValue(xcGrid, fieldName, fieldValue));
        }

        /// <summary>
        /// Same conversion as GetValue, applied to the cell's Tag instead of its Value.
        /// </summary>
        public static TTag GetTag<TTag>(Cell xcCell, TTag defaultTag = default(TTag))
        {
            if (xcCell?.Tag == null)
            {
                return defaultTag;
            }

            return (TTag)Convert.ChangeType(xcCell.Tag, typeof(TTag));
        }

        public static TTag GetTagFromRow<TTag>(Row xcRow, string fieldName)
        {
            return GetTag(GetCell((DataRow)xcRow, fieldName), default(TTag));
        }

        public static TTag GetTagFromIndex<TTag>(GridControl xcGrid, string fieldName, int rowIndex)
        {
            return GetTagFromRow<TTag>(GetRowFromIndex(xcGrid, rowIndex), fieldName);
        }

        public static DataRow GetRowFromTag<TTag>(GridControl xcGrid, string fieldName, TTag tagValue)
        {
            if (xcGrid == null)
            {
                return null;
            }

            DataRowList xcRowList = xcGrid.DataRows;

            if (xcRowList == null)
            {
                return null;
            }

            // Same search as GetRowFromValue, but on tags; a row without a tag matches
            // default(TTag), such as null for a reference type.
            return (from DataRow r in xcRowList where EqualityComparer<TTag>.Default.Equals(GetTagFromRow<TTag>(r, fieldName), tagValue) select r).FirstOrDefault();
        }

        public static int GetIndexFromTag<TTag>(GridControl xcGrid, string fieldName, TTag tagValue)
        {
            return GetIndexFromRow(xcGrid, GetRowFromTag(xcGrid, fieldName, tagValue));
        }

        public static void SetSelectionVisualStyle(StatelessVisualGridElementStyle selectionVisualStyle, StatelessVisualGridElementStyle inactiveSelectionVisualStyle, Color foreColor, Color backColor)
        {
            // Both styles receive the same colors, so active and inactive selection look alike.
            selectionVisualStyle.ForeColor = inactiveSelectionVisualStyle.ForeColor = foreColor;
            selectionVisualStyle.BackColor = inactiveSelectionVisualStyle.BackColor = backColor;
        }

        public static StatelessVisualGridElementStyle GetDefaultVisualStyle()
        {
            // A new style with OverrideUIStyle set and every other property at its default.
            return new StatelessVisualGridElementStyle
            {
                OverrideUIStyle = true
            };
        }

        /// <summary>
        /// Counts the whole rows that fit below the column header, capped at the number of data
        /// rows; for example, height 211, header 21 and rows of 19 give 190 / 19 = 10, or 6 if only
        /// 6 data rows exist.
        /// </summary>
        public static int GetVisibleRowsCount(GridControl xcGrid)
        {
            var headerRow = xcGrid.FixedHeaderRows.OfType<ColumnManagerRow>().FirstOrDefault();
            int columnRowHeigth = 0;
            
            if (headerRow != null)
            {
                columnRowHeigth = headerRow.Height;
            }

            int regularRowHeigth = xcGrid.DataRowTemplate.Height;

            // Integer division drops a partly shown last row.
            int heigth = (xcGrid.DisplayRectangle.Height - columnRowHeigth) / regularRowHeigth;

            if (heigth >= xcGrid.DataRows.Count)
            {
                return xcGrid.DataRows.Count;
            }

            return heigth;
        }

        public static int GetFirstVisibleRowIndex(GridControl xcGrid)
        {
            // Position in DataRows, not in sorted order; a first visible row that is not a DataRow
            // is looked up as null.
            return xcGrid.DataRows.IndexOf(xcGrid.FirstVisibleRow as DataRow);
        }

        public static int GetLastVisibleRowIndex(GridControl xcGrid)
        {
            // The result is the first index plus the visible count minus one, or -1 when there is
            // no first row or no row fits; for example, first 5 with 10 visible rows gives 14.
            int firstRowIndex = GetFirstVisibleRowIndex(xcGrid);
            int visibleRowsCount = GetVisibleRowsCount(xcGrid);
            int lastRowIndex = -1;

            if (firstRowIndex >= 0 && visibleRowsCount > 0)
            {
                lastRowIndex = firstRowIndex + visibleRowsCount - 1;
            }

            return lastRowIndex;
        }

        #endregion

    }
}
