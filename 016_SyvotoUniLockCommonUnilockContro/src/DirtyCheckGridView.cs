using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The DataGridView the product's grids derive from; it hands out a row's cells, also when the
    /// grid runs in virtual mode.
    /// </summary>
    public class DirtyCheckGridView : DataGridView
    {
        /// <summary>The cells of the row at the given index (unshared, so their Tags can be read).</summary>
        public DataGridViewCellCollection GetRowData(int index)
        {
            return Rows[index].Cells;
        }
    }
}
