/*
 * Carries out schema changes and queries on a SQL Server database chosen by DatabaseType. Each
 * public method wraps its work in a delegate and passes it down a chain. DoTableAction looks up
 * the table, DoDatabaseAction opens the database, and the DoServerAction overloads read the
 * instance name from settings, connect, and check that the database exists. Work on tables,
 * columns, indexes and keys goes to the ISchemaManipulatorSmo held in a field, while file growth
 * goes through the SQLDatabase wrapper. When any step of the chain finds nothing, the delegate is
 * skipped and default(TResult) comes back, so void methods do nothing and queries yield false or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Syvoto.General.Management.SqlServer;
using Syvoto.SharedLibrary.Configuration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Keeps no connection between calls: each public method opens and closes its own, so calls
    /// don't depend on one another's order.
    /// </summary>
    public class SchemaManipulatorMssql : SchemaManipulatorBase, ISchemaManipulator
    {
        #region Construction

        public SchemaManipulatorMssql()
        {
            // The "DataInstance" entry of these settings names the server instance. DoServerAction
            // reads it on every call rather than caching it.
            m_RegistrySettings = new RegistrySettings("Syvoto", "UniLock\\2.0");
            // One SMO helper serves every method; this class only hands it an open Database or
            // Table.
            m_SchemaManipulatorSmo = new SchemaManipulatorSmo();
        }

        #endregion

        #region Public

        /// <summary>
        /// The compiler picks the DoDatabaseAction overload whose parameter type the lambda body
        /// compiles against, here the SQLDatabase wrapper rather than SMO. Returns false when the
        /// setting, server or database is missing.
        /// </summary>
        public bool SetAutoGrowth(DatabaseType dbType, ULFileGrowthType growthType, double growth)
        {
            return DoDatabaseAction(dbType, sqlDatabase => 
                sqlDatabase.SetMasterFilesGrowthMode(SQLFactory.ConvertFileGrowthType(growthType), growth));
        }

        /// <summary>
        /// Yields false both when the table is absent and when the server or database can't be
        /// reached; the caller can't tell these apart.
        /// </summary>
        public bool ExistingTable(DatabaseType dbType, string tableName)
        {
            return DoDatabaseAction(dbType, smoDatabase => smoDatabase.Tables.Contains(tableName));
        }

        /// <summary>
        /// Creates the table with no index and no foreign keys: null goes in for the index, and the
        /// next overload adds an empty foreign-key list.
        /// </summary>
        public void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups)
        {
            CreateTable(dbType, tableName, columnSetups, null);
        }

        public void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup)
        {
            CreateTable(dbType, tableName, columnSetups, indexSetup, new List<ForeignKeySetup>());
        }

        /// <summary>
        /// Wraps the single foreign key in a one-item list so every overload ends in the list
        /// version.
        /// </summary>
        public void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, ForeignKeySetup foreignKeySetup)
        {
            CreateTable(dbType, tableName, columnSetups, indexSetup, new List<ForeignKeySetup> { foreignKeySetup });
        }

        public void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, IEnumerable<ForeignKeySetup> foreignKeySetups)
        {
            // The true returned here only satisfies the Func signature and is discarded. If the
            // database isn't found, the table is silently not created.
            DoDatabaseAction(dbType, smoDatabase =>
            {
                m_SchemaManipulatorSmo.CreateTable(smoDatabase, tableName, columnSetups, indexSetup, foreignKeySetups);
                return true;
            });
        }

        public void RenameTable(DatabaseType dbType, string oldName, string newName)
        {
            DoDatabaseAction(dbType, smoDatabase =>
            {
                m_SchemaManipulatorSmo.RenameTable(smoDatabase, oldName, newName);
                return true;
            });
        }

        public void DropTable(DatabaseType dbType, string tableName)
        {
            // The null check lives inside the delegate because DoTableAction gets allowNew false,
            // so a missing table arrives as null and dropping it does nothing.
            bool TableAction(Table table)
            {
                table?.Drop();
                return true;
            }

            DoTableAction(dbType, tableName, false, TableAction);
        }

        public bool ExistingColumn(DatabaseType dbType, string tableName, string columnName)
        {
            // A missing table comes through as null, so the && short-circuit makes the answer
            // false instead of reading Columns on null.
            return DoTableAction(dbType, tableName, false, smoTable => smoTable != null && smoTable.Columns.Contains(columnName));
        }

        public void AddColumns(DatabaseType dbType, string tableName, params ColumnSetup[] columnSetups)
        {
            // Copies the params array into a list and forwards to the IEnumerable overload; every
            // params overload below follows the same pattern.
            AddColumns(dbType, tableName, columnSetups.ToList());
        }

        public void AddColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.AddColumns(smoTable, true, columnSetups);
                return true;
            });
        }

        public void RenameColumns(DatabaseType dbType, string tableName, params ColumnRenaming[] columnRenaming)
        {
            RenameColumns(dbType, tableName, columnRenaming.ToList());
        }

        public void RenameColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnRenaming> columnsRenaming)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.RenameColumns(smoTable, true, columnsRenaming);
                return true;
            });
        }

        public void DropColumns(DatabaseType dbType, string tableName, params string[] columnNames)
        {
            DropColumns(dbType, tableName, columnNames.ToList());
        }

        public void DropColumns(DatabaseType dbType, string tableName, IEnumerable<string> columnNames)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.DropColumns(smoTable, true, columnNames);
                return true;
            });
        }

        public void AlterColumns(DatabaseType dbType, string tableName, params ColumnAlter[] columnAlters)
        {
            AlterColumns(dbType, tableName, columnAlters.ToList());
        }

        public void AlterColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnAlter> columnAlters)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.AlterColumns(smoTable, true, columnAlters);
                return true;
            });
        }

        public void ChangeColumnWidth(DatabaseType dbType, string tableName, string columnName)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                var column = smoTable.Columns[columnName];
                // A column that doesn't exist is left untouched, and the call still completes
                // normally.
                if (column == null)
                    return true;

                // The type is always set to nvarchar(50), whatever the column held before; Alter
                // then sends the change to the server.
                column.DataType = new DataType(SqlDataType.NVarChar, 50);
                column.Alter();
                return true;
            });
        }

        public void AlterAllColumnsDataType(DatabaseType dbType, string columnName, ULDataType columnDataType)
        {
            DoDatabaseAction(dbType, smoDatabase =>
            {
                // Converted once before the loop; if the type has no SMO equivalent the result is
                // null and no table is touched.
                var smoDataType = m_SchemaManipulatorSmo.ConvertDataType(columnDataType);
                if (smoDataType != null)
                    foreach (Table table in smoDatabase.Tables)
                    {
                        var column = table.Columns[columnName];
                        if (column != null)
                        {
                            column.DataType = smoDataType;
                            column.Alter();
                        }
                    }
                return true;
            });
        }

        public bool ExistingIndex(DatabaseType dbType, string tableName, string indexName)
        {
            // A missing table reaches the helper as null.
            return DoTableAction(dbType, tableName, false, smoTable => m_SchemaManipulatorSmo.ExistingIndex(smoTable, indexName));
        }

        public void AddIndexes(DatabaseType dbType, string tableName, params IndexSetup[] indexSetups)
        {
            AddIndexes(dbType, tableName, indexSetups.ToList());
        }

        public void AddIndexes(DatabaseType dbType, string tableName, IEnumerable<IndexSetup> indexSetups)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.AddIndexes(smoTable, true, indexSetups);
                return true;
            });
        }

        public void RenameIndex(DatabaseType dbType, string tableName, string oldName, string newName)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.RenameIndex(smoTable, oldName, newName);
                return true;
            });
        }

        public void DropIndexes(DatabaseType dbType, string tableName, params string[] indexNames)
        {
            DropIndexes(dbType, tableName, indexNames.ToList());
        }

        public void DropIndexes(DatabaseType dbType, string tableName, IEnumerable<string> indexNames)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.DropIndexes(smoTable, true, indexNames);
                return true;
            });
        }

        public void AddPrimaryKey(DatabaseType dbType, string tableName, PrimaryKeySetup primaryKeySetup)
        {
            // A PrimaryKeySetup goes in where an IndexSetup is expected, so primary keys take the
            // same path as AddIndexes.
            AddIndexes(dbType, tableName, primaryKeySetup);
        }

        public void DropPrimaryKey(DatabaseType dbType, string tableName)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.DropPrimaryKey(smoTable, true);
                return true;
            });
        }

        public bool ExistingForeignKey(DatabaseType dbType, string tableName, string foreignKeyName)
        {
            return DoTableAction(dbType, tableName, false, smoTable => m_SchemaManipulatorSmo.ExistingForeignKey(smoTable, foreignKeyName));
        }

        public void AddForeignKeys(DatabaseType dbType, string tableName, params ForeignKeySetup[] foreignKeySetups)
        {
            AddForeignKeys(dbType, tableName, foreignKeySetups.ToList());
        }

        public void AddForeignKeys(DatabaseType dbType, string tableName, IEnumerable<ForeignKeySetup> foreignKeySetups)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.AddForeignKeys(smoTable, true, foreignKeySetups);
                return true;
            });
        }

        public void RenameForeignKey(DatabaseType dbType, string tableName, string oldName, string newName)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.RenameForeignKey(smoTable, oldName, newName);
                return true;
            });
        }

        public void DropForeignKeys(DatabaseType dbType, string tableName, params string[] foreignKeyNames)
        {
            DropForeignKeys(dbType, tableName, foreignKeyNames.ToList());
        }

        public void DropForeignKeys(DatabaseType dbType, string tableName, IEnumerable<string> foreignKeyNames)
        {
            DoTableAction(dbType, tableName, false, smoTable =>
            {
                m_SchemaManipulatorSmo.DropForeignKeys(smoTable, true, foreignKeyNames);
                return true;
            });
        }

        /// <summary>
        /// The SQL text runs unchanged against the SMO database; nothing runs when the server or
        /// database can't be found.
        /// </summary>
        public void ExecuteNonQuery(DatabaseType dbType, string sqlString)
        {
            DoDatabaseAction(dbType, smoDatabase =>
            {
                smoDatabase.ExecuteNonQuery(sqlString);
                return true;
            });
        }

        public DataSet ExecuteWithResults(DatabaseType dbType, string sqlString)
        {
            // Returns null, the default for DataSet, if the setting, server or database is
            // missing.
            return DoDatabaseAction(dbType, smoDatabase => smoDatabase.ExecuteWithResults(sqlString));
        }

        #endregion

        #region Privates

        /// <summary>
        /// Returns the existing table. Otherwise returns either a new in-memory SMO Table, which
        /// SMO doesn't create on the server until Create is called, or null. Every caller in this
        /// class passes allowNew false.
        /// </summary>
        private static Table FindTable(Database smoDatabase, string tableName, bool allowNew)
        {
            if (smoDatabase.Tables.Contains(tableName))
                return smoDatabase.Tables[tableName];

            return allowNew ? new Table(smoDatabase, tableName) : null;
        }

        /// <summary>
        /// Resolves the table inside the SMO database opened by DoDatabaseAction and hands it to
        /// the action, possibly as null.
        /// </summary>
        private TResult DoTableAction<TResult>(DatabaseType dbType, string tableName, bool allowNew, Func<Table, TResult> tableAction)
        {
            return DoDatabaseAction(dbType, smoDatabase =>
            {
                var smoTable = FindTable(smoDatabase, tableName, allowNew);
                return tableAction(smoTable);
            });
        }

        /// <summary>
        /// SMO path: after the server and database checks, opens a second connection, this one
        /// through SMO, to the same instance. Refresh brings the database collection up to date
        /// before the lookup by name. If the name isn't in the collection, the action is skipped
        /// and default(TResult) is returned.
        /// </summary>
        private TResult DoDatabaseAction<TResult>(DatabaseType dbType, Func<Database, TResult> databaseAction)
        {
            return DoServerAction(dbType, (sqlServer, serverInstance, databaseName) =>
            {
                ServerConnection serverConnection = null;
                try
                {
                    serverConnection = new ServerConnection(serverInstance);
                    var smoServer = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);
                    smoServer.Databases.Refresh();
                    var smoDatabase = smoServer.Databases[databaseName];
                    if (smoDatabase != null)
                        return databaseAction(smoDatabase);
                }
                finally
                {
                    // Runs whether the action returns or throws, so the SMO connection never
                    // outlives the call.
                    serverConnection?.Disconnect();
                }
                return default(TResult);
            });
        }

        /// <summary>
        /// Wrapper path: works through the SQLServer connection already open in DoServerAction and
        /// opens no SMO connection.
        /// </summary>
        private TResult DoDatabaseAction<TResult>(DatabaseType dbType, Func<SQLDatabase, TResult> databaseAction)
        {
            return DoServerAction(dbType, (sqlServer, serverInstance, databaseName) =>
            {
                var database = sqlServer.GetDatabase(databaseName);
                if (database != null)
                    return databaseAction(database);
                return default(TResult);
            });
        }

        /// <summary>
        /// Checks existence under the name from GetDatabaseSysName but hands the action the name
        /// from GetDatabaseName; both are derived from dbType. If the database is absent,
        /// default(TResult) is returned.
        /// </summary>
        private TResult DoServerAction<TResult>(DatabaseType dbType, Func<SQLServer, string, string, TResult> serverAction)
        {
            return DoServerAction((sqlServer, serverInstance) =>
            {
                if (sqlServer.DatabaseExists(GetDatabaseSysName(dbType)))
                    return serverAction(sqlServer, serverInstance, GetDatabaseName(dbType));
                return default(TResult);
            });
        }

        /// <summary>
        /// Root of the chain. A missing or empty DataInstance setting, or a null from
        /// SQLServer.Connect, returns default(TResult) without running the action. The using block
        /// disposes the connection once the action returns or throws.
        /// </summary>
        private TResult DoServerAction<TResult>(Func<SQLServer, string, TResult> serverAction)
        {
            var result = default(TResult);
            var dataInstance = m_RegistrySettings["DataInstance"];
            if (!string.IsNullOrEmpty(dataInstance))
                using (var sqlServer = SQLServer.Connect(dataInstance))
                {
                    if (sqlServer != null)
                        result = serverAction(sqlServer, dataInstance);
                }
            return result;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Source of the "DataInstance" setting that names the server instance.
        /// </summary>
        private readonly RegistrySettings m_RegistrySettings;
        /// <summary>
        /// Performs the SMO work on whatever Database or Table the chain provides.
        /// </summary>
        private readonly ISchemaManipulatorSmo m_SchemaManipulatorSmo;

        #endregion
    }
}
