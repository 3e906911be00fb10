// Stand-in for the Xceed Grid library (not served by any registry): columns.
using System;
using System.ComponentModel;
using System.Linq;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Xceed.Grid
{
    public class Column : VisualGridElement
    {
        private string m_Title;
        private bool m_Visible = true;
        private int m_VisibleIndex = -1;
        private int m_Width = 75;
        private int m_MinWidth;
        private int m_MaxWidth;
        private SortDirection m_SortDirection = SortDirection.None;
        internal GridControl m_Grid;
        internal Collections.ColumnList m_List;

        public Column()
        {
        }

        public Column(string fieldName) : this(fieldName, typeof(object))
        {
        }

        public Column(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType ?? typeof(object);
        }

        public event EventHandler VisibleChanged;
        public event EventHandler WidthChanged;
        public event EventHandler VisibleIndexChanged;
        public event EventHandler SortDirectionChanged;

        public string FieldName { get; set; }

        /// <summary>Names the column and its value type (designer code).</summary>
        public void Initialize(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType ?? typeof(object);
            m_Grid?.OnElementInitialized();
        }

        /// <summary>Names a data-bound column; its value type comes from the bound field.</summary>
        public void Initialize(string fieldName)
        {
            Initialize(fieldName, DataType);
        }

        public System.Drawing.StringTrimming Trimming { get; set; } = System.Drawing.StringTrimming.Character;

        /// <summary>Compares the column's values when sorting; null uses the values' own order.</summary>
        public System.Collections.IComparer DataComparer { get; set; }

        public Type DataType { get; set; } = typeof(object);

        public override GridControl GridControl => m_Grid;

        internal override VisualGridElement ParentElement => null;

        public string Title
        {
            get => m_Title ?? FieldName;
            set { m_Title = value; Invalidate(); }
        }

        public bool Visible
        {
            get => m_Visible;
            set
            {
                if (m_Visible != value)
                {
                    m_Visible = value;
                    VisibleChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>Position among the shown columns; -1 until the column is in a grid.</summary>
        public int VisibleIndex
        {
            get => m_VisibleIndex;
            set
            {
                if (m_VisibleIndex != value)
                {
                    if (m_List != null)
                    {
                        m_List.MoveVisibleIndex(this, value);
                    }
                    else
                    {
                        m_VisibleIndex = value;
                    }

                    VisibleIndexChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        internal void SetVisibleIndexInternal(int index) => m_VisibleIndex = index;

        public int Index => m_List?.IndexOf(this) ?? -1;

        public bool ReadOnly { get; set; }

        public Reporting.ColumnReportStyle ReportStyle { get; } = new Reporting.ColumnReportStyle();

        public int Width
        {
            get => m_Width;
            set
            {
                int width = value;
                if (m_MinWidth > 0 && width < m_MinWidth)
                {
                    width = m_MinWidth;
                }

                if (m_MaxWidth > 0 && width > m_MaxWidth)
                {
                    width = m_MaxWidth;
                }

                width = Math.Max(0, width);
                if (m_Width != width)
                {
                    m_Width = width;
                    WidthChanged?.Invoke(this, EventArgs.Empty);
                    m_Grid?.UpdateLayout();
                }
            }
        }

        public int MinWidth
        {
            get => m_MinWidth;
            set => m_MinWidth = Math.Max(0, value);
        }

        /// <summary>0 means no upper limit.</summary>
        public int MaxWidth
        {
            get => m_MaxWidth;
            set => m_MaxWidth = Math.Max(0, value);
        }

        public SortDirection SortDirection
        {
            get => m_SortDirection;
            set
            {
                if (m_SortDirection != value)
                {
                    m_SortDirection = value;
                    if (m_Grid != null && m_List == m_Grid.Columns)
                    {
                        m_Grid.SortedColumns.OnSortDirectionChanged(this);
                    }
                    SortDirectionChanged?.Invoke(this, EventArgs.Empty);
                    m_Grid?.UpdateLayout();
                }
            }
        }

        public bool CanBeSorted { get; set; } = true;

        public bool CanBeGrouped { get; set; } = true;

        public bool Fixed { get; set; }

        /// <summary>.NET format string used to show the values, e.g. "d" for dates.</summary>
        public string FormatSpecifier { get; set; }

        public CellEditorManager CellEditorManager { get; set; }

        public CellViewerManager CellViewerManager { get; set; }

        /// <summary>Width that shows the whole text of the column's widest cell, in the header rows and the data rows.</summary>
        public int GetFittedWidth()
        {
            int width = 0;
            if (m_Grid != null)
            {
                foreach (Row row in m_Grid.FixedHeaderRows.Cast<Row>().Concat(m_Grid.DataRows))
                {
                    Cell cell = (row as CellRow)?.Cells[this];
                    if (cell != null)
                    {
                        width = Math.Max(width, cell.GetFittedWidth());
                    }
                }
            }

            return width;
        }

        public override string ToString()
        {
            return Title;
        }
    }

    /// <summary>A column the grid made for a field of its data source.</summary>
    public class DataBoundColumn : Column
    {
        public DataBoundColumn()
        {
        }

        public DataBoundColumn(string fieldName, Type dataType) : base(fieldName, dataType)
        {
        }

        internal PropertyDescriptor Property { get; set; }
    }
}
