/*
 * Rewrites stored object-type numbers equal to ObjectTypeIdCardDesign to
 * UniLockObjectType.IdCardDesign in operator rights and in the program-setup window tables.
 * Operator rights are loaded whole, rewritten in memory, grouped per operator and replaced by
 * delete-then-save. Window rows are loaded already filtered to the old number and saved back one
 * by one under a filter built from their unchanged key columns. ReplaceDeprecatedUniLockObjectType
 * does the number conversion for all three tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	internal class Update_DataDb_20150506 : DataDbUpdate
	{
		#region Private constants

		/// <summary>
		/// Old numeric object type for ID card design; any stored type column holding this value is
		/// rewritten.
		/// </summary>
		private const UInt32 ObjectTypeIdCardDesign = 68U;

		#endregion Private constants

		#region Overrided methods

		public override void Execute()
		{
			StandardizeIdCardObjectTypeForOperatorRights();
			StandardizeIdCardObjectTypeForProgramSetups();
		}

		#endregion Overrided methods

		#region Private methods

		private void StandardizeIdCardObjectTypeForOperatorRights()
		{
			IRawBaseTypeObjects operatorRights;
			// Loads every OperatoerRettigheder row with no filter, since either ObjectType or
			// UnderObjektType can hold the old number.
			RawDataLayerWrapped.LoadBaseTypeObjects(out operatorRights, (UInt32)BaseTypeObjects.OperatorAccessRight, DatabaseType, "OperatoerRettigheder");

			var receiverOperatorRights = new Dictionary<UInt32, IRawBaseTypeObjects>();
			foreach (var operatorRight in operatorRights)
			{
				operatorRight["ObjectType"] = ReplaceDeprecatedUniLockObjectType(operatorRight["ObjectType"], ObjectTypeIdCardDesign, UniLockObjectType.IdCardDesign);
				operatorRight["UnderObjektType"] = ReplaceDeprecatedUniLockObjectType(operatorRight["UnderObjektType"], ObjectTypeIdCardDesign, UniLockObjectType.IdCardDesign);
				// UInt32.Parse throws on text that is not a non-negative integer, which stops the
				// update partway.
				var operatorOid = UInt32.Parse(operatorRight["Operatoer_OID"].ToString());

				// Groups rows per operator: the first row for an OID starts a new
				// RawBaseTypeObjects collection, and later rows are appended to it.
				if (receiverOperatorRights.ContainsKey(operatorOid))
					receiverOperatorRights[operatorOid].Add(operatorRight);
				else
					receiverOperatorRights.Add(operatorOid, new RawBaseTypeObjects(operatorRight));
			}

			foreach (var receiverOperatorRight in receiverOperatorRights)
			{
				if (receiverOperatorRight.Value == null)
					continue;

				// Delete old rights for operator, re-insert all combined single sourced objects
				RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "OperatoerRettigheder", "Operatoer_OID", receiverOperatorRight.Key);
				// The saves run only after the delete; in the reverse order, the delete by
				// Operatoer_OID would also remove the rewritten rows just saved.
				foreach (var baseTypeObject in receiverOperatorRight.Value)
				{
					// Writes the parsed UInt32 key back, so each saved row carries exactly the OID
					// it was grouped and deleted under.
					baseTypeObject["Operatoer_OID"] = receiverOperatorRight.Key;
					RawDataLayerWrapped.SaveBaseTypeObject(baseTypeObject, DatabaseType, "OperatoerRettigheder");
				}
			}
		}

		private void StandardizeIdCardObjectTypeForProgramSetups()
		{
			UpdateActiveWindows();
			UpdateWindowsPositions();
		}

		private void UpdateActiveWindows()
		{
			ISqlCompareCondition selectFilterWindow = SqlCompareCondition.Equals("VinduesNummer", ObjectTypeIdCardDesign);

			IRawBaseTypeObjects activeWindows;
			// Only windows still stored under the old number are loaded, so every row reaching the
			// loop is rewritten to IdCardDesign.
			RawDataLayerWrapped.LoadBaseTypeObjects(out activeWindows, (UInt32)BaseTypeObjects.ProgramSetupWindowActive, DatabaseType, "VinduesListe", selectFilterWindow.ToString());
			foreach (var baseTypeObject in activeWindows)
			{
				// The filter is built from the row's key columns before VinduesNummer changes;
				// built afterwards, it would carry the new number and match no stored row.
				var updateFilter = new SqlLogicCondition(SqlCompareCondition.Equals("ProgramOpsaetnings_OID", baseTypeObject["ProgramOpsaetnings_OID"]));
				updateFilter.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("Prioritet", baseTypeObject["Prioritet"]));
				updateFilter.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("VinduesNummer", baseTypeObject["VinduesNummer"]));

				baseTypeObject["VinduesNummer"] = (UInt16)ReplaceDeprecatedUniLockObjectType(baseTypeObject["VinduesNummer"], ObjectTypeIdCardDesign, UniLockObjectType.IdCardDesign);
				RawDataLayerWrapped.SaveBaseTypeObject(baseTypeObject, DatabaseType, "VinduesListe", updateFilter.ToString());
			}
		}

		private void UpdateWindowsPositions()
		{
			ISqlCompareCondition selectFilterWindow = SqlCompareCondition.Equals("VinduesNummer", ObjectTypeIdCardDesign);

			IRawBaseTypeObjects windowAttributes;
			RawDataLayerWrapped.LoadBaseTypeObjects(out windowAttributes, (UInt32)BaseTypeObjects.ProgramSetupWindowAttributes, DatabaseType, "VinduesPositioner", selectFilterWindow.ToString());
			foreach (var baseTypeObject in windowAttributes)
			{
				// Same approach as UpdateActiveWindows, but the VinduesPositioner key is
				// ProgramOpsaetnings_OID, VinduesNummer and SubVinduesNummer.
				var updateFilter = new SqlLogicCondition(SqlCompareCondition.Equals("ProgramOpsaetnings_OID", baseTypeObject["ProgramOpsaetnings_OID"]));
				updateFilter.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("VinduesNummer", baseTypeObject["VinduesNummer"]));
				updateFilter.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("SubVinduesNummer", baseTypeObject["SubVinduesNummer"]));

				baseTypeObject["VinduesNummer"] = (UInt16)ReplaceDeprecatedUniLockObjectType(baseTypeObject["VinduesNummer"], ObjectTypeIdCardDesign, UniLockObjectType.IdCardDesign);
				RawDataLayerWrapped.SaveBaseTypeObject(baseTypeObject, DatabaseType, "VinduesPositioner", updateFilter.ToString());
			}
		}

		/// <summary>
		/// Parses the raw value as Int32 and maps it: the deprecated number returns the
		/// replacement, a negative number returns None, and any other value goes through
		/// TryGetParsedEnumValue. For example, 68 yields IdCardDesign and -1 yields None; comparing
		/// int with uint widens both to long, so a negative never equals the deprecated value.
		/// </summary>
		private UniLockObjectType ReplaceDeprecatedUniLockObjectType(object objectTypeRaw, UInt32 deprecatedObjectType, UniLockObjectType replacementObjectType)
		{
			var objectTypeConverted = Int32.Parse(objectTypeRaw.ToString());
			var objectType = UniLockObjectType.None;
			if (objectTypeConverted == deprecatedObjectType)
				objectType = replacementObjectType;
			else if (objectTypeConverted >= 0)
				objectTypeConverted.TryGetParsedEnumValue(out objectType);

			return objectType;
		}
		#endregion Private methods
	}
}
