/*
 * A grid view that takes over navigation keys and adds type-ahead row search, but only while it is
 * read-only and in full-row selection. Navigation keys move the selected row, and typed characters
 * build a search string matched against one column. After a key moves the selection, ScrollToRow
 * brings the selected row into view. The search string and the time of the last key press carry
 * over between key presses, so a quick run of characters refines one search. Exceptions in these
 * handlers are traced rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.DataCards;
using Xceed.Grid.Collections;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class ULDataGridView : DirtyCheckGridView
    {
        #region Fields

        /// <summary>
        /// Index of the column whose cell text the type-ahead search matches; it starts at 0.
        /// </summary>
        private uint m_RowSearchColumn;
        private bool m_RowSearchEnabled;
        /// <summary>
        /// Compared with RowSearchResetInterval on each key press to decide whether the new
        /// character starts a fresh search.
        /// </summary>
        private DateTime m_RowSearchLastKeyPress = DateTime.Now;
        private string m_RowSearchString = string.Empty;

        #endregion Fields

        #region Constructors

        public ULDataGridView()
        {
            DoubleBuffered = true;
            RowSearchResetInterval = 1000; // 1 second = 1000
        }

        #endregion Constructors

        #region Properties

        public uint RowSearchColumn
        {
            get { return m_RowSearchColumn; }
            set
            {
                // Values not below Columns.Count are ignored, so with 3 columns, setting 5 keeps
                // the old column.
                if (m_RowSearchColumn != value && Columns.Count > value)
                    m_RowSearchColumn = value;
            }
        }

        public bool RowSearchEnabled
        {
            // Reports false unless the grid is read-only and in full-row selection, whatever was
            // stored.
            get { return (ReadOnly) && (SelectionMode == DataGridViewSelectionMode.FullRowSelect) ? m_RowSearchEnabled : false; }
            set { m_RowSearchEnabled = value; }
        }

        /// <summary>
        /// Milliseconds of pause after which the next typed character starts a new search.
        /// </summary>
        public int RowSearchResetInterval { get; set; }

        /// <summary>
        /// The drag types this grid takes on a drop, as on ULXceedGrid; the designer sets it.
        /// </summary>
        public HashSet<int> AllowedDropTypes { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clamps into 0..Rows.Count-1: with 10 rows, -3 gives 0 and 12 gives 9; with no rows it
        /// gives -1.
        /// </summary>
        public int RestrictRowIndex(int index)
        {
            if (index < 0)
                return 0;
            if (index > Rows.Count - 1)
                return Rows.Count - 1;
            return index;
        }

        public void ScrollToRow(int index)
        {
            try
            {
                int fin = RestrictRowIndex(index);
                if (FirstDisplayedCell != null)
                {
                    // A target above the visible rows becomes the first displayed row.
                    if (FirstDisplayedCell.RowIndex > fin)
                        FirstDisplayedScrollingRowIndex = fin;
                    else
                    {
                        // A target below the window is scrolled to the bottom: first shown row 5,
                        // 10 rows fully shown and target 20 give 5 < 11, so row 11 becomes first
                        // and row 20 last; visible targets leave scrolling unchanged.
                        if (FirstDisplayedCell.RowIndex < (fin - DisplayedRowCount(false) + 1))
                            FirstDisplayedScrollingRowIndex = fin - DisplayedRowCount(false) + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULDataGridView::ScrollToRow  Exception  {0}  Index={1}", ex.ToString(), index);
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (RowSearchEnabled && (SelectedRows.Count > 0))
                {
                    // The first selected row is the starting point for relative moves.
                    int curRow = SelectedRows[0].Index;
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            Rows[0].Selected = true;
                            ScrollToRow(SelectedRows[0].Index);
                            break;

                        case Keys.PageUp:
                            {
                                // PageUp moves up by the number of fully shown rows, stopping at
                                // row 0.
                                Rows[RestrictRowIndex(curRow - DisplayedRowCount(false))].Selected = true;
                                ScrollToRow(SelectedRows[0].Index);
                            }
                            break;

                        case Keys.Up:
                            {
                                Rows[RestrictRowIndex(--curRow)].Selected = true;
                                ScrollToRow(SelectedRows[0].Index);
                            }
                            break;

                        // Enter acts like Down and stops at the last row rather than wrapping.
                        case Keys.Enter:
                        case Keys.Down:
                            {
                                Rows[RestrictRowIndex(++curRow)].Selected = true;
                                ScrollToRow(SelectedRows[0].Index);

                            }
                            break;

                        case Keys.PageDown:
                            {
                                Rows[RestrictRowIndex(curRow + DisplayedRowCount(false))].Selected = true;
                                ScrollToRow(SelectedRows[0].Index);
                            }
                            break;

                        case Keys.End:
                            Rows[RestrictRowIndex(Rows.Count - 1)].Selected = true;
                            ScrollToRow(SelectedRows[0].Index);
                            break;

                        default:
                            // Keys not handled here keep the base behaviour.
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
                SyvotoTrace.Tracer.TraceError("ULDataGridView::OnKeyDown  Exception  {0}", ex.ToString());
            }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call runs first, so KeyPress handling there happens before the search.
            base.OnKeyPress(e);
            try
            {
                if (RowSearchEnabled && (SelectedRows.Count > 0))
                {
                    DateTime now = DateTime.Now;
                    int curRow = SelectedRows[0].Index;
                    // After a pause the character starts a new search from the row below the
                    // current one. Within the interval, a different character or an already longer
                    // string is appended. Repeating the only character typed so far instead
                    // advances a row, so pressing "b" again steps through the rows starting with
                    // b.
                    if (now.Subtract(m_RowSearchLastKeyPress) > TimeSpan.FromMilliseconds(RowSearchResetInterval))
                    {
                        m_RowSearchString = e.KeyChar.ToString();
                        ++curRow;
                    }
                    else
                    {
                        //we are exceeding the search so we need to only restart the next entry
                        //if we are using the same character as last search
                        if ((String.Compare(e.KeyChar.ToString(), m_RowSearchString.Substring(0, 1), System.StringComparison.CurrentCultureIgnoreCase) != 0) || (m_RowSearchString.Length > 1))
                            m_RowSearchString = m_RowSearchString + e.KeyChar.ToString();
                        else
                            ++curRow;
                    }
                    m_RowSearchLastKeyPress = now;

                    // Each row is tried at most once, wrapping to row 0 after the last; when
                    // nothing matches the selection stays put.
                    for (int i = 0; i < Rows.Count; ++i)
                    {
                        if (curRow >= Rows.Count)
                            curRow = 0;
                        string candidateString = Rows[curRow].Cells[(int)m_RowSearchColumn].Value.ToString();
                        // The test is a case-insensitive prefix match under the current culture,
                        // so "ba" matches "Baker".
                        if ((candidateString.Length >= m_RowSearchString.Length) && candidateString.StartsWith(m_RowSearchString.Substring(0, m_RowSearchString.Length), System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            Rows[RestrictRowIndex(curRow)].Selected = true;
                            break;
                        }
                        ++curRow;
                    }

                    // Runs whether or not a match was found, keeping the selected row in view.
                    ScrollToRow(SelectedRows[0].Index);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULDataGridView::OnKeyPress  Exception  {0}", ex.ToString());
            }
        }

        #endregion Methods
    }
}
