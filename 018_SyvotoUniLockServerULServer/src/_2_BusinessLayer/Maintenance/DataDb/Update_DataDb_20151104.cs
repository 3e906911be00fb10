/*
 * Adds two nullable bit columns for alarm disarm options to both AlarmSetup and KPunktAlarmSetup,
 * reusing one column list for the two tables.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	// ReSharper disable once InconsistentNaming
	class Update_DataDb_20151104 : DataDbUpdate
	{
		public override void Execute()
		{
			var columns = new List<ColumnSetup>
			{
				new ColumnSetup("DisarmByKeyAndPin", ULDataType.Bit, true),
				new ColumnSetup("DisarmByMasterKeysOnly", ULDataType.Bit, true),
			};

			SchemaManipulator.AddColumns(DatabaseType, "AlarmSetup", columns);
			SchemaManipulator.AddColumns(DatabaseType, "KPunktAlarmSetup", columns);
		}
	}
}
