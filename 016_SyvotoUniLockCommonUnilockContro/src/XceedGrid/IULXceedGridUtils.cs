/*
 * Declares helpers for Xceed grids: setting up a ULXceedGrid from a ULXceedGridSetup, setting up
 * and sizing columns, finding rows by field value, tag, index or selection, and reading typed
 * values and tags from cells. Columns and cells are named by field name throughout. Many lookups
 * return a bool and hand back their result through an out parameter. The others return the row,
 * index or value directly.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    using Xceed.Grid;
    using Xceed.Grid.Collections;
    using Xceed.Grid.DataSources;

    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

    using System.Collections.Generic;
    using System;

    public interface IULXceedGridUtils
    {
        void SetupGrid(ULXceedGrid xgGrid, ULXceedGridSetup setup);

        /// <summary>
        /// Same as the two-argument overload, but also takes an Action&lt;DataCell&gt; that
        /// receives a cell, meant for cell double-clicks.
        /// </summary>
        void SetupGrid(ULXceedGrid xgGrid, ULXceedGridSetup setup, Action<DataCell> cellDoubleClickEventhandler );

        /// <summary>
        /// The width-related members take an optional EventHandler that defaults to null, so
        /// callers that need no width-change callback can leave it out.
        /// </summary>
        bool InitColumn(Xceed.Grid.Column xgColumn, string title, int visibleIndex, bool readOnly, bool visible, HorizontalAlignment horizontalAlignment, int width, EventHandler widthChangedEventHandler = null);
        bool SetColumnWidth(Xceed.Grid.Column xgColumn, int width, EventHandler widthChangedEventHandler = null);
        void SetColumnDefaultWidth(ColumnList xgColumnList, int displayWidth, string fieldName, EventHandler widthChangedEventHandler = null);
        /// <summary>
        /// The bool-returning lookups pass their result through the out parameter, so callers
        /// should check the return value before using it.
        /// </summary>
        bool GetColumn(out Xceed.Grid.Column xgColumn, Xceed.Grid.Collections.ColumnList xgColumnList, string fieldName);
        bool GetColumns(out IList<Xceed.Grid.Column> xgColumns, Xceed.Grid.Collections.ColumnList xgColumnList);
        int GetAvailableColumnWidth(IList<Xceed.Grid.Column> xgColumns, int displayWidth, string excludeFieldName);

        bool FindRowFromValue<TValue>(out Xceed.Grid.DataRow xcRow, Xceed.Grid.GridControl xcGrid, string fieldName, TValue fieldValue);
        /// <summary>
        /// selectionIndex defaults to 0, which picks the first entry of the selection.
        /// </summary>
        bool FindSelectedRow(out Xceed.Grid.DataRow xgSelectedRow, Xceed.Grid.Collections.SelectedRowList xgSelectedRows, int selectionIndex = 0);
        bool FindSelectedRow(out Xceed.Grid.DataRow xcSelectedRow, Xceed.Grid.GridControl xcGrid, int selectionIndex = 0);
        bool FindSelectedRowIndex(out int selectedRowIndex, Xceed.Grid.GridControl xcGrid, int selectionIndex = 0);
        int GetIndexFromRow(Xceed.Grid.GridControl xcGrid, Xceed.Grid.DataRow xcRow);
        Xceed.Grid.DataRow GetRowFromIndex(Xceed.Grid.GridControl xcGrid, int rowIndex);

        void SetCurrentRow(GridControl xcGrid, DataRow xcRow);
        void SetCurrentRow(GridControl xcGrid, int rowIndex);
        void ClearSelectedRows(GridControl xcGrid);

        int GetSelectedRowsCount(Xceed.Grid.GridControl xgGrid);

        Xceed.Grid.Cell GetCell(Xceed.Grid.CellRow xgRow, string fieldName);
        Xceed.Grid.Cell GetCell(Xceed.Grid.DataRow xgRow, string fieldName);

        /// <summary>
        /// The fallback defaults to default(TValue), for example 0 for int or null for reference
        /// types.
        /// </summary>
        TValue GetValue<TValue>(Xceed.Grid.Cell xgCell, TValue defaultValue = default(TValue));
        TValue GetValueFromRow<TValue>(Xceed.Grid.Row xcRow, string fieldName);
        TValue GetValueFromIndex<TValue>(Xceed.Grid.GridControl xcGrid, string fieldName, int rowIndex);
        /// <summary>
        /// These value-based and tag-based pairs return the row or index directly, unlike the
        /// bool-and-out FindRowFromValue.
        /// </summary>
        Xceed.Grid.DataRow GetRowFromValue<TValue>(Xceed.Grid.GridControl xcGrid, string fieldName, TValue fieldValue);
        int GetIndexFromValue<TValue>(Xceed.Grid.GridControl xcGrid, string fieldName, TValue fieldValue);

        TTag GetTag<TTag>(Xceed.Grid.Cell xcCell, TTag defaultTag = default(TTag));
        TTag GetTagFromRow<TTag>(Xceed.Grid.Row xcRow, string fieldName);
        TTag GetTagFromIndex<TTag>(Xceed.Grid.GridControl xcGrid, string fieldName, int rowIndex);
        Xceed.Grid.DataRow GetRowFromTag<TTag>(Xceed.Grid.GridControl xcGrid, string fieldName, TTag tagValue);
        int GetIndexFromTag<TTag>(Xceed.Grid.GridControl xcGrid, string fieldName, TTag tagValue);
    }
}
