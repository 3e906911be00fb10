/*
 * Creates the MachineInfo table in the log database, holding program version, revision and build
 * data, machine names, a status number, polling flags and the database revision.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20140617 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            // All eight columns get true as the third argument; ProgramVersion is smallint,
            // StatusNumber tinyint, the two polling flags bit and both machine names nvarchar(50).
            List<ColumnSetup> columns = new List<ColumnSetup>() { new ColumnSetup(Strings.LogDb.MachineInfo.ProgramVersion, ULDataType.SmallInt, true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.ProgramRevision, ULDataType.DateTime, true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.LastStartedMachineName, ULDataType.NVarChar(50), true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.CurrentMachineName, ULDataType.NVarChar(50), true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.StatusNumber, ULDataType.TinyInt, true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.PollingActive, ULDataType.Bit, true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.UserPollingActive, ULDataType.Bit, true, false, null, null), new ColumnSetup(Strings.LogDb.MachineInfo.DatabaseRevision, ULDataType.DateTime, true, false, null, null) };

            // No index or key is added, unlike the tables made in LogDbUpdate.
            SchemaManipulator.CreateTable(DatabaseType, Strings.LogDb.MachineInfo.TableName, columns);
        }

        #endregion
    }
}
