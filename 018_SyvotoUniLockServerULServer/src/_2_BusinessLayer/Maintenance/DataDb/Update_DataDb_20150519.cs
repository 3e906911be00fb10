/*
 * Changes the width of PollerMessage.ObjectName; no width is passed here, so ChangeColumnWidth
 * itself decides the new width.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20150519 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			SchemaManipulator.ChangeColumnWidth(DatabaseType, "PollerMessage", "ObjectName");
		}

		#endregion Overrided methods

	}
}
