/*
 * Implements type-ahead row search for a grid. Each key press is appended to a search string, or
 * starts a new one once the key-press logger reports that the interval has passed, and rows are
 * scanned cyclically from the position after the current one. Init must supply the sorted row list
 * and search column before Search is called. A string of one repeated character, e.g. "aa",
 * requires an exact text match and otherwise falls back to the next row starting with the pressed
 * key, so repeated presses step through those rows. Any other string is matched against row
 * starts, and a hit raises SelectRow with a clamped index.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public class GridRowSearcher
    {
        public event Action<int> SelectRow;

        private readonly IULXceedGrid m_Grid;
        private readonly IKeyPressTimeLogger m_KeyPressTimeLogger;

        private string m_RowSearchString = string.Empty;
        private IULDataRowList m_SortedRows;
        private int m_RowSearchColumn;
        private int m_TestingRowNo;
        private char m_CurrentKeyPressed;

        public GridRowSearcher(IULXceedGrid grid, IKeyPressTimeLogger keyPressTimeLogger)
        {
            m_Grid = grid;
            m_KeyPressTimeLogger = keyPressTimeLogger;
        }

        public void Init(IULDataRowList sortedRows, int rowSearchColumn)
        {
            m_SortedRows = sortedRows;
            m_RowSearchColumn = rowSearchColumn;
        }

        public void Search(char key)
        {
            m_CurrentKeyPressed = key;
            // Seeds the scan position from FindSelectedRowIndex; because CheckAllRows increments
            // before each test, the row at that position is tested last.
            ULXceedGridUtils.FindSelectedRowIndex(out m_TestingRowNo, (GridControl)m_Grid, 0);

            UpdateRowSearchString();

            // The press is logged only after UpdateRowSearchString has asked the logger whether
            // the interval has passed.
            m_KeyPressTimeLogger.KeyIsPressed();

            if(GetExcactMatchRequired())
            {
                HandleExcactMatchRequired();
            }
            else
            {
                HandleOnlyStartOfRowMatchRequired();
            }
        }

        private void HandleOnlyStartOfRowMatchRequired()
        {
            if(FindStartingRow())
            {
                OnSelectRow();
            }
            else
            {
                // A multi-character string that matches no row start leaves the selection
                // unchanged.
                if(!IsSearchStringLongerThan1())
                {
                    if(GotoNextEqualStartRow())
                    {
                        OnSelectRow();
                    }
                }
            }
        }

        private void HandleExcactMatchRequired()
        {
            if(FindExcactRow())
            {
                OnSelectRow();
            }
            else
            {
                // If no row text equals the repeated string, e.g. "aaa", the next row starting
                // with "a" is selected instead.
                if(GotoNextEqualStartRow())
                {
                    OnSelectRow();
                }
            }
        }

        private bool GotoNextEqualStartRow()
        {
            return CheckAllRows(IsTestingRowStartingWithPressedKey);
        }

        private bool FindExcactRow()
        {
            return CheckAllRows(IsTestingRowExcactMatch);
        }

        private bool FindStartingRow()
        {
            return CheckAllRows(IsTestingRowStartingWithSearchString);
        }

        /// <summary>
        /// Tests at most one full cycle of rows, advancing m_TestingRowNo before each test; on
        /// success it stays on the matching row, and after a complete miss it is back where it
        /// started. E.g. 4 rows, start 2: tests rows 3, 0, 1, 2.
        /// </summary>
        private bool CheckAllRows(Func<bool> checkRow)
        {
            bool found = false;

            for(int i = 0; i < m_Grid.GetDataRowsCount(); i++)
            {
                UpdateTestingRowNo();

                if(checkRow())
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private void UpdateTestingRowNo()
        {
            // Start from 0
            m_TestingRowNo++;
            // Wraps past the last row to row 0, so the scan continues from the top.
            if(m_TestingRowNo >= m_Grid.GetDataRowsCount()) { m_TestingRowNo = 0; }
        }

        private void OnSelectRow()
        {
            if(SelectRow != null)
            {
                SelectRow(RestrictRowIndex(m_TestingRowNo));
            }
        }

        private void UpdateRowSearchString()
        {
            if(IsRowSearchIntervalPast())
            {
                BuildNewRowSearchString();
            }
            else
            {
                AddKeyToSearchString();
            }
        }

        private bool IsTestingRowStartingWithPressedKey()
        {
            return GetCurrentRowText().StartsWith(m_CurrentKeyPressed.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// True only for a non-empty string made of one repeated character, e.g. "bbb"; for "" Any
        /// never runs its predicate, so Substring is not reached.
        /// </summary>
        private bool IsAllCharsEqual()
        {
            // If search string isn't empty -> default true
            bool result = m_RowSearchString.Length > 0;

            // If any char in search string is not same as the first char, set false
            if(m_RowSearchString.Any(c => c != GetFirstSearchChar()[0]))
            {
                result = false;
            }
            return result;
        }

        private string GetFirstSearchChar()
        {
            return m_RowSearchString.Substring(0, 1);
        }

        private bool IsRowSearchIntervalPast()
        {
            return m_KeyPressTimeLogger.IsRowSearchIntervalPast();
        }

        private void BuildNewRowSearchString()
        {
            m_RowSearchString = m_CurrentKeyPressed.ToString();
            DebugInfo.AddMethodInfo(string.Format("Creating new Row search string. {0} pressed, Search string = {1}", m_CurrentKeyPressed.ToString(), m_RowSearchString), true, 0);
        }

        private bool IsTestingRowExcactMatch()
        {
            return GetCurrentRowText().Equals(m_RowSearchString, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool IsTestingRowStartingWithSearchString()
        {
            return GetCurrentRowText().StartsWith(m_RowSearchString, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool GetExcactMatchRequired()
        {
            // The length check excludes a single character, which IsAllCharsEqual alone would
            // accept.
            return IsAllCharsEqual() && IsSearchStringLongerThan1();
        }

        private bool IsSearchStringLongerThan1()
        {
            return m_RowSearchString.Length > 1;
        }

        private string GetCurrentRowText()
        {
            return m_SortedRows.GetCurrentRowText(m_TestingRowNo, m_RowSearchColumn);
        }

        private void AddKeyToSearchString()
        {
            m_RowSearchString += m_CurrentKeyPressed.ToString();
            DebugInfo.AddMethodInfo(string.Format("Adding {0} to row search string. Search string = {1}", m_CurrentKeyPressed.ToString(), m_RowSearchString), true, 0);
        }

        /// <summary>
        /// Negative indexes become 0 and indexes past the end become the last row; e.g. with 5
        /// rows, 7 becomes 4 and -1 becomes 0.
        /// </summary>
        private int RestrictRowIndex(int index)
        {
            // 1st row
            if(index < 0)
            {
                return 0;
            }
            // Last row
            if(index > GetNumberOfRows() - 1)
            {
                return GetNumberOfRows() - 1;
            }
            return index;
        }

        private int GetNumberOfRows()
        {
            try
            {
                // Returns 0 when DataRows is null or when reading the count throws.
                return m_Grid.DataRows == null ? 0 : m_Grid.GetDataRowsCount();
            }
            catch(Exception)
            {
                return 0;
            }
        }
    }
}
