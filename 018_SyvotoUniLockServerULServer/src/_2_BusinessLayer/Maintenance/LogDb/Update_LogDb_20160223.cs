/*
 * Adds the ProgramBuildNumber int column to the MachineInfo table.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20160223 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            ColumnSetup column = new ColumnSetup(Strings.LogDb.MachineInfo.ProgramBuildNumber, ULDataType.Int, true, false, null, null);

            // The MachineInfo table must already exist here; Update_LogDb_20140617 creates it, so
            // this step depends on running after that one.
            SchemaManipulator.AddColumns(DatabaseType, Strings.LogDb.MachineInfo.TableName, column);
        }

        #endregion
    }
}
