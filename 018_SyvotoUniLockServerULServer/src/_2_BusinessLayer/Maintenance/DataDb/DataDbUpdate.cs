/*
 * Schema updates for the Data database derive from this base, which sets DatabaseType to Data so
 * that every SchemaManipulator call made here or in a subclass targets that database. Its
 * constructors pass revision, transaction-scope and transaction-timeout options unchanged to
 * DatabaseUpdate. Subclasses override Execute and may use two shared helpers: one builds a
 * settings element table linked to OperatorSettings, and the other adds a unique GUID column only
 * when it is absent.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

internal abstract class DataDbUpdate : DatabaseUpdate
{
    protected DataDbUpdate()
    {
    }

    protected DataDbUpdate(DateTime revision)
        : base(revision)
    {
    }

    protected DataDbUpdate(bool useTransactionScope)
        : base(useTransactionScope)
    {
    }

    protected DataDbUpdate(DateTime revision, bool useTransactionScope)
        : base(revision, useTransactionScope)
    {
    }

    protected DataDbUpdate(TimeSpan transactionTimeout)
        : base(transactionTimeout)
    {
    }

    protected DataDbUpdate(DateTime revision, TimeSpan transactionTimeout)
        : base(revision, transactionTimeout)
    {
    }

    /// <summary>
    /// Each helper below and each subclass Execute passes this value to SchemaManipulator, so all
    /// of their changes go to the Data database.
    /// </summary>
    public override DatabaseType DatabaseType => DatabaseType.Data;

    /// <summary>
    /// The steps run in a fixed order because the primary key and foreign key need the table to
    /// exist first. The composite key allows one Value per settings id, object name and value name,
    /// and dataType sets only the type of the Value column.
    /// </summary>
    protected void CreateUserSettingsElementsTable(ULDataType dataType, string tableName)
    {
        List<ColumnSetup> columnSetups = new()
        {
            new ColumnSetup("OperatorSettingsId", ULDataType.BigInt, false, false),
            new ColumnSetup("ObjectName", ULDataType.NVarChar(50), false, false),
            new ColumnSetup("ValueName", ULDataType.NVarChar(50), false, false),
            new ColumnSetup("Value", dataType, false, false)
        };
        SchemaManipulator.CreateTable(DatabaseType, tableName, columnSetups);

        PrimaryKeySetup primaryKeySetup = new(PrimaryKeySetup.GetDefaultName(tableName), new List<string>
        {
            "OperatorSettingsId",
            "ObjectName",
            "ValueName"
        });
        SchemaManipulator.AddPrimaryKey(DatabaseType, tableName, primaryKeySetup);

        // Links OperatorSettingsId to OperatorSettings.Id with both foreign key actions set to
        // Cascade, so element rows follow changes to their parent settings row.
        ForeignKeySetup foreignKey = new(
            ULForeignKeyAction.Cascade,
            ULForeignKeyAction.Cascade,
            ForeignKeySetup.GetDefaultName(tableName, "OperatorSettings"),
            "OperatorSettingsId",
            "OperatorSettings",
            "Id");

        SchemaManipulator.AddForeignKeys(DatabaseType, tableName, foreignKey);
    }

    /// <summary>
    /// The existence check makes a repeated run a no-op. The unique index is added only in the same
    /// run that adds the column, so a column that already exists gets no new index here.
    /// </summary>
    protected void AddGuidUniqueIdentifierToTable(string tableName, string columnName = "Guid")
    {
        var guidExists = SchemaManipulator.ExistingColumn(DatabaseType, tableName, columnName);

        if (!guidExists)
        {
            //This column need a default value to bypass the "not allow null" restriction
            ColumnSetup columnGuid = new(columnName, ULDataType.UniqueIdentifier, false, false,
                "NEWID()");
            SchemaManipulator.AddColumns(DatabaseType, tableName, columnGuid);

            // The unique index can be built because the NEWID() default has just given each
            // existing row a distinct value.
            IndexSetup indexSetup = new(
                IndexSetup.GetDefaultName(tableName, columnName),
                ULIndexKeyType.Unique,
                new List<string> { columnName });
            SchemaManipulator.AddIndexes(DatabaseType, tableName, indexSetup);
        }
    }
}
