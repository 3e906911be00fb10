/*
 * Adds two integer columns, ProgramCreator and OperatorCreator, to the Personer table in the Data
 * database.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

// ReSharper disable once InconsistentNaming
internal class Update_DataDb_20110324 : DataDbUpdate
{
    public override void Execute()
    {
        List<ColumnSetup> columnSetups = new()
        {
            new ColumnSetup("ProgramCreator", ULDataType.Int),
            new ColumnSetup("OperatorCreator", ULDataType.Int)
        };
        SchemaManipulator.AddColumns(DatabaseType, "Personer", columnSetups);
    }
}
