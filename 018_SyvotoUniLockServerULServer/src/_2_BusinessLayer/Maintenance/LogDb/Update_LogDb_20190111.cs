using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    class Update_LogDb_20190111 : LogDbUpdate
    {
        public override void Execute()
        {
            // The sp_rename call works only after the table helper has produced an index named
            // IX_LogEntryGuidElementsID. It gives that index the PK_ name.
            CreateLogEntryGuidElementsTable();
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryGuidElements.IX_LogEntryGuidElementsID', N'PK_LogEntryGuidElements', N'INDEX'");
        }

        /// <summary>
        /// Builds the table through the shared CreateLogEntryElementsTable helper with
        /// UniqueIdentifier as the value type, then adds an Int ObjectType column that the shared
        /// layout does not get.
        /// </summary>
        private void CreateLogEntryGuidElementsTable()
        {
            var dataType = ULDataType.UniqueIdentifier;

            CreateLogEntryElementsTable(dataType, "LogEntryGuidElements");
            SchemaManipulator.AddColumns(DatabaseType, "LogEntryGuidElements", new ColumnSetup("ObjectType", ULDataType.Int));
        }
    }
}
