/*
 * Adds a bit column named AutoLogudTidEnabled to the Operatoerer table in the Data database.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20101123 : DataDbUpdate
{
    public override void Execute()
    {
        SchemaManipulator.AddColumns(DatabaseType, "Operatoerer",
            new ColumnSetup("AutoLogudTidEnabled", ULDataType.Bit));
    }
}
