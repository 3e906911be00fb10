/*
 * Schema operations expressed against SQL Server Management Objects (SMO). Conversion helpers turn
 * the library's ULForeignKeyAction, ULIndexKeyType and ULDataType into SMO enums and types. The
 * remaining methods create, rename, add, drop and check tables, columns, indexes and keys on a
 * given SMO Database or Table. Most table-level operations come as a pair: a params-array overload
 * and an IEnumerable overload. Each change takes a bool alter flag; in SMO, changes to an existing
 * Table reach the server only when its Alter method is called.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
  public interface ISchemaManipulatorSmo
  {
    /// <summary>
    /// ULForeignKeyAction aliases share values with the main members, so CascadeDelete, CASCADE and
    /// ForeignKeyCascade all arrive here as Cascade, and Restrict or DoNothing arrive as NoAction.
    /// </summary>
    ForeignKeyAction ConvertForeignKeyAction(ULForeignKeyAction foreignKeyAction);
    /// <summary>
    /// Aliases such as Clustered, NonUnique or Asc share the value of None, so they reach this
    /// conversion exactly like a plain index, while PrimaryKey arrives as DriPrimaryKey.
    /// </summary>
    IndexKeyType ConvertIndexKeyType(ULIndexKeyType indexKeyType);
    DataType ConvertDataType(ULDataType dataType);

    bool ExistingTable(Database smoDatabase, string tableName);
    /// <summary>
    /// Every CreateTable overload returns the SMO Table, so callers can pass it on to the column,
    /// index and key methods below.
    /// </summary>
    Table CreateTable(Database smoDatabase, string tableName, IEnumerable<ColumnSetup> columnSetups);
    Table CreateTable(Database smoDatabase, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup);
    Table CreateTable(Database smoDatabase, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, ForeignKeySetup foreignKeySetup);
    Table CreateTable(Database smoDatabase, string tableName, IEnumerable<ColumnSetup> columnSetups, IndexSetup indexSetup, IEnumerable<ForeignKeySetup> foreignKeySetups);

    void RenameTable(Database smoDatabase, string oldName, string newName);



    void AddColumns(Table smoTable, bool alter, params ColumnSetup[] columnSetups);
    void AddColumns(Table smoTable, bool alter, IEnumerable<ColumnSetup> columnSetups);


    void RenameColumns(Table smoTable, bool alter, params ColumnRenaming[] columnRenaming);
    void RenameColumns(Table smoTable, bool alter, IEnumerable<ColumnRenaming> columnsRenaming);


    void DropColumns(Table smoTable, bool alter, params string[] columnNames);
    void DropColumns(Table smoTable, bool alter, IEnumerable<string> columnNames);

    void AlterColumns(Table smoTable, bool alter, params ColumnAlter[] columnsAlters);
    void AlterColumns(Table smoTable, bool alter, IEnumerable<ColumnAlter> columnsAlters);


    /// <summary>
    /// ExistingIndex, RenameIndex, ExistingForeignKey and RenameForeignKey take no alter flag,
    /// unlike the add and drop methods.
    /// </summary>
    bool ExistingIndex(Table smoTable, string indexName);

    void AddIndexes(Table smoTable, bool alter, params IndexSetup[] indexSetups);
    void AddIndexes(Table smoTable, bool alter, IEnumerable<IndexSetup> indexSetups);

    void RenameIndex(Table smoTable, string oldName, string newName);

    void DropIndexes(Table smoTable, bool alter, params string[] indexNames);
    void DropIndexes(Table smoTable, bool alter, IEnumerable<string> indexNames);

    void AddPrimaryKey(Table smoTable, bool alter, PrimaryKeySetup primaryKeySetup);
    void DropPrimaryKey(Table smoTable, bool alter);

    bool ExistingForeignKey(Table smoTable, string foreignKeyName);
    void AddForeignKeys(Table smoTable, bool alter, params ForeignKeySetup[] foreignKeySetups);
    void AddForeignKeys(Table smoTable, bool alter, IEnumerable<ForeignKeySetup> foreignKeySetups);

    void RenameForeignKey(Table smoTable, string oldName, string newName);

    void DropForeignKeys(Table smoTable, bool alter, params string[] foreignKeyNames);
    void DropForeignKeys(Table smoTable, bool alter, IEnumerable<string> foreignKeyNames);

  }
}
