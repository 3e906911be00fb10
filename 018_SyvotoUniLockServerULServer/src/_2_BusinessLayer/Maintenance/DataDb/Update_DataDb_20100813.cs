/*
 * Adds a bit column named CustomPath to the IndstillingsOmgivelser table in the Data database.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20100813 : DataDbUpdate
{
    public override void Execute()
    {
        ColumnSetup setup = new ColumnSetup("CustomPath", ULDataType.Bit);
        SchemaManipulator.AddColumns(DatabaseType, "IndstillingsOmgivelser", setup);
    }
}
