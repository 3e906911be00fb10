/*
 * Adds a Description column of type NVarChar(50) to GyldighedsPerioder only when SchemaManipulator
 * reports it missing, so running the update again leaves the table unchanged.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20180906 : DataDbUpdate
    {
        public override void Execute()
        {
            if (!SchemaManipulator.ExistingColumn(DatabaseType, tableName:"GyldighedsPerioder", columnName:"Description"))
            {
                ColumnSetup newColumn = new ColumnSetup("Description", ULDataType.NVarChar(50), true, false, null, null);
                SchemaManipulator.AddColumns(DatabaseType, "GyldighedsPerioder", new ColumnSetup[] { newColumn });
            }
        }
    }
}
