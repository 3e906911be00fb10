/*
 * Recreates the UseBack column of the IDCard table as a Bit column while keeping each card's
 * value. Every IDCard row is loaded into memory before the column is dropped, because dropping it
 * discards the stored values. Each row is then saved back, matched by its OID, with UseBack
 * converted to a bool.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20161114 : DataDbUpdate
    {
        public override void Execute()
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects idCards, 86, DatabaseType, "IDCard");
            SchemaManipulator.DropColumns(DatabaseType, "IDCard", new [] {"UseBack"});
            var useBackColumns = new List<ColumnSetup>
            {
                new ColumnSetup("UseBack", ULDataType.Bit, true)
            };
            SchemaManipulator.AddColumns(DatabaseType, "IDCard", useBackColumns.ToArray());
            foreach (IRawBaseTypeObject idCard in idCards)
            {
                bool useBack = false;
                // Text that parses as an int becomes true when it is non-zero, so "2" gives true
                // and "0" gives false. Text that does not parse as an int gives false.
                if (int.TryParse(idCard["UseBack"].ToString(), out int useBackInt))
                {
                    useBack = useBackInt != 0;
                }
                ((IDictionary<string, object>)idCard)["UseBack"] = useBack;
                ISqlCondition sqlCondition = new SqlLogicCondition(SqlCompareCondition.Equals("OID", idCard["OID"]));
                RawDataLayerWrapped.SaveBaseTypeObject(idCard, DatabaseType, "IDCard", sqlCondition.ToString());
            }
        }
    }
}
