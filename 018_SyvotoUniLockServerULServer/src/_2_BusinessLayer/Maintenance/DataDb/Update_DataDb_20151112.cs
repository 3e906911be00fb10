/*
 * Creates ForcedSecurityLevelSetup, keyed by control point OID and setup id, whose ControlpointOID
 * references OID in KPunkter. It also adds a nullable ForcedSecurityLevelEnabled flag to KPunkter
 * itself.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	// ReSharper disable once InconsistentNaming
	class Update_DataDb_20151112 : DataDbUpdate
	{
		public override void Execute()
		{
			var columns = new List<ColumnSetup>
			{
				new ColumnSetup("ControlpointOID", ULDataType.Int, false),
				new ColumnSetup("SetupId", ULDataType.Int, false),
				new ColumnSetup("SecurityLevel", ULDataType.Int, true),
				new ColumnSetup("InputEnabled", ULDataType.Bit, true),
				new ColumnSetup("Input", ULDataType.TinyInt, true),
				new ColumnSetup("InputActivation", ULDataType.TinyInt, true)
			};
			var pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("ForcedSecurityLevelSetup"), new[] { "ControlpointOID", "SetupId" });
			var fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.NoAction,
				ForeignKeySetup.GetDefaultName("ForcedSecurityLevelSetup", "KPunkter"),
				"ControlpointOID", "KPunkter", "OID");
			// The primary and foreign keys are created together with the table, so rows can only
			// refer to existing control points.
			SchemaManipulator.CreateTable(DatabaseType, "ForcedSecurityLevelSetup", columns, pkSetup, fkSetup);

			var column = new ColumnSetup("ForcedSecurityLevelEnabled", ULDataType.Bit, true);
			SchemaManipulator.AddColumns(DatabaseType, "KPunkter", column);
		}
	}
}
