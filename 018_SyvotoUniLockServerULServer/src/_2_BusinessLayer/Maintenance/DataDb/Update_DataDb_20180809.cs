/*
 * Drops OperatorSettingsDatetimeElements and recreates it through the inherited
 * CreateUserSettingsElementsTable with DateTime values, so the rows it held are gone.
 */
using System;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180809 : DataDbUpdate
    {
        public override void Execute()
        {
            var operatorSettingsTableName = "OperatorSettingsDatetimeElements";
            
            SchemaManipulator.DropTable(DatabaseType, operatorSettingsTableName);
            CreateUserSettingsElementsTable(Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ULDataType.DateTime, operatorSettingsTableName);
        }
    }
}
