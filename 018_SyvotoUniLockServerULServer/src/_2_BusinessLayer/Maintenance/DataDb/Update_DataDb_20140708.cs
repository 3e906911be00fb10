/*
 * Adds one NVarChar(50) column, ModemRemoteAccessCode, to the Lokaliteter table through the schema
 * manipulator.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140708 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			var modemRemoteAccessCodeColumn = new ColumnSetup("ModemRemoteAccessCode", ULDataType.NVarChar(50), true);
			SchemaManipulator.AddColumns(DatabaseType, "Lokaliteter", modemRemoteAccessCodeColumn);
		}

		#endregion Overrided methods
	}
}
