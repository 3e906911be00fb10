/*
 * Drops the IsAlarmOD index and the IX_LogEntries index from the old log table, the renamed table
 * that the new log format replaced.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20180905 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            SchemaManipulator.DropIndexes(DatabaseType, Strings.LogDb.TableNameOld, Strings.LogDb.IndexNames.IsAlarmOD, "IX_LogEntries");
        }

        #endregion
    }
}
