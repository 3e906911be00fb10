using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Makes the navigator that moves the selection through a list control.
    /// </summary>
    public static class ListNavigateFactory
    {
        public static IListUINavigator CreateForGrid(DataGridView grid)
        {
            return new GridNavigator(grid);
        }

        /// <summary>
        /// Moves the selected row of a grid one row on or back. At either end of the list the
        /// Behavior decides: ask whether to go on from the other end, go on at once, or stay.
        /// </summary>
        private sealed class GridNavigator : IListUINavigator
        {
            private readonly DataGridView m_Grid;

            public GridNavigator(DataGridView grid)
            {
                m_Grid = grid;
                Behavior = ListBehavior.AskToContinue;
            }

            public ListBehavior Behavior { get; set; }

            private int CurrentIndex => m_Grid.SelectedRows.Count > 0 ? m_Grid.SelectedRows[0].Index : -1;

            /// <summary>The row Next would select, or -1 when Next would stay or must ask.</summary>
            public int NextIndex
            {
                get
                {
                    int next = CurrentIndex + 1;
                    if (next < m_Grid.Rows.Count)
                        return next;
                    return Behavior == ListBehavior.Loop && m_Grid.Rows.Count > 0 ? 0 : -1;
                }
            }

            public void Next()
            {
                Move(true);
            }

            public void Prev()
            {
                Move(false);
            }

            public void Move(bool Forward)
            {
                int count = m_Grid.Rows.Count;
                if (count == 0)
                    return;

                int index = CurrentIndex + (Forward ? 1 : -1);
                if (index < 0 || index >= count)
                {
                    if (Behavior == ListBehavior.IgnoreAction)
                        return;
                    if (Behavior == ListBehavior.AskToContinue &&
                        UMessageBox.Show(Forward ? "Slutningen af listen er nået. Fortsæt fra begyndelsen?"
                                                 : "Begyndelsen af listen er nået. Fortsæt fra slutningen?",
                                         string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    index = Forward ? 0 : count - 1;
                }

                SelectItem(index, true);
            }

            public void SelectItem(int Index, bool RemoveExistingSelections)
            {
                if (Index < 0 || Index >= m_Grid.Rows.Count)
                    return;
                DataGridViewRow row = m_Grid.Rows[Index];
                if (RemoveExistingSelections)
                {
                    // Only a new single selection moves the current cell (and scrolls to it);
                    // moving it would drop the other selected rows.
                    m_Grid.ClearSelection();
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Visible)
                        {
                            m_Grid.CurrentCell = cell;
                            break;
                        }
                    }
                }
                row.Selected = true;
            }
        }
    }
}
