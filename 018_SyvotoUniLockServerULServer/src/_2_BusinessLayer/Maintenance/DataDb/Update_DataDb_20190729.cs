using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Change migration script for the DataDB database to create a new table named DatabaseMaintenance
    /// This table will save what date the database maintenance was ran and what program revision date
    /// was used.
    /// </summary>
    class Update_DataDb_20190729 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>()
                                        {   // required fields
                                            new ColumnSetup("ScriptDate"          , ULDataType.DateTime),
                                            new ColumnSetup("ExecutionDate"       , ULDataType.DateTime),
                                            new ColumnSetup("ProgramBuildNumber"  , ULDataType.Int),
                                            new ColumnSetup("ProgramRevisionDate" , ULDataType.DateTime),
                                        };
            
            // The table is created without a key, and the primary key is added in a separate step
            // afterwards.
            SchemaManipulator.CreateTable(DatabaseType, "DatabaseMaintenance", columns);

            // ScriptDate is the key, so each maintenance script date can be logged only once. A
            // second row with the same date is rejected.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("ScriptDate"),
                                                                  "ScriptDate");

            SchemaManipulator.AddPrimaryKey(DatabaseType, "DatabaseMaintenance", primaryKeySetup);
        }
    }
}
