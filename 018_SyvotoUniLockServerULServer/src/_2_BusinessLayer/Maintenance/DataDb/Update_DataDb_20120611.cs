/*
 * Creates the WebControl table in the Data database with five columns: two bit columns and three
 * integer columns.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20120611 : DataDbUpdate
{
    public override void Execute()
    {
        List<ColumnSetup> columnSetups = new()
        {
            new ColumnSetup("DefaultWebPort", ULDataType.Bit),
            new ColumnSetup("DefaultWebServerPolicy", ULDataType.Int),
            new ColumnSetup("CustomWebPort", ULDataType.Bit),
            new ColumnSetup("CustomWebServerPolicy", ULDataType.Int),
            new ColumnSetup("CustomPort", ULDataType.Int)
        };

        // Unlike the DatabaseBackupSettings creation, this call passes no primary key, and the
        // table has no OID column.
        SchemaManipulator.CreateTable(DatabaseType, "WebControl", columnSetups);
    }
}
