/*
 * Adds a nonclustered index on Noegler.NoegleKode, named by IndexSetup.GetDefaultName from the
 * table, the column and false, the same pattern Update_DataDb_20150820 uses for its indexes.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140926 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			var noKeyIndex = new IndexSetup(
				name: IndexSetup.GetDefaultName("Noegler", "NoegleKode", false),
				indexType: ULIndexKeyType.NonClustered,
				indexedColumnName: "NoegleKode"
				);

			SchemaManipulator.AddIndexes(DatabaseType, "Noegler", noKeyIndex);
		}

		#endregion Overrided methods
	}
}
