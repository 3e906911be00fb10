using System.Collections.Generic;
using System.Data;
using Syvoto.General.Management.SqlServer;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
  /// <summary>
  /// Schema changes are addressed by DatabaseType, so callers never hold a connection or SMO
  /// object. Apart from SetAutoGrowth and the Existing checks, members return void, so failures can
  /// surface only as exceptions. Most changes come in both a params array form and an IEnumerable
  /// form.
  /// </summary>
  public interface ISchemaManipulator
  {
    #region General Properties
    /// <summary>
    /// Sets the auto growth setting for files and log files in the supplied <paramref name="dbType"/> database.
    /// </summary>
    /// <param name="growthType">How this type will grow.</param>
    /// <param name="growth">How many percent/MB it will grow every time.</param>
    bool SetAutoGrowth(DatabaseType dbType, ULFileGrowthType growthType, double growth);

    #endregion

    #region Tables
    /// <summary>Creates a table in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType"> The database to create the table in.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <param name="columnSetups">The columns to create the table with.</param>
    /// <seealso cref="ColumnSetup"/>
    void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups);

    /// <summary>Creates a table in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType"> The database to create the table in.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <param name="columnSetups">The columns to create the table with.</param>
    /// <param name="indexSetup">The indexSetup to create the table with.</param>
    /// <remarks>This method will first create the table, then add the indexes.</remarks>
    /// <seealso cref="ColumnSetup"/>
    /// <seealso cref="IndexSetup"/>
    void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup);

    /// <summary>Creates a table in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to create the table in.</param>
    /// <param name="tableName">The name of the table to create.</param>
    /// <param name="columnSetups">The columns to create the table with.</param>
    /// <param name="indexSetup">The indexSetup to create the table with.</param>
    /// <param name="foreignKeySetup">The foreignkeySetup to create the table with.</param>
    /// <remarks>This method will first create the table, then add the indexes, and then the foreignkey.</remarks> 
    /// <seealso cref="ColumnSetup"/>
    /// <seealso cref="IndexSetup"/>
    /// <seealso cref="ForeignKeySetup"/>
    void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, ForeignKeySetup foreignKeySetup);

    /// <summary>Creates a table in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to create the table in.</param>
    /// <param name="tableName">The name of the table to create.</param>
    /// <param name="columnSetups">The columns to create the table with.</param>
    /// <param name="indexSetup">The indexSetup to create the table with.</param>
    /// <param name="foreignKeySetups">The foreignkeySetup to create the table with.</param>
    /// <remarks>This method will first create the table, then add the indexes, and then the foreignkey.</remarks> 
    /// <seealso cref="ColumnSetup"/>
    /// <seealso cref="IndexSetup"/>
    /// <seealso cref="ForeignKeySetup"/>
    void CreateTable(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, IEnumerable<ForeignKeySetup> foreignKeySetups);

    /// <summary>Renames a table in the supplied <paramref name="dbType"/> database. And all it's constraints.</summary>
    /// <param name="dbType">The database to change the name in.</param>
    /// <param name="oldName">The tables name to be changed.</param>
    /// <param name="newName">The tables new name.</param>
    void RenameTable(DatabaseType dbType, string oldName, string newName);

    /// <summary>Drops a table in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to drop the table in.</param>
    /// <param name="tableName">The name of the table to drop.</param>
    void DropTable(DatabaseType dbType, string tableName);

    /// <summary>Checks if the supplied <paramref name="tableName"/> exists in the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to check in.</param>
    /// <param name="tableName">The name of the table to know if exists.</param>
    bool ExistingTable(DatabaseType dbType, string tableName);

    #endregion

    #region Columns
    /// <summary>Checks if the supplied <paramref name="columnName"/> exists in the supplied <paramref name="dbType"/> database and the supplied <paramref name="tableName"/>.</summary>
    /// <param name="dbType">The database to check in.</param>
    /// <param name="tableName">The name of the table to check in.</param>
    /// <param name="columnName">The name of the column to check if exists.</param>
    bool ExistingColumn(DatabaseType dbType, string tableName, string columnName);

    /// <summary>Add column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to add the table in.</param>
    /// <param name="tableName">The name of the table to add the column(s) to.</param>
    /// <param name="columnSetups">The column setup(s) to add to the table.</param>
    void AddColumns(DatabaseType dbType, string tableName, params ColumnSetup[] columnSetups);

    /// <summary>Add column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to add the table in.</param>
    /// <param name="tableName">The name of the table to add the column(s) to.</param>
    /// <param name="columnSetups">The column setup(s) to add to the table.</param>
    void AddColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnSetup> columnSetups);

    /// <summary>Rename column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to rename the column(s) in.</param>
    /// <param name="tableName">The name of the table to rename the column(s) in.</param>
    /// <param name="columnRenaming">Source column name and the new column name.</param>
    void RenameColumns(DatabaseType dbType, string tableName, params ColumnRenaming[] columnRenaming);

    /// <summary>Rename column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to rename the column(s) in.</param>
    /// <param name="tableName">The name of the table to rename the column(s) in.</param>
    /// <param name="columnsRenaming">Source column name and the new column name.</param>
    void RenameColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnRenaming> columnsRenaming);

    /// <summary>Drop column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to drop the column in.</param>
    /// <param name="tableName">The name of the table to search for.</param>
    /// <param name="columnName">The name of the column to drop.</param>
    void DropColumns(DatabaseType dbType, string tableName, params string[] columnName);

    /// <summary>Drop column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to drop the column in.</param>
    /// <param name="tableName">The name of the table to search for.</param>
    /// <param name="columnNames">The names of the columns to drop.</param>
    void DropColumns(DatabaseType dbType, string tableName, IEnumerable<string> columnNames);

    /// <summary>Changes the width (maxlength) of the supplied <paramref name="columnName"/> to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to change the column in.</param>
    /// <param name="tableName">The name of the table to search for.</param>
    /// <param name="columnName">The name of the column to change the width of.</param>
    void ChangeColumnWidth(DatabaseType dbType, string tableName, string columnName);

    /// <summary>Changes the data type of the supplied column to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to act apon.</param>
    /// <param name="columnName">The name of the column to change the data type.</param>
    /// <param name="columnDataType">The data type to change to.</param>
    void AlterAllColumnsDataType(DatabaseType dbType, string columnName, ULDataType columnDataType);

    /// <summary>Changes column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to change the column in.</param>
    /// <param name="tableName">The name of the table to change the column(s) in.</param>
    void AlterColumns(DatabaseType dbType, string tableName, params ColumnAlter[] columnAlters);

    /// <summary>Changes column(s) to the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to change the column in.</param>
    /// <param name="tableName">The name of the table to change the column(s) in.</param>
    void AlterColumns(DatabaseType dbType, string tableName, IEnumerable<ColumnAlter> columnAlters);


    #endregion

    #region Indexes

    /// <summary>
    /// Check before AddIndexes or DropIndexes so an upgrade step can run again against a database
    /// that already holds the change.
    /// </summary>
    bool ExistingIndex(DatabaseType dbType, string tableName, string indexName);

    /// <summary>
    /// SchemaManipulationDefinitions holds the IX_ and UX_ name formats; "IX_{0}" with "Card" gives
    /// "IX_Card".
    /// </summary>
    void AddIndexes(DatabaseType dbType, string tableName, params IndexSetup[] indexSetups);
    void AddIndexes(DatabaseType dbType, string tableName, IEnumerable<IndexSetup> indexSetups);

    /// <summary>
    /// The table name is needed because SQL Server index names are unique only within their table.
    /// </summary>
    void RenameIndex(DatabaseType dbType, string tableName, string oldName, string newName);

    /// <summary>
    /// SQL Server refuses to drop a unique index that a foreign key references, so drop that
    /// foreign key first.
    /// </summary>
    void DropIndexes(DatabaseType dbType, string tableName, params string[] indexNames);
    void DropIndexes(DatabaseType dbType, string tableName, IEnumerable<string> indexNames);

    #endregion

    #region Keys
    /// <summary>
    /// A table holds at most one primary key, so any existing one must be dropped before adding
    /// another. PrimaryKeyFormat gives names such as "PK_Card".
    /// </summary>
    void AddPrimaryKey(DatabaseType dbType, string tableName, PrimaryKeySetup primaryKeySetup);
    /// <summary>
    /// Only the table name is needed, as a table has at most one primary key. Foreign keys that
    /// reference it must be dropped first, or SQL Server rejects the drop.
    /// </summary>
    void DropPrimaryKey(DatabaseType dbType, string tableName);

    /// <summary>
    /// In SQL Server, constraint names are unique per schema, not per table, so one name cannot be
    /// reused on a second table.
    /// </summary>
    bool ExistingForeignKey(DatabaseType dbType, string tableName, string foreignKeyName);
    /// <summary>
    /// The referenced table and its primary or unique key must exist before a foreign key can point
    /// at it, so create tables in dependency order.
    /// </summary>
    void AddForeignKeys(DatabaseType dbType, string tableName, params ForeignKeySetup[] foreignKeySetups);
    void AddForeignKeys(DatabaseType dbType, string tableName, IEnumerable<ForeignKeySetup> foreignKeySetups);

    /// <summary>
    /// Renames one constraint; the tables it links are left unchanged.
    /// </summary>
    void RenameForeignKey(DatabaseType dbType, string tableName, string oldName, string newName);

    /// <summary>
    /// Drop foreign keys before dropping or altering the columns and keys they use, because SQL
    /// Server blocks those changes while the constraint exists.
    /// </summary>
    void DropForeignKeys(DatabaseType dbType, string tableName, params string[] foreignKeyNames); 
    void DropForeignKeys(DatabaseType dbType, string tableName, IEnumerable<string> foreignKeyNames);
    #endregion

    #region Other
    /// <summary>Executes a script on the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to execute the <paramref name="sqlString"/> on.</param>
    /// <param name="sqlString">The string to execute.</param>
    void ExecuteNonQuery(DatabaseType dbType, string sqlString);

    /// <summary>Executes a script on the supplied <paramref name="dbType"/> database.</summary>
    /// <param name="dbType">The database to execute the <paramref name="sqlString"/> on.</param>
    /// <param name="sqlString">The string to execute.</param>
    DataSet ExecuteWithResults(DatabaseType dbType, string sqlString);
    #endregion

  }
}
