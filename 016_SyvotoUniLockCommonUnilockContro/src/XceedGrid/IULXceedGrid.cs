/*
 * Row search modes and the contract of a wrapper around an Xceed grid. Columns are set up through
 * InitColumnSetups; rows are added one by one, in ranges or from DataRowValues, and cells are
 * changed through ChangeCell. Selection, removal by selection or by OID, scrolling, drag-and-drop
 * type filtering, row search and column widths sit alongside, and MinimumSizeChanged reports a new
 * minimum size.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Xceed.Grid;
using Xceed.Grid.Collections;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// Only the first three members have their own values, 0 to 2; every later member equals one of
    /// them, so a stored value cannot show which spelling set it.
    /// </summary>
    public enum RowSearchType
    {
        AutoRowSelect,
        ManualRowSelect,
        NoSearch,
        // Other spellings that the editor uses for the members above: the search runs on the
        // first text column (auto), on a column or field the caller names (manual), or not at all.
        Any = AutoRowSelect,
        StartsWith = AutoRowSelect,
        Continuous = AutoRowSelect,
        Contains = AutoRowSelect,
        FullMatch = AutoRowSelect,
        TopMatch = AutoRowSelect,
        AllColumns = AutoRowSelect,
        OnFirstColumn = AutoRowSelect,
        RowSearchTypeTableOnly = AutoRowSelect,
        GridDataNoHeaders = AutoRowSelect,
        ColumnIndex = ManualRowSelect,
        OnColumn = ManualRowSelect,
        ColumnSelectable = ManualRowSelect,
        FieldName = ManualRowSelect,
        ByString = ManualRowSelect,
        Combined = ManualRowSelect,
        Starting = ManualRowSelect,
        Regular = ManualRowSelect,
        Specialized = ManualRowSelect,
        None = NoSearch,
        Disabled = NoSearch,
        RowSearchOff = NoSearch,
        Empty = NoSearch,
        Decoupled = NoSearch,
    }

    public interface IULXceedGrid
    {
        event EventHandler<MinimumSizeEventArgs> MinimumSizeChanged;
        
        SelectedRowList SelectedRows { get; }
        DataRowList DataRows { get; }

        Row CurrentRow { get; set; }

        int DragType { get; set; }
        /// <summary>
        /// A HashSet, so duplicate drop types collapse into one entry and a membership test does
        /// not scan a list.
        /// </summary>
        HashSet<int> AllowedDropTypes { get; set; }

        RowSearchType RowSearchEnabled { get; set; }
        int RowSearchColumn { get; set; }

        int FirstSelectedItem { get; }
        int NumberOfRows { get; }

        int RowsSelected { get; }

        /// <summary>
        /// The notSpecifiedColumnsVisible flag defaults to false when callers leave it out.
        /// </summary>
        void InitColumnSetups(List<ULXceedColumn> columnSetups, bool createColumnsManually, bool notSpecifiedColumnsVisible = false);

        int GetDataRowsCount();

        int GetSelectedRowsCount();

        void SetAutoColumnWidth(string fieldName, ColumnWidth resizeColumnWidth);

        DataRow AddNewRow(int columnNumber, string cellValue, object cellTag);

        void AddRowRange(IEnumerable<DataRow> rows);

        void RemoveSelectedRows();

        void RemoveAllRows();

        void ClearSelection();

        /// <summary>
        /// Returns a bool rather than throwing, so callers can tell whether a row was removed.
        /// </summary>
        bool RemoveObjectWithOID(Int64 oid, string fieldName);

        void ScrollToRow(DataRow row);

        /// <summary>
        /// Builds the grid row from a DataRowValues description and returns the row it added.
        /// </summary>
        DataRow CreateAndAddRow(DataRows.Value.DataRowValues dataRowValues);

        void ChangeCell(DataRow gridRow, DataCells.Value.DataCellValue cellValue);

        /// <summary>
        /// Forms a group with the two checks below, which report change in content and in
        /// selection.
        /// </summary>
        void SetCopyContent();

        bool HasContentChanged();

        bool HasSelectionChanged();

        /// <summary>
        /// Takes a ColumnSizeType, so any alias passed here acts as its base member.
        /// </summary>
        void SetColumnWidth(Column column, int width, ColumnSizeType columnSizeType);
    }
}
