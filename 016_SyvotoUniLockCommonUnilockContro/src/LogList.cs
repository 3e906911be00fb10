using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The read-only grid the log viewer lists log lines in, one full row selected at a time.
    /// </summary>
    public class LogList : DataGridView
    {
        public LogList()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Shows the grid as a details list view: window background, no cell borders or row
        /// resizing, rows selected whole.
        /// </summary>
        public void MakeListViewLike()
        {
            BackgroundColor = System.Drawing.SystemColors.Window;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            RowHeadersVisible = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>A text column with the given header text and width.</summary>
        public DataGridViewColumn CreateHeader(string text, int width)
        {
            return new DataGridViewTextBoxColumn { HeaderText = text, Width = width };
        }
    }
}
