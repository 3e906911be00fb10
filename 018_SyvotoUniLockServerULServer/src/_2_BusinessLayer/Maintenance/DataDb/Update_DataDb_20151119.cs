/*
 * Replaces six named foreign keys with new ones built by ForeignKeySetup: five use Cascade for
 * both actions, and the Lokaliteter key uses NoAction then Cascade. Each replacement goes through
 * ReplaceForeignKey, which acts only when the old constraint name exists, so running the update
 * again leaves already-replaced keys untouched.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	// ReSharper disable once InconsistentNaming
	class Update_DataDb_20151119 : DataDbUpdate
	{
		public override void Execute()
		{
			string tableName = "DataExportItems";
			string referencedTable = "DataExport";
			string oldForeignKeyName = "FK_DataExportItems";
			// Without a referenced column argument, as here and for Security_V2, the setup gets
			// only the local column OID and the referenced table.
			var fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "OID", referencedTable);
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);

			tableName = "VideoCamera";
			referencedTable = "VideoServer";
			oldForeignKeyName = "FK_VideoCamera";
			fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "VideoServerOID", referencedTable, "OID");
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);

			tableName = "VideoCameraControlpointLinks";
			referencedTable = "VideoCamera";
			oldForeignKeyName = "FK_VideoCameraControlpointLinksVideoCamera";
			fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "VideoCameraOID", referencedTable, "OID");
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);

			// The same table gets a second replacement, for its link to KPunkter, under its own
			// old name.
			tableName = "VideoCameraControlpointLinks";
			referencedTable = "KPunkter";
			oldForeignKeyName = "FK_VideoCameraControlpointLinksKPunkter";
			fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "ControlpointOID", referencedTable, "OID");
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);

			tableName = "Security_V2";
			referencedTable = "Lokaliteter";
			oldForeignKeyName = "FK_LocalitiesCV72v2";
			fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "OID", referencedTable);
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);

			tableName = "Lokaliteter";
			referencedTable = "LokalitetsForbindelser";
			oldForeignKeyName = "FK_Lokaliteter";
			fkSetup = new ForeignKeySetup(
				ULForeignKeyAction.NoAction,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName(tableName, referencedTable), "LokalitetsForbindelse_OID", referencedTable, "OID");
			ReplaceForeignKey(tableName, oldForeignKeyName, fkSetup);
		}

		private void ReplaceForeignKey(string tableName, string oldForeignKeyName, ForeignKeySetup newForeignKey)
		{
			// If the old name is absent, nothing is dropped and no new key is added, even when the
			// table then has no key at all.
			if (!SchemaManipulator.ExistingForeignKey(DatabaseType, tableName, oldForeignKeyName))
			{
				return;
			}

			// The drop runs before the add, so the old and new constraints never coexist on the
			// table.
			SchemaManipulator.DropForeignKeys(DatabaseType, tableName, oldForeignKeyName);
			SchemaManipulator.AddForeignKeys(DatabaseType, tableName, newForeignKey);
		}
	}
}
