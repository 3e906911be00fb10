using System;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Sorts printable logs by the text they show in one grid column (the column at columnIndex).
    /// </summary>
    public class PrintableLogTextComparer : SortBase, System.Collections.Generic.IComparer<IPrintableLog>
    {
        private readonly int m_ColumnIndex;

        public PrintableLogTextComparer(System.Windows.Forms.SortOrder sortOrder, int columnIndex) : base(sortOrder)
        {
            m_ColumnIndex = columnIndex;
        }

        public int Compare(IPrintableLog log1, IPrintableLog log2)
        {
            string text1 = log1?.GetColumn(log1.LogColumnFromIndex(m_ColumnIndex)) ?? string.Empty;
            string text2 = log2?.GetColumn(log2.LogColumnFromIndex(m_ColumnIndex)) ?? string.Empty;
            return string.Compare(text1, text2, StringComparison.CurrentCultureIgnoreCase) * SortOrderModifier;
        }
    }
}
