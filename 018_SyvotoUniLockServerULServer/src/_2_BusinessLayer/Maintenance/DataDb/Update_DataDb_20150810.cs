/*
 * Creates ControlPointScreenAlarm with three columns, each with false as the third ColumnSetup
 * argument, and a composite primary key on ControlPointOid and TriggerNumber, which allows one row
 * per control point and trigger number; no foreign key is given.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20150810 : DataDbUpdate
	{
		public override void Execute()
		{
			var tableColumns = new List<ColumnSetup>
			{
				new ColumnSetup("ControlPointOid", ULDataType.Int, false),
				new ColumnSetup("TriggerNumber", ULDataType.Int, false),
				new ColumnSetup("Enabled", ULDataType.Bit, false)
			};

			var tableIndex = new PrimaryKeySetup(
				PrimaryKeySetup.GetDefaultName("ControlPointScreenAlarm"),
				new List<string> { "ControlPointOid", "TriggerNumber" }
				);

			SchemaManipulator.CreateTable(DatabaseType, "ControlPointScreenAlarm", tableColumns, tableIndex);
		}
	}
}
