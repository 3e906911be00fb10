/*
 * Builds a row of print columns laid out left to right. Each added column starts where the
 * previous one ends, plus an optional gap, and the first column starts at the left margin. The
 * shorter Add overloads pass through to the one taking a margin, supplying a near-aligned header
 * format and a zero gap.
 */
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public class PrintColumnList : List<PrintColumnInfo>
    {
        private readonly float m_LeftMargin;

        public PrintColumnList(float leftMargin)
        {
            m_LeftMargin = leftMargin;
        }
        
        public PrintColumnList(float leftMargin, float columnWidth)
        {
            m_LeftMargin = leftMargin;
            // Adds six equal columns: with left margin 10 and width 50 they start at 10, 60, 110,
            // 160, 210 and 260.
            Add(columnWidth);
            Add(columnWidth);
            Add(columnWidth);
            Add(columnWidth);
            Add(columnWidth);
            Add(columnWidth);
		}

		public void Add(float width, string headerText = "")
        {
            var headerFormat = new System.Drawing.StringFormat()
            {
                Alignment = System.Drawing.StringAlignment.Near,
                LineAlignment = System.Drawing.StringAlignment.Near
            };
            Add(width, headerFormat, headerText);
        }

        public void Add(float width, System.Drawing.StringFormat headerFormat, string headerText = "")
        {
            Add(0, width, headerFormat, headerText);
        }

        public void Add(float margin, float width, System.Drawing.StringFormat headerFormat, string headerText = "")
        {
            if (Count < 1)
            {
                Add(new PrintColumnInfo(m_LeftMargin + margin, width, headerFormat, headerText));
                return;
            }
            var currentLastPosition = Count - 1;
            // The new position is computed from the current last column, so later changes to an
            // earlier column's Position or Width do not move columns already added.
            Add(new PrintColumnInfo(this[currentLastPosition].Position + this[currentLastPosition].Width + margin, width, headerFormat, headerText));
        }

        public float GetColumnPosition(int columnNumber)
        {
            var column = this.ElementAtOrDefault(columnNumber);
            // An index that is negative or past the end gives 0 instead of throwing.
            return column?.Position ?? 0;
        }

        public float GetColumnWidth(int columnNumber)
        {
            var column = this.ElementAtOrDefault(columnNumber);
            return column?.Width ?? 0;
        }
    }
}
