/*
 * Gives every modem-type locality connection its own modem setting and removes modem settings that
 * no connection uses. Both tables are loaded once up front, and unreferenced ModemOpsaetninger
 * rows are deleted first. The Lokaliteter foreign keys are dropped while connection rows are
 * deleted and saved again. At the end, the foreign key from Lokaliteter.LokalitetsForbindelse_OID
 * to LokalitetsForbindelser.OID is added back.
 */
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20150609 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			IRawBaseTypeObjects localityConnections;
			RawDataLayerWrapped.LoadBaseTypeObjects(out localityConnections, (uint)BaseTypeObjects.LocalityConnection, DatabaseType, "LokalitetsForbindelser");
			IRawBaseTypeObjects modemSettings;
			RawDataLayerWrapped.LoadBaseTypeObjects(out modemSettings, (uint)BaseTypeObjects.ModemConnection, DatabaseType, "ModemOpsaetninger");

			foreach (var modemSettingRows in modemSettings)
			{
				var oid = uint.Parse(modemSettingRows["OID"].ToString());

				// SingleOrDefault throws if two connections share one modem OID; null means no
				// connection uses this setting, so it is deleted.
				var localityConnection =
					localityConnections.SingleOrDefault(rlc => uint.Parse(rlc["ModemOpsaetning_OID"].ToString()) == oid);

				if (localityConnection == null)
					RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "ModemOpsaetninger", "OID", oid);
			}

			// Drops FK_Lokaliteter and the default-named key to LokalitetsForbindelser before
			// connection rows are deleted below; only the default-named key is recreated at the
			// end.
			SchemaManipulator.DropForeignKeys(DatabaseType, "Lokaliteter",
				"FK_Lokaliteter",
				ForeignKeySetup.GetDefaultName("Lokaliteter", "LokalitetsForbindelser")
			);

			// Set modemSetting for all modem connections without modem setting
			foreach (var localityConnectionRow in localityConnections)
			{
				LocalityConnectionType connectionType;
				localityConnectionRow["ForbindelsesMetode"].TryGetParsedEnumValue(out connectionType);

				// Skips connections that are not Modem or that already have a nonzero
				// ModemOpsaetning_OID, so only Modem connections with 0 get a new setting.
				if (connectionType != LocalityConnectionType.Modem || uint.Parse(localityConnectionRow["ModemOpsaetning_OID"].ToString()) != 0)
					continue;

				// Builds a blank, editable modem setting row from the loaded table's field list.
				IRawBaseTypeObject newModemRow = new RawBaseTypeObject((uint)BaseTypeObjects.ModemConnection, modemSettings.Fields)
				{
					["Navn"] = string.Empty,
					["InitialiseringsStreng"] = string.Empty,
					["Editerbar"] = true
				};

				RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "LokalitetsForbindelser", "OID", uint.Parse(localityConnectionRow["OID"].ToString()));

				ISqlCondition oidCondition = SqlCompareCondition.Equals("OID", newModemRow["OID"]);
				// newModemRow is passed by ref, and the OID read from it after this call is what
				// the connection row is pointed at.
				RawDataLayerWrapped.SaveBaseTypeObject(ref newModemRow, DatabaseType, "ModemOpsaetninger", oidCondition.ToString());

				localityConnectionRow["ModemOpsaetning_OID"] = newModemRow["OID"];
				oidCondition = SqlCompareCondition.Equals("OID", localityConnectionRow["OID"]);
				RawDataLayerWrapped.SaveBaseTypeObject(localityConnectionRow, DatabaseType, "LokalitetsForbindelser", oidCondition.ToString());
			}

			var foreignKey = new ForeignKeySetup(
				ULForeignKeyAction.NoAction,
				ULForeignKeyAction.Cascade,
				ForeignKeySetup.GetDefaultName("Lokaliteter", "LokalitetsForbindelser"),
				"LokalitetsForbindelse_OID",
				"LokalitetsForbindelser",
				"OID"
			);

			SchemaManipulator.AddForeignKeys(DatabaseType, "Lokaliteter", foreignKey);
		}

		#endregion Overrided methods
	}
}
