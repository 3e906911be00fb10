/*
 * Renames the LocalitiesCV72v2 table, which Update_DataDb_20140507 creates and
 * Update_DataDb_20140521 alters, to Security_V2; columns and keys are left as they are.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140925 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			SchemaManipulator.RenameTable(DatabaseType, "LocalitiesCV72v2", "Security_V2");
		}

		#endregion Overrided methods
	}
}
