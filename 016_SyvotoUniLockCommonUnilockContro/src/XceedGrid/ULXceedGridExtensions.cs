using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Xceed.Grid;
using Xceed.Grid.Collections;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// ULXceedGridUtils' grid and row helpers in the form the editor calls them: on the grid,
    /// row or cell itself.
    /// </summary>
    public static class ULXceedGridExtensions
    {
        public static void SetupGrid(this ULXceedGrid xcGrid, ULXceedGridSetup setup)
        {
            ULXceedGridUtils.SetupGrid(xcGrid, setup);
        }

        public static void ClearSelectedRows(this GridControl xcGrid)
        {
            ULXceedGridUtils.ClearSelectedRows(xcGrid);
        }

        public static void SetCurrentRow(this GridControl xcGrid, DataRow xcRow)
        {
            ULXceedGridUtils.SetCurrentRow(xcGrid, xcRow);
        }

        public static void SetCurrentRow(this GridControl xcGrid, int rowIndex)
        {
            ULXceedGridUtils.SetCurrentRow(xcGrid, rowIndex);
        }

        public static DataRow GetRowFromIndex(this GridControl xcGrid, int rowIndex)
        {
            return ULXceedGridUtils.GetRowFromIndex(xcGrid, rowIndex);
        }

        public static DataRow GetRowFromValue<TValue>(this GridControl xcGrid, string fieldName, TValue fieldValue)
        {
            return ULXceedGridUtils.GetRowFromValue(xcGrid, fieldName, fieldValue);
        }

        public static DataRow GetRowFromTag<TTag>(this GridControl xcGrid, string fieldName, TTag tagValue)
        {
            return ULXceedGridUtils.GetRowFromTag(xcGrid, fieldName, tagValue);
        }

        public static bool FindSelectedRow(this GridControl xcGrid, out DataRow xcSelectedRow, SelectedRowList xcSelectedRows, int selectionIndex = 0)
        {
            return ULXceedGridUtils.FindSelectedRow(out xcSelectedRow, xcSelectedRows, selectionIndex);
        }

        public static bool FindSelectedRow(this GridControl xcGrid, out DataRow xcSelectedRow, int selectionIndex = 0)
        {
            return ULXceedGridUtils.FindSelectedRow(out xcSelectedRow, xcGrid, selectionIndex);
        }

        public static TValue GetValueFromRow<TValue>(this Row xcRow, string fieldName)
        {
            return ULXceedGridUtils.GetValueFromRow<TValue>(xcRow, fieldName);
        }

        public static Cell GetCell(this CellRow xcRow, string fieldName)
        {
            return ULXceedGridUtils.GetCell(xcRow, fieldName);
        }

        public static TValue GetValue<TValue>(this Cell xcCell, TValue defaultValue = default(TValue))
        {
            return ULXceedGridUtils.GetValue(xcCell, defaultValue);
        }
    }
}
