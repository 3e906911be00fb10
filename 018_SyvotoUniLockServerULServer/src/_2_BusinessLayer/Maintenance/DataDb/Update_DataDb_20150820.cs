/*
 * Adds three nonclustered indexes, each with extra columns listed: two on PrioritetsLister, keyed
 * on Element_OID and on Prioritet, and one on Noegler, keyed on Aktiv.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20150820 : DataDbUpdate
	{
		public override void Execute()
		{
			// columnName and additionalColumns are reassigned for each index, and each name is
			// derived from its own column, so the three index names differ.
			var columnName = "Element_OID";
			var additionalColumns = new List<string> { "ListeID", "Prioritet" };
			var listElementOidIndex = new IndexSetup(
				IndexSetup.GetDefaultName("PrioritetsLister", columnName, false),
				ULIndexKeyType.NonClustered,
				columnName,
				additionalColumns, null, false);

			SchemaManipulator.AddIndexes(DatabaseType, "PrioritetsLister", listElementOidIndex);


			columnName = "Prioritet";
			additionalColumns = new List<string> { "ListeID", "Element_OID" };
			var priorityIndex = new IndexSetup(
				IndexSetup.GetDefaultName("PrioritetsLister", columnName, false),
				ULIndexKeyType.NonClustered,
				columnName,
				additionalColumns, null, false);

			SchemaManipulator.AddIndexes(DatabaseType, "PrioritetsLister", priorityIndex);


			// The Noegler index pairs Aktiv with NoegleEjer_OID, alongside the NoegleKode index
			// that Update_DataDb_20140926 adds to this table.
			columnName = "Aktiv";
			additionalColumns = new List<string> { "NoegleEjer_OID" };
			var identifierOwnerOidIndex = new IndexSetup(
				IndexSetup.GetDefaultName("Noegler", columnName, false),
				ULIndexKeyType.NonClustered,
				columnName,
				additionalColumns, null, false);

			SchemaManipulator.AddIndexes(DatabaseType, "Noegler", identifierOwnerOidIndex);
		}
	}
}
