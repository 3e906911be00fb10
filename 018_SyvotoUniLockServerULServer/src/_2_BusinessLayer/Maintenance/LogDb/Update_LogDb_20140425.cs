/*
 * Adds the String4 column to the log table as nvarchar of up to 450 characters, the store for
 * LogEntryOldFormat.String4.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20140425 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            //Add new String4 column
            ColumnSetup column = new ColumnSetup(Strings.LogDb.LogEntry.String4, ULDataType.NVarChar(450), true, false, null, null);

            // The third argument true matches the other columns that the log updates add.
            SchemaManipulator.AddColumns(this.DatabaseType, Strings.LogDb.TableName, column);
        }

        #endregion
    }
}
