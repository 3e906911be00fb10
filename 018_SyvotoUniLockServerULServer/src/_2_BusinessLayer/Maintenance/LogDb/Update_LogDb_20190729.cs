/*
 * Creates a DatabaseMaintenance table with a script date, an execution date, a program build
 * number and a program revision date. It then adds a primary key on ScriptDate in a separate call,
 * so each ScriptDate value can appear in only one row.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    class Update_LogDb_20190729 : LogDbUpdate
    {
        public override void Execute()
        {
            var columns = new List<ColumnSetup>() {
                new ColumnSetup("ScriptDate", ULDataType.DateTime),
                new ColumnSetup("ExecutionDate", ULDataType.DateTime),
                new ColumnSetup("ProgramBuildNumber", ULDataType.Int),
                new ColumnSetup("ProgramRevisionDate", ULDataType.DateTime),
            };

            SchemaManipulator.CreateTable(DatabaseType, "DatabaseMaintenance", columns);

            var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("ScriptDate"), "ScriptDate");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DatabaseMaintenance", primaryKey);
        }
    }
}
