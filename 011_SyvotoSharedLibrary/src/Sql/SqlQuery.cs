/*
 * Builds SELECT statement text by joining strings: tables, fields, join conditions and sort orders
 * each render through ToString. SqlSelectQueryCreator gathers those strings in call order, and its
 * Query property assembles them into an immutable SqlQuery. Names and conditions go into the text
 * exactly as given, with no quoting. A creator is obtained through SqlQuery.Select, and its
 * methods return the same instance so that calls chain.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvoto.SharedLibrary.Sql
{
    public interface ISqlTable
    {
        string Name { get; }

        SqlField Field(string column);
    }

    public class SqlTable : ISqlTable
    {
        private SqlTable(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static ISqlTable Get(string name)
        {
            return new SqlTable(name);
        }

        /// <summary>
        /// The column is qualified with this table's name, so Field("Id") on table "Users" prints
        /// as Users.Id.
        /// </summary>
        public SqlField Field(string column)
        {
            return SqlField.Get(Name, column);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A column, written table.column when the table is given.
    /// </summary>
    public class SqlField
    {
        private SqlField(string table, string column)
        {
            Table = table;
            Column = column;
        }

        /// <summary>
        /// With no table, ToString prints just "*".
        /// </summary>
        public static SqlField All { get; } = new SqlField(null, "*");

        public string Table { get; }

        public string Column { get; }

        public static SqlField Get(string column)
        {
            return new SqlField(null, column);
        }

        public static SqlField Get(string table, string column)
        {
            return new SqlField(table, column);
        }

        public override string ToString()
        {
            // A null or empty table leaves the column bare: Get("Id") gives "Id", while
            // Get("Users", "Id") gives "Users.Id".
            return string.IsNullOrEmpty(Table) ? Column : Table + "." + Column;
        }
    }

    public class SqlJoinCondition : ISqlCondition
    {
        private readonly string m_Text;

        private SqlJoinCondition(string text)
        {
            m_Text = text;
        }

        /// <summary>
        /// Both sides render through SqlField.ToString, e.g. "Users.RoleId = Roles.Id".
        /// </summary>
        public static SqlJoinCondition Equals(SqlField left, SqlField right)
        {
            return new SqlJoinCondition(left + " = " + right);
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    public class SqlOrderBy
    {
        private readonly string m_Text;

        private SqlOrderBy(string text)
        {
            m_Text = text;
        }

        /// <summary>
        /// Appends " DESC" to the column text as given, so "Name" becomes "Name DESC".
        /// </summary>
        public static SqlOrderBy Decending(string column)
        {
            return new SqlOrderBy(column + " DESC");
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    public interface ISqlQuery
    {
        string ToString();
    }

    /// <summary>
    /// A finished SELECT statement; built with SqlQuery.Select(table)...Query.
    /// </summary>
    public sealed class SqlQuery : ISqlQuery
    {
        private readonly string m_Text;

        internal SqlQuery(string text)
        {
            m_Text = text;
        }

        public static SqlSelectQueryCreator Select(ISqlTable table)
        {
            return new SqlSelectQueryCreator(table.Name);
        }

        public static SqlSelectQueryCreator Select(string table)
        {
            return new SqlSelectQueryCreator(table);
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    /// <summary>
    /// Collects the parts of one SELECT; each method changes this instance and returns it, so later
    /// calls add to or replace what earlier ones set.
    /// </summary>
    public class SqlSelectQueryCreator
    {
        private readonly string m_Table;
        private readonly List<string> m_Fields = new List<string>();
        private readonly List<string> m_Joins = new List<string>();
        private readonly List<string> m_OrderBy = new List<string>();
        private bool m_Distinct;
        private string m_Where;

        internal SqlSelectQueryCreator(string table)
        {
            m_Table = table;
        }

        public SqlSelectQueryCreator Distinct(bool distinct = true)
        {
            m_Distinct = distinct;
            return this;
        }

        public SqlSelectQueryCreator Fields(params SqlField[] fields)
        {
            // Fields from repeated calls accumulate in call order, and duplicates are kept.
            m_Fields.AddRange(fields.Select(f => f.ToString()));
            return this;
        }

        public SqlSelectQueryCreator Fields(params string[] fields)
        {
            m_Fields.AddRange(fields);
            return this;
        }

        public SqlSelectQueryCreator InnerJoin(ISqlTable table, SqlJoinCondition condition)
        {
            // The leading space lets each join follow the table name directly; several joins
            // appear in call order.
            m_Joins.Add(" INNER JOIN " + table.Name + " ON " + condition);
            return this;
        }

        public SqlSelectQueryCreator Where(ISqlCondition condition)
        {
            // Each call replaces the previous condition; null clears it, so no WHERE clause is
            // written.
            m_Where = condition?.ToString();
            return this;
        }

        public SqlSelectQueryCreator OrderBy(params SqlOrderBy[] orderBy)
        {
            m_OrderBy.AddRange(orderBy.Select(o => o.ToString()));
            return this;
        }

        /// <summary>
        /// Reads the current state without changing it, so reading it twice gives the same text.
        /// Example: Select("Users").Distinct().Fields(SqlField.Get("Users",
        /// "Id")).OrderBy(SqlOrderBy.Decending("Name")) gives "SELECT DISTINCT Users.Id FROM Users
        /// ORDER BY Name DESC".
        /// </summary>
        public ISqlQuery Query
        {
            get
            {
                var sb = new StringBuilder("SELECT ");
                if (m_Distinct)
                {
                    sb.Append("DISTINCT ");
                }

                // With no fields added, every column is selected.
                sb.Append(m_Fields.Count == 0 ? "*" : string.Join(", ", m_Fields));
                sb.Append(" FROM ").Append(m_Table);
                m_Joins.ForEach(j => sb.Append(j));
                // A condition whose text is empty or only white space is left out.
                if (!string.IsNullOrWhiteSpace(m_Where))
                {
                    sb.Append(" WHERE ").Append(m_Where);
                }

                if (m_OrderBy.Count > 0)
                {
                    sb.Append(" ORDER BY ").Append(string.Join(", ", m_OrderBy));
                }

                return new SqlQuery(sb.ToString());
            }
        }
    }
}
