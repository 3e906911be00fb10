/*
 * Records which rows of a grid are selected and which row is scrolled to the top, and later
 * reapplies both by matching each row's first-cell Tag as an Int64 identifier, so the state
 * carries over even when the grid's row objects are rebuilt. SaveSelection builds a memory bound
 * to one grid. RestoreSelection then walks that same grid's data rows, so it must be called on the
 * object SaveSelection returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xceed.Grid;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor
{
    public class GridSelectionMemory
    {
        /// <summary>
        /// OID of first visible row
        /// </summary>
        private Int64 m_FirstVisibleRowOid;
        /// <summary>
        /// Hashtable of Oid of saved selected rows
        /// </summary>
        private readonly HashSet<Int64> m_SelectedRows;
        private readonly Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid m_GridControl;

        /// <summary>
        /// Private constructor; Wee need a control, to control
        /// </summary>
        private GridSelectionMemory()
        {
            // Zero means no first visible row was captured, and RestoreSelection skips the scroll
            // match in that case.
            m_FirstVisibleRowOid = 0;
            m_SelectedRows = new HashSet<Int64>();
        }
        private GridSelectionMemory(Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid gridControl)
            : this()
        {
            m_GridControl = gridControl;
        }

        /// <summary>
        /// Creates a memory containing the saved grid rows as well 
        /// as the first visible
        /// </summary>
        /// <param name="gridControl">Grid to work with</param>
        /// <returns>GridSelectionMemory object</returns>
        public static GridSelectionMemory SaveSelection(Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid gridControl)
        {
            GridSelectionMemory retVal = new GridSelectionMemory(gridControl);

            // If a Tag is not a boxed Int64, the cast throws and the empty catch returns whatever
            // was gathered up to that row.
            try
            {
                var firstRow = gridControl.FirstVisibleRow as DataRow;
                if (firstRow != null && firstRow.Cells?.Count > 0)
                    retVal.m_FirstVisibleRowOid = (Int64)(firstRow.Cells[0].Tag);
                var lst = gridControl.SelectedRows;
                if (lst?.Count > 0)
                    foreach (DataRow row in lst)
                    {
                        if (row != null && row.Cells?.Count > 0)
                            retVal.m_SelectedRows.Add((Int64)(row.Cells[0].Tag));
                    }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Restores selection and if possible scroll position from memory
        /// </summary>
        public void RestoreSelection()
        {
            bool foundSelected = false;
            bool foundVisible = false;
            DataRow firstSelected = null;
            // Clearing first keeps selections made after the save from mixing with the restored
            // ones.
            m_GridControl.CurrentRow = null;
            m_GridControl.ClearSelection();
            try
            {
                foreach (DataRow row in m_GridControl.DataRows)
                {
                    // Equals with a boxed Tag is true only when the Tag is an Int64 of the same
                    // value, so an Int32 Tag holding 5 never matches a saved 5.
                    if (m_FirstVisibleRowOid != 0 && m_FirstVisibleRowOid.Equals(row.Cells[0].Tag))
                    {
                        m_GridControl.FirstVisibleRow = row;
                        foundVisible = true;
                    }
                    if (m_SelectedRows.Contains((Int64)(row.Cells[0].Tag)))
                    {
                        // The first match in DataRows order becomes the current row; later matches
                        // are only marked as selected.
                        if (firstSelected == null)
                        {
                            m_GridControl.CurrentRow = row;
                            firstSelected = row;
                            foundSelected = true;
                        }
                        row.IsSelected = true;
                    }
                }
                if (!foundSelected)
                    m_GridControl.ClearSelection();
                // Without a matching row, the grid scrolls to the first row in sorted order rather
                // than keeping an arbitrary position.
                if (!foundVisible)
                    if (m_GridControl?.DataRows.Count > 0)
                        m_GridControl.FirstVisibleRow = m_GridControl.GetSortedDataRows()[0];
            }
            catch (Exception exp)
            {
                SyvotoTrace.Tracer.TraceError("GridSelectionMemory::SaveMemory - Exception caught: {0}", exp);
            }
        }
    }
}
