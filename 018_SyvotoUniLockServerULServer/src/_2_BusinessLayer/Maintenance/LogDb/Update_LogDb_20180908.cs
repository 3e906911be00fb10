/*
 * Adds four single-column indexes to log tables: LogNumber and SearchDateTime on LogEntries, and
 * ItemType on LogEntryOidElements and on LogEntryTextElements. Each index name comes from
 * IndexSetup.GetDefaultName, and the index is created only when no index of that name exists, so
 * running the update again skips indexes already present. The constructor passes a 20-minute span
 * to the base class.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    class Update_LogDb_20180908 : LogDbUpdate
    {
        public Update_LogDb_20180908() : base(TimeSpan.FromMinutes(20))
        {
            
        }

        public override void Execute()
        {
            // The same three steps repeat per index: build the setup, look the name up on that
            // table, add it if absent. tabName and columnName are reassigned for each block.
            var tabName = "LogEntries";
            var columnName = "LogNumber";
            var index = new IndexSetup(IndexSetup.GetDefaultName(tabName, columnName, false), ULIndexKeyType.Default, columnName);
            if (!SchemaManipulator.ExistingIndex(DatabaseType, tabName, index.Name))
                SchemaManipulator.AddIndexes(DatabaseType, tabName, index);

            tabName = "LogEntries";
            columnName = "SearchDateTime";
            index = new IndexSetup(IndexSetup.GetDefaultName(tabName, columnName, false), ULIndexKeyType.Default, columnName);
            if (!SchemaManipulator.ExistingIndex(DatabaseType, tabName, index.Name))
                SchemaManipulator.AddIndexes(DatabaseType, tabName, index);

            tabName = "LogEntryOidElements";
            columnName = "ItemType";
            index = new IndexSetup(IndexSetup.GetDefaultName(tabName, columnName, false), ULIndexKeyType.Default, columnName);
            if (!SchemaManipulator.ExistingIndex(DatabaseType, tabName, index.Name))
                SchemaManipulator.AddIndexes(DatabaseType, tabName, index);

            tabName = "LogEntryTextElements";
            columnName = "ItemType";
            index = new IndexSetup(IndexSetup.GetDefaultName(tabName, columnName, false), ULIndexKeyType.Default, columnName);
            if (!SchemaManipulator.ExistingIndex(DatabaseType, tabName, index.Name))
                SchemaManipulator.AddIndexes(DatabaseType, tabName, index);
        }
    }
}
