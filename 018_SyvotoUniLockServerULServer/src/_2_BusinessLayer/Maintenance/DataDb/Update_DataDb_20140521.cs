/*
 * Replaces the NVarChar(2) NetId column of LocalitiesCV72v2 with an Int column of the same name;
 * the drop must come first because the names clash, and no values are copied, so stored NetId data
 * is lost.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140521 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			SchemaManipulator.DropColumns(DatabaseType, "LocalitiesCV72v2", "NetId");
			var netIdColumn = new ColumnSetup("NetId", ULDataType.Int, true);
			SchemaManipulator.AddColumns(DatabaseType, "LocalitiesCV72v2", netIdColumn);
		}

		#endregion Overrided methods
	}
}
