/*
 * Builds T-SQL text for schema changes. ScriptFactory.AddColumn emits a guarded ALTER TABLE, and
 * Column only keeps the table name it was given.
 */
using System;
using System.Data;
using System.Text;

using Microsoft.SqlServer.Management.Smo;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.General.Management.SqlServer.Exceptions;
using Syvoto.General.Management.SqlServer.Security;

namespace Syvoto.General.Management.SqlServer.Maintenance
{
    public class Column
    {
        private string m_strTable;
        public Column(string Table)
        {
            m_strTable = Table;
        }
        public void Add(string ColumnName, SqlDbType Type)
        {
        }
    }
    public class ScriptFactory
    {
        /// <summary>
        /// For table Orders, column Note and SqlDbType.Int, the script adds 'Note int' only when
        /// INFORMATION_SCHEMA shows no such column, so a second run changes nothing. The column
        /// type is written as the lowercased enum name with no length.
        /// </summary>
        public static StringBuilder AddColumn(string Table, string Name, SqlDbType DbType)
        {
            var sb = new StringBuilder();
            // The format call fills in the table and column names.
            sb.AppendFormat("if not exists ( select * from INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '{0}' AND COLUMN_NAME = '{1}' ) ", new object[] { Table, Name });
            sb.AppendLine("begin");
            sb.AppendLine("alter table " + Table);
            sb.AppendLine("add " + Name + " " + DbType.ToString().ToLower());
            sb.AppendLine("end");
            return sb;
        }
    }
}
