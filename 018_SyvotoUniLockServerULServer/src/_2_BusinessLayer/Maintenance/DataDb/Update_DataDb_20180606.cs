/*
 * Adds the column Identification, typed NVARCHAR(50), to ExceptionList; Update_DataDb_20180628
 * later indexes this column.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180606 : DataDbUpdate

    {
        public override void Execute()
        {
            var ColumnIdentification = new ColumnSetup("Identification", ULDataType.NVarChar(50), true);
            SchemaManipulator.AddColumns(DatabaseType, "ExceptionList", ColumnIdentification);
        }
    }
}
