/*
 * Reshapes the GeneralElement table by renaming two columns and then adding four new ones: a
 * 50-character name, a bit, a date and an integer.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20110202 : DataDbUpdate
{
    public override void Execute()
    {
        // Renaming keeps the values stored in ParentObjectOID and ItemNummer under their new
        // names, which dropping and re-adding the columns would not.
        List<ColumnRenaming> columnRenamings = new()
        {
            new ColumnRenaming("ParentObjectOID", "GeneralElementType"),
            new ColumnRenaming("ItemNummer", "UserField")
        };
        SchemaManipulator.RenameColumns(DatabaseType, "GeneralElement", columnRenamings);

        List<ColumnSetup> columnSetups = new()
        {
            new ColumnSetup("Navn", ULDataType.NVarChar(50)),
            new ColumnSetup("BoolValue", ULDataType.Bit),
            new ColumnSetup("DateValue", ULDataType.DateTime),
            new ColumnSetup("ValidFields", ULDataType.Int)
        };
        SchemaManipulator.AddColumns(DatabaseType, "GeneralElement", columnSetups);
    }
}
