/*
 * Adds a composite non-unique index, named IsAlarmOD, over the IsAlarm and OperatorDisarmOID
 * columns of the log table.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20140114 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            //Create new indices to make searching the log table go more quickly
            IndexSetup index = new IndexSetup(Strings.LogDb.IndexNames.IsAlarmOD, ULIndexKeyType.NonUnique, new List<string>() { Strings.LogDb.LogEntry.IsAlarm, Strings.LogDb.LogEntry.OperatorDisarmOID });

            // IsAlarm is the leading key column; the add is skipped when an index of this name
            // already exists, so a rerun leaves the table unchanged.
            if (!SchemaManipulator.ExistingIndex(this.DatabaseType, Strings.LogDb.TableName, index.Name))
            {
                SchemaManipulator.AddIndexes(this.DatabaseType, Strings.LogDb.TableName, index);
            }
        }

        #endregion
    }
}
