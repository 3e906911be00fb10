/*
 * Adds the ScreenResolutionX and ScreenResolutionY integer columns to the existing
 * Programopsaetning table in one AddColumns call; no row data is written.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20160411 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columnSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("ScreenResolutionX", ULDataType.Int, true, false, null),
                new ColumnSetup("ScreenResolutionY", ULDataType.Int, true, false, null),
            };
            SchemaManipulator.AddColumns(DatabaseType, "Programopsaetning", columnSetups);
        }
    }
}
