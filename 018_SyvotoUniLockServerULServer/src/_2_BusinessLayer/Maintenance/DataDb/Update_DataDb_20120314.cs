/*
 * Adds a bit column named Active to the License table in the Data database.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20120314 : DataDbUpdate
{
    public override void Execute()
    {
        SchemaManipulator.AddColumns(DatabaseType, "License", new ColumnSetup("Active", ULDataType.Bit));
    }
}
