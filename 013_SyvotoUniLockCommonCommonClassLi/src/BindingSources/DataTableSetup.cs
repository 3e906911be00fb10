/*
 * Describes a table for the binding layer: its name, column definitions, the column that relates
 * to a parent table, the primary key columns and a sort order. Column positions are stored as
 * indexes and resolved against Columns only when RelationColumn, PrimaryKeyColumns or Sort is
 * read, so a bad index throws at that point rather than at construction. The shorter constructors
 * wrap a single key index or a single sort setup into a list and funnel into the last constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{

    /// <summary>
    /// DataTableSetup
    /// </summary>
    public class DataTableSetup
    {
        private readonly int                m_RelationColumnIndex;
        private readonly List<int>          m_PrimaryKeyColumnIndex;
        private readonly List<SortingSetup> m_SortSetups;

        /// <summary>
        /// With this overload the key and sort lists are empty, so PrimaryKeyColumns returns an
        /// empty array and Sort an empty string.
        /// </summary>
        public DataTableSetup(string name, List<DataColumnSetup> columns, int relationColumnIndex) : this(name, columns, relationColumnIndex, new List<int>(), new List<SortingSetup>())
        {

        }


        public DataTableSetup(string name, List<DataColumnSetup> columns, int relationColumnIndex, int primaryKeyColumnIndex, SortingSetup sortSetup) : this(name, columns, relationColumnIndex, new List<int>() { primaryKeyColumnIndex }, new List<SortingSetup>() { sortSetup })
        {

        }


        public DataTableSetup(string name, List<DataColumnSetup> columns, int relationColumnIndex, int primaryKeyColumnIndex, List<SortingSetup> sortSetups) : this(name, columns, relationColumnIndex, new List<int>() { primaryKeyColumnIndex }, sortSetups)
        {

        }


        public DataTableSetup(string name, List<DataColumnSetup> columns, int relationColumnIndex, List<int> primaryKeyColumnIndex, SortingSetup sortSetup) : this(name, columns, relationColumnIndex, primaryKeyColumnIndex, new List<SortingSetup>() { sortSetup })
        {

        }


        public DataTableSetup(string name, List<DataColumnSetup> columns, int relationColumnIndex, List<int> primaryKeyColumnIndex, List<SortingSetup> sortSetups)
        {
            // Only the name and the column list are checked; a null key list or sort list is
            // stored as is and throws when PrimaryKeyColumns or Sort is first read.
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("Name missing");
            }

            if (columns == null)
            {
                throw new System.ArgumentException("Columns missing");
            }

            this.Name                 = name;
            this.Columns              = columns;
            this.m_RelationColumnIndex    = relationColumnIndex;
            this.m_PrimaryKeyColumnIndex  = primaryKeyColumnIndex;
            this.m_SortSetups             = sortSetups; 
        }



        public string            Name                   { get; private set; }
        public List<DataColumnSetup> Columns                { get; private set; }

        public IEnumerable<string>   ColumnNames            { get { return Columns.Select(c => c.ColumnName); } }


        /// <summary>
        /// Relation in parent table
        /// </summary>
        public System.Data.DataColumn RelationColumn          { get { return Columns[m_RelationColumnIndex]; } }


        /// <summary>
        /// Primary
        /// </summary>
        public System.Data.DataColumn[] PrimaryKeyColumns
        {
            get
            {
                // Index order is kept, giving the order of a composite key; indexes [2, 0] return
                // column 2 and then column 0.
                return m_PrimaryKeyColumnIndex.Select(primaryKeyColumnIndex => Columns[primaryKeyColumnIndex]).ToArray();                
            }  
        }

        /// <summary>
        /// Sort
        /// </summary>
        public string                Sort
        {
            get
            {
                StringBuilder result = new StringBuilder();

                int count = 0; 
                foreach (SortingSetup sortSetup in m_SortSetups)
                {
                    // The test uses the count before it is incremented, so the separator goes
                    // before every entry except the first; two setups on columns Name (descending)
                    // and Date (ascending) give "Name DESC, Date ASC".
                    if (count++ > 0)
                    {
                        result.Append(", "); 
                    }

                    // The column is written through its ToString, which for a column without an
                    // expression is its ColumnName.
                    result.Append($"{Columns[sortSetup.ColumnIndex]} {GetSorDirection(sortSetup.SortDirection)}");
                }

                return result.ToString(); 
            }
            
        }

        private static string GetSorDirection(ListSortDirection sortDirection)
        {
            // Every value other than Descending, Ascending included, maps to "ASC".
            return sortDirection == ListSortDirection.Descending ? "DESC" : "ASC";
        }
    }
}
