/*
 * Adds five alarm columns to the log table in one AddColumns call: security level, alarm flag, and
 * the disarming operator's OID, name and time.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20110427 : LogDbUpdate
    {
        #region Constructors

        public Update_LogDb_20110427()
        {
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            // Each column gets true as its third argument, matching the nullable alarm properties
            // of LogEntryOldFormat; OperatorDisarmName holds at most 50 characters.
            List<ColumnSetup> columns = new List<ColumnSetup>() { new ColumnSetup(Strings.LogDb.LogEntry.SecurityLevel, ULDataType.TinyInt, true, false, null, null), new ColumnSetup(Strings.LogDb.LogEntry.IsAlarm, ULDataType.Bit, true, false, null, null), new ColumnSetup(Strings.LogDb.LogEntry.OperatorDisarmOID, ULDataType.Int, true, false, null, null), new ColumnSetup(Strings.LogDb.LogEntry.OperatorDisarmName, ULDataType.NVarChar(50), true, false, null, null), new ColumnSetup(Strings.LogDb.LogEntry.OperatorDisarmTime, ULDataType.DateTime, true, false, null, null) };

            SchemaManipulator.AddColumns(DatabaseType, Strings.LogDb.TableName, columns);
        }

        #endregion
    }
}
