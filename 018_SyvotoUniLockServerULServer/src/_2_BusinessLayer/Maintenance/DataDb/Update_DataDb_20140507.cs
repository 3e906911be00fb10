/*
 * Adds a CV72Version Int column to Lokaliteter, then creates the LocalitiesCV72v2 table keyed on
 * OID, whose rows are tied to Lokaliteter through a foreign key.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140507 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			var colCv72V = new ColumnSetup("CV72Version", ULDataType.Int, true);
			SchemaManipulator.AddColumns(DatabaseType, "Lokaliteter", colCv72V);

			var tableColumns = new List<ColumnSetup>
			{
				new ColumnSetup("OID", ULDataType.Int, false),
				new ColumnSetup("NetId", ULDataType.NVarChar(2), true),
				new ColumnSetup("AccessCode", ULDataType.NVarChar(50), true),
				new ColumnSetup("EncryptionKey", ULDataType.NVarChar(50), true)
			};

			var tableIndex = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LocalitiesCV72v2"), "OID");

			// OID is both the primary key and the foreign-key column pointing at Lokaliteter, so
			// each Lokaliteter row can have at most one row here; both actions given are Cascade.
			var foreignKeyIndex = new ForeignKeySetup(
				ULForeignKeyAction.Cascade,
				ULForeignKeyAction.Cascade,
				"FK_LocalitiesCV72v2",
				"OID",
				"Lokaliteter"
				);

			SchemaManipulator.CreateTable(DatabaseType, "LocalitiesCV72v2", tableColumns, tableIndex, foreignKeyIndex);
		}

		#endregion Overrided methods
	}
}
