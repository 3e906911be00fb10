/*
 * Deletes rows from LokalitetsNumre through the raw data-layer delete helper, passing an empty
 * column name and a zero key.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140910 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "LokalitetsNumre", string.Empty, 0);
		}

		#endregion Overrided methods
	}
}
