/*
 * Passes "Note" and NVarCharMax to the schema manipulator's AlterAllColumnsDataType for the
 * current database type.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20130205 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.AlterAllColumnsDataType(DatabaseType, "Note", ULDataType.NVarCharMax);
        }
    }
}
