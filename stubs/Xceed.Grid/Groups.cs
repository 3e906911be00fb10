// Stand-in for the Xceed Grid library (not served by any registry): the groups the data rows fall
// in, as the report prints them. The grid (and each detail grid under a master row) is a main group;
// with group templates set, the grid's main group holds one group per value of the first
// template's column, each holding the groups of the next template's column, down to the rows.
using System.Collections.Generic;
using System.Linq;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public abstract class GroupBase : GridElement
    {
        /// <summary>The rows printed above the group's content.</summary>
        public abstract RowList HeaderRows { get; }

        /// <summary>The rows printed below the group's content.</summary>
        public abstract RowList FooterRows { get; }

        /// <summary>The groups in this one, in the order the rows are sorted (empty at the last level).</summary>
        public abstract ReadOnlyGroupList Groups { get; }

        public abstract ReadOnlyDataRowList GetSortedDataRows(bool recursive);

        public GroupBase ParentGroup { get; internal set; }
    }

    /// <summary>The whole grid as a group: its rows in their sorted order, split by the group templates.</summary>
    internal sealed class MainGroup : GroupBase
    {
        private readonly GridControl m_Grid;
        private readonly RowList m_HeaderRows;
        private readonly RowList m_FooterRows;

        public MainGroup(GridControl grid)
        {
            m_Grid = grid;
            m_HeaderRows = new RowList(null, null);
            m_FooterRows = new RowList(null, null);
        }

        public override RowList HeaderRows => m_HeaderRows;

        public override RowList FooterRows => m_FooterRows;

        public override ReadOnlyGroupList Groups =>
            new ReadOnlyGroupList(Group.CreateGroups(this, m_Grid.GroupTemplates.ToList(), 0, m_Grid.GetSortedDataRows(true).ToList(), new ValueComparer()));

        public override ReadOnlyDataRowList GetSortedDataRows(bool recursive) => m_Grid.GetSortedDataRows(recursive);

        private sealed class ValueComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y) => GridControl.CompareValues(x, y);
        }
    }
}
