// Stand-in for the Xceed Grid library (not served by any registry): master-detail. A detail grid
// template, added to a grid's DetailGridTemplates, shows under each master row the rows of the
// related list (a DataRelation of the master row's DataRowView, or a list property of the item).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    /// <summary>
    /// A detail grid template (in DetailGridTemplates), or the detail grid made from one under a
    /// master row, holding that row's detail rows.
    /// </summary>
    public class DetailGrid : GroupBase, ISupportInitialize, IColumnOwner
    {
        private GridControl m_Grid;
        private DataRow m_DataRowTemplate;
        private bool m_Collapsed = true;

        public DetailGrid()
        {
            Columns = new ColumnList(this);
            HeaderRows = new RowList(this, Columns);
            DataRowTemplate = new DataRow();
            FixedColumnSplitter = new FixedColumnSplitter(null);
            SelectionVisualStyle = new StatelessVisualGridElementStyle { BackColor = System.Drawing.SystemColors.Highlight, ForeColor = System.Drawing.SystemColors.HighlightText };
            InactiveSelectionVisualStyle = new StatelessVisualGridElementStyle { BackColor = System.Drawing.SystemColors.InactiveCaption, ForeColor = System.Drawing.SystemColors.InactiveCaptionText };
            FooterRows = new RowList(this, Columns);
        }

        /// <summary>The detail grid of a master row, sharing the template's columns and header rows.</summary>
        private DetailGrid(DetailGrid template, DataRow master)
        {
            Template = template;
            Master = master;
            Columns = template.Columns;
            HeaderRows = template.HeaderRows;
            FooterRows = template.FooterRows;
            m_DataRowTemplate = template.m_DataRowTemplate;
            m_Grid = template.m_Grid;
            m_Collapsed = template.m_Collapsed;
            FixedColumnSplitter = template.FixedColumnSplitter;
            SelectionVisualStyle = template.SelectionVisualStyle;
            InactiveSelectionVisualStyle = template.InactiveSelectionVisualStyle;
            ShowTreeLines = template.ShowTreeLines;
            DataMember = template.DataMember;
            ParentGroup = master.ParentGroup;
            m_ParentGrid = master.ParentGrid;
        }

        public event ColumnAddedEventHandler ColumnAdded;
        public event ColumnRemovedEventHandler ColumnRemoved;
        public event AddingDataRowEventHandler AddingDataRow;
        public event EventHandler DataRowsChanged;
        public event EventHandler CollapsedChanged;

        public ColumnList Columns { get; }

        public override RowList HeaderRows { get; }

        public override RowList FooterRows { get; }

        /// <summary>Detail grids are not grouped: they hold no groups.</summary>
        public override ReadOnlyGroupList Groups => new ReadOnlyGroupList(Enumerable.Empty<Group>());

        /// <summary>The detail rows of the master row (none on a template).</summary>
        public override ReadOnlyDataRowList GetSortedDataRows(bool recursive) => new ReadOnlyDataRowList(Rows);

        /// <summary>The template this detail grid was made from (null on a template).</summary>
        internal DetailGrid Template { get; }

        internal DataRow Master { get; }

        internal List<DataRow> Rows { get; } = new List<DataRow>();

        public FixedColumnSplitter FixedColumnSplitter { get; }

        public StatelessVisualGridElementStyle SelectionVisualStyle { get; set; }

        public StatelessVisualGridElementStyle InactiveSelectionVisualStyle { get; set; }

        public bool ShowTreeLines { get; set; } = true;

        public object DataSource { get; set; }

        /// <summary>Name of the relation (or list property) that gives a master row's detail rows.</summary>
        public string DataMember { get; set; } = string.Empty;

        public DataRow DataRowTemplate
        {
            get => m_DataRowTemplate;
            set
            {
                m_DataRowTemplate = value ?? new DataRow();
                m_DataRowTemplate.m_Columns = Columns;
                m_DataRowTemplate.SyncCells(Columns);
            }
        }

        /// <summary>Whether the detail rows of new master rows start hidden.</summary>
        public bool Collapsed
        {
            get => m_Collapsed;
            set
            {
                if (m_Collapsed != value)
                {
                    m_Collapsed = value;
                    CollapsedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public GridControl GridControl => m_Grid;

        GridControl IColumnOwner.Grid => m_Grid;

        void IColumnOwner.OnColumnAddedInternal(Column column)
        {
            m_DataRowTemplate?.SyncCells(Columns);
            foreach (Row row in HeaderRows)
            {
                (row as CellRow)?.SyncCells(Columns);
            }

            ColumnAdded?.Invoke(this, new ColumnAddedEventArgs(column));
        }

        void IColumnOwner.OnColumnRemovedInternal(Column column)
        {
            ColumnRemoved?.Invoke(this, new ColumnRemovedEventArgs(column));
        }

        /// <summary>Takes away the binding and the columns.</summary>
        public void Clear()
        {
            DataSource = null;
            DataMember = string.Empty;
            Columns.Clear();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Attach(GridControl grid)
        {
            m_Grid = grid;
            Columns.SetGrid(grid);
            HeaderRows.SetGrid(grid);
            if (m_DataRowTemplate != null)
            {
                m_DataRowTemplate.m_Grid = grid;
            }
        }

        /// <summary>The related items of a master row's item, or null when it has none.</summary>
        private IList GetChildItems(object masterItem)
        {
            if (masterItem == null)
            {
                return null;
            }

            if (masterItem is DataRowView view && !string.IsNullOrEmpty(DataMember))
            {
                string relation = DataMember.Contains('.') ? DataMember.Substring(DataMember.LastIndexOf('.') + 1) : DataMember;
                if (view.Row.Table.ChildRelations.Contains(relation))
                {
                    return view.CreateChildView(relation);
                }

                return null;
            }

            PropertyDescriptor property = TypeDescriptor.GetProperties(masterItem).Find(DataMember, false);
            return property?.GetValue(masterItem) as IList;
        }

        /// <summary>Makes the detail rows of one master row.</summary>
        internal DetailGrid CreateDetail(DataRow master)
        {
            var detail = new DetailGrid(this, master);
            IList items = GetChildItems(master.SourceObject);
            if (items == null)
            {
                return detail;
            }

            PropertyDescriptorCollection properties = DataSources.DataSourceReader.GetFields(items);
            foreach (PropertyDescriptor property in properties)
            {
                if (Columns[property.Name] == null)
                {
                    Columns.Add(new DataBoundColumn(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType)
                    {
                        Property = property,
                        ReadOnly = property.IsReadOnly,
                    });
                }
            }

            m_DataRowTemplate.SyncCells(Columns);
            foreach (object item in items)
            {
                var row = (DataRow)m_DataRowTemplate.CloneRow();
                row.m_Grid = m_Grid;
                row.m_Columns = Columns;
                row.SyncCells(Columns);
                row.SourceObject = item;
                row.m_ParentGrid = detail;
                foreach (Cell cell in row.Cells)
                {
                    PropertyDescriptor property = properties.Find(cell.FieldName, false);
                    if (property != null)
                    {
                        cell.SetValueSilently(property.GetValue(item));
                    }
                }

                detail.Rows.Add(row);
                AddingDataRow?.Invoke(this, new AddingDataRowEventArgs(row));
            }

            DataRowsChanged?.Invoke(this, EventArgs.Empty);
            return detail;
        }

        /// <summary>Shows or hides the detail rows; the template's handlers hear of it.</summary>
        internal void SetCollapsed(bool collapsed)
        {
            if (m_Collapsed != collapsed)
            {
                m_Collapsed = collapsed;
                Template.CollapsedChanged?.Invoke(Template, EventArgs.Empty);
            }
        }
    }
}

namespace Xceed.Grid.Collections
{
    public class DetailGridList : GridList<DetailGrid>
    {
        private readonly GridControl m_Grid;

        internal DetailGridList(GridControl grid)
        {
            m_Grid = grid;
        }

        public void Add(DetailGrid detailGrid)
        {
            detailGrid.Attach(m_Grid);
            m_Items.Add(detailGrid);
            m_Grid.UpdateLayout();
        }

        public bool Remove(DetailGrid detailGrid)
        {
            bool removed = m_Items.Remove(detailGrid);
            if (removed)
            {
                m_Grid.UpdateDetailGrids();
            }

            return removed;
        }

        public void Clear()
        {
            m_Items.Clear();
            m_Grid.UpdateDetailGrids();
        }
    }
}
