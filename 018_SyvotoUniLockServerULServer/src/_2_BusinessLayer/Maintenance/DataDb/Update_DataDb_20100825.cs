/*
 * Creates the DatabaseBackupSettings table in the Data database with six columns and a primary key
 * on OID. OID and ManualBackupFolderIsDefault use the four-argument ColumnSetup with both flags
 * false, while the other columns use the two-argument form.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20100825 : DataDbUpdate
{
    public override void Execute()
    {
        List<ColumnSetup> columnSetups = new()
        {
            new ColumnSetup("OID", ULDataType.Int, false, false),
            new ColumnSetup("Navn", ULDataType.NVarChar(25)),
            new ColumnSetup("Oprettet", ULDataType.DateTime),
            new ColumnSetup("Aendret", ULDataType.DateTime),
            new ColumnSetup("ManualBackupFolder", ULDataType.NVarChar(300)),
            new ColumnSetup("ManualBackupFolderIsDefault", ULDataType.Bit, false, false)
        };

        // The key is passed to CreateTable together with the columns, so the table and its key are
        // made in one call and not through a separate AddPrimaryKey.
        PrimaryKeySetup primaryKeySetup = new(PrimaryKeySetup.GetDefaultName("DatabaseBackupSettings"), "OID");
        SchemaManipulator.CreateTable(DatabaseType, "DatabaseBackupSettings", columnSetups, primaryKeySetup);
    }
}
