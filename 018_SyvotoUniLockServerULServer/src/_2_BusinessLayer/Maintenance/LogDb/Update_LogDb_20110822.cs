/*
 * Adds the OperatorDisarmTime datetime column to the log table.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20110822 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            // Set up like the other added log columns, with true as the third argument so it
            // matches the nullable OperatorDisarmTime property.
            ColumnSetup column = new ColumnSetup(Strings.LogDb.LogEntry.OperatorDisarmTime, ULDataType.DateTime, true, false, null, null);
            SchemaManipulator.AddColumns(DatabaseType, Strings.LogDb.TableName, column);
        }

        #endregion
    }
}
