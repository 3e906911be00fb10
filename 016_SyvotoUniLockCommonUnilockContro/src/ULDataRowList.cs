/*
 * Wraps a read-only Xceed data row list behind IULDataRowList. Index lookups and IndexOf go
 * straight through to the wrapped list, and a cell's value for a given row and column is returned
 * as text.
 */
using Xceed.Grid;
using Xceed.Grid.Collections;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class ULDataRowList : IULDataRowList
    {
        #region Fields

        private readonly ReadOnlyDataRowList m_List;

        #endregion Fields

        #region Constructors

        public ULDataRowList(ReadOnlyDataRowList list)
        {
            m_List = list;
        }

        #endregion Constructors

        #region Properties

        public DataRow this[int index]
        {
            get
            {
                    return m_List[index];
            }
        }

        #endregion Properties

        #region Methods
        public int IndexOf(DataRow row)
        {
            return m_List.IndexOf(row);
        }

        public string GetCurrentRowText(int currentRowNo, int rowSearchColumn)
        {
            // The row index and column index go unchecked to the wrapped list and its cells.
            return m_List[currentRowNo].Cells[rowSearchColumn].Value.ToString();
        }

        #endregion Methods
    }
}
