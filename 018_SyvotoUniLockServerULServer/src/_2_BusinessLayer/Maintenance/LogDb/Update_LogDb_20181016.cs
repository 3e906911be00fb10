/*
 * Removes five columns from MachineInfo in a single DropColumns call, so the data they held does
 * not survive this update.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
	class Update_LogDb_20181016 : LogDbUpdate
	{
		public override void Execute()
		{
			var tabName = "MachineInfo";
			var columnsToBeDropped = new[] { "LastStartedMachineName", "CurrentMachineName", "StatusNumber", "PollingActive", "UserPollingActive" };
			SchemaManipulator.DropColumns(DatabaseType, tabName, columnsToBeDropped);
		}
	}
}
