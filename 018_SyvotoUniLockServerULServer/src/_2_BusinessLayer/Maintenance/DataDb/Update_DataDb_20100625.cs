/*
 * Adds a PersonPicturePath column of up to 300 Unicode characters to the IndstillingsOmgivelser
 * table in the Data database.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20100625 : DataDbUpdate
{
    public override void Execute()
    {
        ColumnSetup columnSetup = new ColumnSetup("PersonPicturePath", ULDataType.NVarChar(300));
        SchemaManipulator.AddColumns(DatabaseType, "IndstillingsOmgivelser", columnSetup);
    }
}
