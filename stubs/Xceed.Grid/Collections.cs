// Stand-in for the Xceed Grid library (not served by any registry): the grid's lists of columns,
// rows, cells and the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xceed.Grid.Collections
{
    public abstract class GridList<T> : IEnumerable<T>, IList where T : class
    {
        protected readonly List<T> m_Items = new List<T>();

        public int Count => m_Items.Count;

        public T this[int index] => m_Items[index];

        public int IndexOf(T item) => item == null ? -1 : m_Items.IndexOf(item);

        public bool Contains(T item) => item != null && m_Items.Contains(item);

        public IEnumerator<T> GetEnumerator() => m_Items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void ICollection.CopyTo(Array array, int index) => ((ICollection)m_Items).CopyTo(array, index);

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => m_Items;

        // Read as a plain list (the report indexes the rows it prints); changes go through the typed methods.
        object IList.this[int index]
        {
            get => m_Items[index];
            set => throw new NotSupportedException();
        }

        bool IList.IsReadOnly => true;

        bool IList.IsFixedSize => false;

        bool IList.Contains(object value) => Contains(value as T);

        int IList.IndexOf(object value) => IndexOf(value as T);

        int IList.Add(object value) => throw new NotSupportedException();

        void IList.Insert(int index, object value) => throw new NotSupportedException();

        void IList.Remove(object value) => throw new NotSupportedException();

        void IList.RemoveAt(int index) => throw new NotSupportedException();

        void IList.Clear() => throw new NotSupportedException();
    }

    /// <summary>What owns a list of columns: the grid, or a detail grid template.</summary>
    internal interface IColumnOwner
    {
        GridControl Grid { get; }
        void OnColumnAddedInternal(Column column);
        void OnColumnRemovedInternal(Column column);
    }

    public class ColumnList : GridList<Column>
    {
        private readonly IColumnOwner m_Owner;

        internal ColumnList(IColumnOwner owner)
        {
            m_Owner = owner;
        }

        /// <summary>The column with that field name, or null.</summary>
        public Column this[string fieldName] => m_Items.FirstOrDefault(c => c.FieldName == fieldName);

        public void Add(Column column)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }

            if (column.FieldName != null && this[column.FieldName] != null)
            {
                throw new ArgumentException("A column with the field name " + column.FieldName + " is already in the grid.");
            }

            column.m_Grid = m_Owner.Grid;
            column.m_List = this;
            int visibleIndex = column.VisibleIndex;
            m_Items.Add(column);
            column.SetVisibleIndexInternal(m_Items.Count - 1);
            if (visibleIndex >= 0 && visibleIndex < m_Items.Count - 1)
            {
                MoveVisibleIndex(column, visibleIndex);
            }

            m_Owner.OnColumnAddedInternal(column);
        }

        public void AddRange(IEnumerable<Column> columns)
        {
            foreach (Column column in columns)
            {
                Add(column);
            }
        }

        public bool Remove(Column column)
        {
            if (!m_Items.Remove(column))
            {
                return false;
            }

            Renumber(m_Items.OrderBy(c => c.VisibleIndex).ToList());
            column.m_Grid = null;
            column.m_List = null;
            m_Owner.OnColumnRemovedInternal(column);
            return true;
        }

        public void Clear()
        {
            foreach (Column column in m_Items.ToList())
            {
                Remove(column);
            }
        }

        /// <summary>Columns in the order they are shown.</summary>
        internal List<Column> InVisibleOrder() => m_Items.OrderBy(c => c.VisibleIndex).ToList();

        internal void MoveVisibleIndex(Column column, int newIndex)
        {
            List<Column> ordered = InVisibleOrder();
            ordered.Remove(column);
            newIndex = Math.Max(0, Math.Min(newIndex, ordered.Count));
            ordered.Insert(newIndex, column);
            Renumber(ordered);
            m_Owner.Grid?.UpdateLayout();
        }

        internal void SetGrid(GridControl grid)
        {
            foreach (Column column in m_Items)
            {
                column.m_Grid = grid;
            }
        }

        private static void Renumber(List<Column> ordered)
        {
            for (int i = 0; i < ordered.Count; i++)
            {
                ordered[i].SetVisibleIndexInternal(i);
            }
        }
    }

    public class DataRowList : GridList<DataRow>
    {
        private readonly GridControl m_Grid;

        internal DataRowList(GridControl grid)
        {
            m_Grid = grid;
        }

        /// <summary>Adds a new row made from the grid's row template and returns it.</summary>
        public DataRow AddNew()
        {
            DataRow row = m_Grid.CreateDataRow();
            AddInternal(row);
            return row;
        }

        public void Add(DataRow row)
        {
            if (row.GridControl != null && row.GridControl != m_Grid)
            {
                throw new InvalidOperationException("The row belongs to another grid.");
            }

            row.m_Grid = m_Grid;
            row.SyncCells(m_Grid.Columns);
            AddInternal(row);
        }

        internal void AddInternal(DataRow row)
        {
            m_Items.Add(row);
            m_Grid.OnDataRowsChangedInternal();
        }

        public bool Remove(DataRow row)
        {
            if (!m_Items.Remove(row))
            {
                return false;
            }

            m_Grid.OnRowRemovedInternal(row);
            row.m_Grid = null;
            m_Grid.OnDataRowsChangedInternal();
            return true;
        }

        public void Clear()
        {
            if (m_Items.Count == 0)
            {
                return;
            }

            foreach (DataRow row in m_Items)
            {
                m_Grid.OnRowRemovedInternal(row);
                row.m_Grid = null;
            }

            m_Items.Clear();
            m_Grid.OnDataRowsChangedInternal();
        }

        internal void AddInternalSilently(DataRow row)
        {
            m_Items.Add(row);
        }

        internal void ClearSilently()
        {
            foreach (DataRow row in m_Items)
            {
                row.m_Grid = null;
            }

            m_Items.Clear();
        }
    }

    /// <summary>A snapshot of rows, e.g. the data rows in their sorted order.</summary>
    public class ReadOnlyGroupList : GridList<Group>
    {
        internal ReadOnlyGroupList(IEnumerable<Group> groups)
        {
            m_Items.AddRange(groups);
        }
    }

    public class ReadOnlyDetailGridList : GridList<DetailGrid>
    {
        internal ReadOnlyDetailGridList(IEnumerable<DetailGrid> detailGrids)
        {
            m_Items.AddRange(detailGrids);
        }
    }

    public class ReadOnlyDataRowList : GridList<DataRow>
    {
        internal ReadOnlyDataRowList(IEnumerable<DataRow> rows)
        {
            m_Items.AddRange(rows);
        }
    }

    public class SelectedRowList : GridList<Row>
    {
        private readonly GridControl m_Grid;

        internal SelectedRowList(GridControl grid)
        {
            m_Grid = grid;
        }

        public void Clear()
        {
            if (m_Items.Count > 0)
            {
                List<Row> removed = m_Items.ToList();
                m_Items.Clear();
                foreach (Row row in removed)
                {
                    row.RaiseIsSelectedChanged();
                }

                m_Grid.OnSelectedRowsChangedInternal();
            }
        }

        public void Add(Row row) => AddInternal(row);

        public void Remove(Row row) => RemoveInternal(row);

        internal void AddInternal(Row row)
        {
            if (!m_Items.Contains(row))
            {
                if (m_Grid.SelectionMode == System.Windows.Forms.SelectionMode.None)
                {
                    return;
                }

                if (m_Grid.SelectionMode == System.Windows.Forms.SelectionMode.One)
                {
                    foreach (Row other in m_Items.ToList())
                    {
                        m_Items.Remove(other);
                        other.RaiseIsSelectedChanged();
                    }
                }

                m_Items.Add(row);
                row.RaiseIsSelectedChanged();
                m_Grid.OnSelectedRowsChangedInternal();
            }
        }

        internal void RemoveInternal(Row row)
        {
            if (m_Items.Remove(row))
            {
                row.RaiseIsSelectedChanged();
                m_Grid.OnSelectedRowsChangedInternal();
            }
        }

        internal void RemoveSilently(Row row) => m_Items.Remove(row);
    }

    public class CellList : GridList<Cell>
    {
        private readonly CellRow m_Row;

        internal CellList(CellRow row)
        {
            m_Row = row;
        }

        /// <summary>The cell of the column with that field name, or null.</summary>
        public Cell this[string fieldName] => m_Items.FirstOrDefault(c => c.FieldName == fieldName);

        public Cell this[Column column] => this[column.FieldName];

        public void Add(Cell cell)
        {
            AddInternal(cell);
            m_Row.GridControl?.OnElementInitialized();
        }

        internal void AddInternal(Cell cell)
        {
            cell.m_Row = m_Row;
            m_Items.Add(cell);
        }

        internal void SetInternal(List<Cell> cells)
        {
            m_Items.Clear();
            foreach (Cell cell in cells)
            {
                AddInternal(cell);
            }
        }
    }

    /// <summary>Fixed header or footer rows.</summary>
    public class RowList : GridList<Row>
    {
        private readonly IColumnOwner m_Owner;
        private readonly ColumnList m_Columns;

        internal RowList(IColumnOwner owner, ColumnList columns)
        {
            m_Owner = owner;
            m_Columns = columns;
        }

        public void Add(Row row)
        {
            Insert(m_Items.Count, row);
        }

        public void Insert(int index, Row row)
        {
            row.m_Grid = m_Owner?.Grid;
            row.m_Columns = m_Columns;
            (row as CellRow)?.SyncCells(m_Columns);
            m_Items.Insert(index, row);
            m_Owner?.Grid?.UpdateLayout();
        }

        public bool Remove(Row row)
        {
            bool removed = m_Items.Remove(row);
            m_Owner?.Grid?.UpdateLayout();
            return removed;
        }

        public void Clear()
        {
            m_Items.Clear();
            m_Owner?.Grid?.UpdateLayout();
        }

        internal void SetGrid(GridControl grid)
        {
            foreach (Row row in m_Items)
            {
                row.m_Grid = grid;
            }
        }
    }

    /// <summary>The columns the rows are sorted by, first key first.</summary>
    public class SortedColumnList : GridList<Column>
    {
        private readonly GridControl m_Grid;

        internal SortedColumnList(GridControl grid)
        {
            m_Grid = grid;
        }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns)
            {
                if (column.SortDirection == SortDirection.None)
                {
                    column.SortDirection = SortDirection.Ascending;
                }
                else
                {
                    OnSortDirectionChanged(column);
                }
            }
        }

        public void Add(Column column, SortDirection direction = SortDirection.Ascending)
        {
            column.SortDirection = direction == SortDirection.None ? SortDirection.Ascending : direction;
        }

        public void Clear()
        {
            foreach (Column column in m_Items.ToList())
            {
                column.SortDirection = SortDirection.None;
            }

            m_Items.Clear();
        }

        internal void OnSortDirectionChanged(Column column)
        {
            if (column.SortDirection == SortDirection.None)
            {
                m_Items.Remove(column);
            }
            else if (!m_Items.Contains(column))
            {
                m_Items.Add(column);
            }
        }

        internal void SetOnly(Column column, SortDirection direction)
        {
            foreach (Column other in m_Items.ToList())
            {
                if (other != column)
                {
                    other.SortDirection = SortDirection.None;
                }
            }

            column.SortDirection = direction;
        }
    }

    public class GroupList : GridList<Group>
    {
        private readonly GridControl m_Grid;

        internal GroupList(GridControl grid)
        {
            m_Grid = grid;
        }

        public void Add(Group group)
        {
            group.ParentGroup = m_Grid.MainGroup;
            group.HeaderRows.SetGrid(m_Grid);
            m_Items.Add(group);
            m_Grid.UpdateLayout();
        }

        public bool Remove(Group group)
        {
            bool removed = m_Items.Remove(group);
            m_Grid.UpdateLayout();
            return removed;
        }

        public void Clear()
        {
            m_Items.Clear();
            m_Grid.UpdateLayout();
        }
    }
}
