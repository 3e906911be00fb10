/*
 * A grid column header row with fixed defaults: no column reordering, left and centered alignment,
 * a caller-chosen height of 21 by default, and resizing and sorting off unless requested.
 * OnColumnAdded, used as a column-added handler, copies the row's vertical alignment to the new
 * column's header cell.
 */
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public class ULColumnManagerRow : ColumnManagerRow
    {
        public const int DEFAULT_HEIGHT = 21;

        public ULColumnManagerRow(int height = DEFAULT_HEIGHT, bool allowColumnResize = false, bool allowSort = false)
            : base()
        {
            // Following properties must be set in this order! --------------------------------------------------------
            AllowColumnReorder = false;
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Center;
            Height = height;
            // --------------------------------------------------------------------------------------------------------

            // !! This will reset horizontal alignment to default -> use SummaryRow.Cells[fieldName]
            AllowColumnResize = allowColumnResize;

            // This does not preserve current header cell height.
            AllowSort = allowSort;
        }

        /// <summary>
        /// Updates only the header cell whose FieldName matches the added column and stops at the
        /// first match; other cells keep their alignment.
        /// </summary>
        public void OnColumnAdded(object sender, ColumnAddedEventArgs e)
        {
            foreach (ColumnManagerCell cell in Cells)
            {
                if (cell.FieldName == e.Column.FieldName)
                {
                    cell.VerticalAlignment = VerticalAlignment;
                    break;
                }
            }
        }
    }
}
