#region --- Using Directives ---
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using Syvoto.SharedLibrary.DAL;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Helpers;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Interfaces;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Tracing;
using static Syvoto.UniLock.Common.Types.DataContracts.DAO.dbData;
#endregion

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
	/// <summary>
	/// Class used to manipulate the data in the database it each operation is is valid
	/// </summary>
	public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
	{
		#region --- LoadMasterDataField ---
		/// <summary>
		/// Loads the non-empty values of a master data field for all persons
		/// </summary>
		/// <param name="masterData">Dictionary populated with person OID and the field text</param>
		/// <param name="fieldnumber">The master data field to load</param>
		/// <returns></returns>
		public UniLockDBResult LoadMasterDataField(out Dictionary<long, string> masterData, StamdataFieldNumber fieldnumber)
		{
			masterData = new Dictionary<long, string>();

			List<dbBaseType> objects = new List<dbBaseType>();

			string tableName = UTDatabase.TableNameFromType(UniLockObjectType.Stamdata);
			// Only non-null, non-empty values are selected, so a person without text for this
			// field gets no dictionary entry. The field number goes into the SQL as its integer
			// value.
			string Sql = $"SELECT * FROM {tableName} WHERE FieldNumber={(int)fieldnumber} AND ({sd.FieldValue} IS NOT NULL AND FieldValue != '')";

			UniLockDBResult result = ExecuteReaderAndCreateObjects(out objects, DatabaseType.ULServerLicenceFacilityMssql, UniLockObjectType.Stamdata, Sql);
			if (result == UniLockDBResult.OK)
			{
				foreach(object obj in objects)
				{
					// Objects of any other type are skipped, never added.
					if(obj is dbStamdata)
					{
						dbStamdata stamdata = obj as dbStamdata;
						// The indexer assignment makes a second row for the same person overwrite
						// the first instead of throwing. The last row read wins.
						masterData[stamdata.Person_OID] = stamdata.FieldText;
					}
				}
			}
			return result;
		}
		#endregion --- LoadMasterDataField ---

		#region --- LoadPersonOidsFromGroupAccessRightValdityPeriods ---
		/// <summary>
		/// Loads the OIDs of the persons created by the given operator that have a group access right validity period with the given identification
		/// </summary>
		/// <param name="personOids">The list which is populated with the person OIDs</param>
		/// <param name="operatorCreator">The operator that created the persons</param>
		/// <param name="exceptionIdentification">The identification of the validity period</param>
		/// <returns></returns>
		public UniLockDBResult LoadPersonOidsFromGroupAccessRightValdityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification)
		{
			personOids = new List<long>();

			string tableNamePerson = UTDatabase.TableNameFromType(UniLockObjectType.Person);
			string tableNameGroupAccessRightValidityPeriod = UTDatabase.TableNameFromType(UniLockObjectType.GroupAccessRightValidityPeriod);

			// Persons must match this fixed ProgramCreator value as well as the operator and the
			// identification. Persons from another creator program are excluded even when the
			// other two match.
			ISqlLogicCondition SqlGgroupAccessRightValidityPeriodsIDentification = new SqlLogicCondition(SqlCompareCondition.Equals<ProgramCreator>(tableNamePerson, nameof(dbPerson.ProgramCreator), ProgramCreator.EasyConnect));
			SqlGgroupAccessRightValidityPeriodsIDentification.Append(SqlLogicOperator.And, SqlCompareCondition.Equals<long>(tableNamePerson, nameof(dbPerson.OperatorCreator), operatorCreator));
			SqlGgroupAccessRightValidityPeriodsIDentification.Append(SqlLogicOperator.And, SqlCompareCondition.Equals<string>(tableNameGroupAccessRightValidityPeriod, nameof(dbGroupAccessRightsValidityPeriod.Identification), exceptionIdentification));

			// DISTINCT is needed because a person with several validity periods carrying the same
			// identification would appear once per joined row.
			string Sql = $"SELECT DISTINCT {tableNamePerson}.{nameof(dbStamdata.OID)} " +
							$"FROM {tableNamePerson} INNER JOIN {tableNameGroupAccessRightValidityPeriod} " +
							$"ON {tableNamePerson}.{nameof(dbStamdata.OID)} = {tableNameGroupAccessRightValidityPeriod}.{nameof(dbGroupAccessRightsValidityPeriod.OwnerOid)} " +
							$"WHERE {SqlGgroupAccessRightValidityPeriodsIDentification}";

			DbDataReader reader = null;
			if (ExecuteReader(out reader, DatabaseType.ULServerLicenceFacilityMssql, Sql, "LoadPersonOidsFromGroupAccessRightValdityPeriods").IsOk)
			{
				while (reader.Read())
				{
					personOids.Add(reader.GetInt32(0));
				}
				// An empty result is reported as EmptyResultSet rather than OK, so callers can
				// tell "nothing found" apart from a failed query, which returns Error.
				return !personOids.Any() ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
			}
			return UniLockDBResult.Error;
		}
		#endregion --- LoadPersonOidsFromGroupAccessRightValdityPeriods ---

		#region --- LoadDataExchangesUsingOperatorGroup ---
		/// <summary>
		/// Gets all the data exchanges that uses a specific operator group.
		/// </summary>
		/// <param name="usedByDataExchange">Dictionary is populated with OID and name of the data exchange</param>
		/// <param name="oid">Operator group OID</param>
		/// <param name="exchangeType">DataExchangeType</param>
		/// <returns></returns>
		public UniLockDBResult LoadDataExchangesUsingOperatorGroup(out dbOIDDictionary usedByDataExchange, long oid, DataExchangeType exchangeType)
		{
			usedByDataExchange = new dbOIDDictionary();
			// An OID of 0 skips the query entirely and ends in EmptyResultSet.
			if (oid != 0)
			{
				string sqlCommand = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.SubObject, new Dictionary<string, object> { { nameof(dbDataExchangeSubObject.SubObject_OID), oid } });
				UniLockDBResult retValue = ReadDataExchangeUsingObject(oid, exchangeType, sqlCommand, ref usedByDataExchange);
				if (!retValue.IsOk)
					return retValue;
			}
			if (!usedByDataExchange.Elements.Any())
			{
				return UniLockDBResult.EmptyResultSet;
			}
			else
			{
				return UniLockDBResult.OK;
			}
		}
		#endregion --- LoadDataExchangesUsingOperatorGroup ---

		#region --- PollerMessages ---
		/// <summary>
		/// Load all current poller messeges defined in the database
		/// </summary>
		/// <param name="messages"></param>
		/// <returns></returns>
		public UniLockDBResult LoadPollerMessages(out List<dbPollerMessage> messages)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;

			messages = new List<dbPollerMessage>();
			UniLockObjectType type = UniLockObjectType.PollerMessage;
			string caller = "LoadPollerMessages";
			DbDataReader reader = null;

			try
			{
				string sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(type)}";
				retValue = ExecuteReader(out reader, DatabaseType.ULServerLicenceFacilityMssql, sqlCommand, caller);

				if (retValue == UniLockDBResult.OK)
				{
					while (reader.Read())
					{
						CreateObjectFromRow(out dbBaseType tmpResult, reader, type);
						var tmpPollerMessage = tmpResult as dbPollerMessage;
						if (tmpPollerMessage != null)
							messages.Add(tmpPollerMessage);
					}

				}
			}
			finally
			{
				// The reader is closed even if creating an object from a row throws.
				CloseReader(reader);
			}

			// Every poller message is deleted after the read, so each message is delivered once.
			// This runs even when the read failed, and its result does not change the returned
			// value.
			DeleteBaseTypeObjects(type);
			return retValue;
		}

		/// <summary>
		/// Save list of PollerMessages to the database
		/// </summary>
		/// <param name="messages"></param>
		/// <returns></returns>
		public UniLockDBResult SavePollerMessages(List<dbPollerMessage> messages)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.PollerMessage;

			if (messages == null)
			{
				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SavePollerMessages  {ULServerStringResources.DataLayerManagerType_Trace5}  Messages");
				return retValue;
			}
			// The whole table is cleared first, so the list replaces all stored messages, and an
			// empty list only clears it. The returned value is the outcome of this delete. Bulk
			// copy exceptions below are traced, not returned, and the copy runs even if the delete
			// failed.
			retValue = DeleteBaseTypeObjects(type);

			if (messages.Count > 0)
			{
				try
				{
					System.Data.DataTable srcTable = dbPollerMessage.GetDataTable();

					foreach (dbPollerMessage pollerMessage in messages)
					{
						System.Data.DataRow srcTableRow = srcTable.NewRow();

						// Values are written by column name, so every key must be a column of the
						// DataTable from GetDataTable or the row assignment throws.
						foreach (var keyValuePair in pollerMessage.m_ColumnNameObjects)
						{
							object val = keyValuePair.Value;
							if (val is int)
							{
								srcTableRow[keyValuePair.Key] = (int)val;
							}
							else
								srcTableRow[keyValuePair.Key] = val;
						}
						srcTable.Rows.Add(srcTableRow);
					}

					// Without ColumnMappings, SqlBulkCopy maps source to destination columns by
					// ordinal. The column order of the DataTable must match the order in the
					// destination table.
					using (var bulkCopy = new System.Data.SqlClient.SqlBulkCopy(DatabaseConnectionProvider.DataDbConnectionString))
					{
						bulkCopy.DestinationTableName = UTDatabase.TableNameFromType(type);
						bulkCopy.WriteToServer(srcTable);
						bulkCopy.Close();
					}
				}
				catch (Exception ex)
				{
					SyvotoTrace.Tracer.TraceError($"DataLayerManager::SavePollerMessages  Exception  {ex.Message}");
				}
			}

			return retValue;
		}
		#endregion --- PollerMessages ---

		#region --- DataExchange ---
		/// <summary>
		/// Load all data exchanges from the database, including its corresponding items and objects
		/// </summary>
		/// <param name="dataExchangeChannels">List of all data exchange</param>
		/// <param name="dataExchangeItems">List of all data exchange items</param>
		/// <param name="primaryObjects">List of all primary data exchange objects</param>
		/// <param name="subObjects">List of all sub data exchange objects</param>
		/// <param name="primaryObjectsPrioritized">List of all primary data exchange objects prioritized</param>
		/// <param name="subObjectsPrioritized">List of all sub data export objects prioritized</param>
		/// <param name="exchangeType">The type of data exchange to load</param>
		/// <returns>Indicate if the loading failed or not</returns>
		public UniLockDBResult LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems, out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects, out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized, out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType)
		{
			// The out collections are created right after the channels load, so callers always
			// receive non-null collections even when a later step is skipped.
			UniLockDBResult result = LoadDataExchangeChannels(out dataExchangeChannels, exchangeType);

			dataExchangeItems = new Dictionary<long, List<dbDataExchangeItem>>();
			primaryObjects = new Dictionary<long, List<dbDataExchangePrimaryObject>>();
			subObjects = new Dictionary<long, List<dbDataExchangeSubObject>>();
			primaryObjectsPrioritized = new Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>>();
			subObjectsPrioritized = new Dictionary<long, List<dbDataExchangeSubObjectPrioritized>>();


			// Each part loads only if every earlier part succeeded, and the result is the first
			// failure. Later collections stay empty after it.
			if (result.IsOk)
			{
				result = LoadDataExchangeItems(out dataExchangeItems);
			}

			if (result.IsOk)
			{
				result = LoadDataExchangePrimaryObject(out primaryObjects);
			}

			if (result.IsOk)
			{
				result = LoadDataExchangeSubObjects(out subObjects);
			}

			if (result.IsOk)
			{
				result = LoadDataExchangePrimaryObjectsPrioritized(out primaryObjectsPrioritized);
			}

			if (result.IsOk)
			{
				result = LoadDataExchangeSubObjectsPrioritized(out subObjectsPrioritized);
			}
			return result;
		}

		/// <summary>
		/// Save all data export to the database, including its corresponding items and objects
		/// </summary>
		/// <param name="dataExchangeChannels">List of all data exchanges</param>
		/// <param name="dataExchangeItems">List of all data export exchange items</param>
		/// <param name="primaryObjects">List of all primary data exchange objects</param>
		/// <param name="subObjects">List of all sub export data objects</param>
		/// <param name="primaryObjectsPrioritized">List of all primary data exchange objects prioritized</param>
		/// <param name="subObjectsPrioritized">List of all sub data export objects prioritized</param>
		/// <param name="exchangeType">The type of data exchange to save</param>
		/// <returns>Indicate if the save failed or not</returns>
		public UniLockDBResult SaveDataExchange(List<dbDataExchange> dataExchangeChannels, Dictionary<dbDataExchange, List<dbDataExchangeItem>> dataExchangeItems, Dictionary<dbDataExchange, List<dbDataExchangePrimaryObject>> primaryObjects, Dictionary<dbDataExchange, List<dbDataExchangeSubObject>> subObjects, Dictionary<dbDataExchange, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized, Dictionary<dbDataExchange, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			try
			{
				// Parts are saved in the order channels, items, primary objects, sub objects, then
				// the two prioritized sets, stopping at the first failure. Parts already saved
				// before a failure stay saved.
				retValue = SaveDataExchangeChannels(dataExchangeChannels);

				if (retValue.IsOk)
				{
					retValue = SaveDataExchangeItems(dataExchangeItems);
				}

				if (retValue.IsOk)
				{
					retValue = SaveDataExchangePrimaryObjects(primaryObjects);
				}

				if (retValue.IsOk)
				{
					retValue = SaveDataExchangeSubObjects(subObjects);
				}

				if (retValue.IsOk)
				{
					retValue = SaveDataExchangePrimaryObjectsPrioritized(primaryObjectsPrioritized);
				}

				if (retValue.IsOk)
				{
					retValue = SaveDataExchangeSubObjectsPrioritized(subObjectsPrioritized);
				}
			}
			catch (System.Transactions.TransactionAbortedException e)
			{
				retValue = UniLockDBResult.Error;
				retValue.Exception = e;

				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveDataExport  TransactionAbortedException  {e.Message} ");
			}

			return retValue;
		}
		#endregion --- DataExchange ---

		#region --- Webcontrol ---
		/// <summary>
		/// Load the webcontrol data from the database.
		/// </summary>
		/// <param name="webControl"></param>
		/// <returns></returns>
		public UniLockDBResult LoadWebControl(out dbWebControl webControl)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.PublishHistory;
			webControl = new dbWebControl();
			string sqlCommand = null;

			sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(type)}";

			string caller = "LoadDataImport";
			List<dbBaseType> objects;
			// Only the first row of the table is used as the web control state.
			retValue = ExecuteReaderAndCreateObjects(out objects, DatabaseType.ULServerLicenceFacilityMssql, type, sqlCommand, caller);

			if (retValue == UniLockDBResult.OK)
			{
				if (objects.Count > 0)
				{
					if (objects[0] is dbWebControl)
					{
						webControl = objects[0] as dbWebControl;

						retValue = UniLockDBResult.OK;
					}
					else
					{
						SyvotoTrace.Tracer.TraceError($"DataLayerManager::LoadWebControl  {ULServerStringResources.DataLayerManagerType_Trace9}  {objects[0].ToString()}");
						retValue = UniLockDBResult.Error;
					}
				}
			}
			else
			{
				webControl = new dbWebControl();
				retValue = UniLockDBResult.OK;
			}


			return retValue;
		}

		/// <summary>
		/// Save the given WebControl
		/// </summary>
		/// <param name="webControl"></param>
		/// <returns></returns>
		public UniLockDBResult SaveWebControl(dbWebControl webControl)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.PublishHistory;
			string caller = "SaveWebControl";

			if (webControl == null)
			{
				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveWebControl  {ULServerStringResources.DataLayerManagerType_Trace5}  WebControl");
				return retValue;
			}

			// All rows are deleted and a single row inserted, keeping at most one web control row.
			// If the insert then fails, the table is left empty.
			retValue = DeleteBaseTypeObjects(type);

			if (retValue == UniLockDBResult.OK)
			{
				string sqlCommand = $"INSERT INTO {UTDatabase.TableNameFromType(type)} {ValuelistFromType(type, webControl, UpdateOrInsert.Insert)}";
				int affectedRows;

				retValue = ExecuteNonQuery(out affectedRows, DatabaseType.ULServerLicenceFacilityMssql, sqlCommand, caller);
				if (retValue != UniLockDBResult.OK)
				{
					SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveWebControl  Unable to Save WebControl object  {retValue}");
				}
			}
			else
			{
				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveWebControl  Unable to Delete WebControl object  {retValue}");
			}

			return retValue;
		}
		#endregion --- Webcontrol ---

		#region --- Afdeling ---
		/// <summary>
		/// Load the department object specified
		/// </summary>
		/// <param name="objectOID"></param>
		/// <param name="department"></param>
		/// <returns></returns>
		public UniLockDBResult LoadAfdeling(long objectOID, out long department)
		{
			// 0 is returned when the load fails.
			department = 0;

			UniLockDBResult retValue = LoadAfdeling(objectOID, out dbAfdelingsListe dbDepartment);
			if (retValue == UniLockDBResult.OK)
			{
				department = dbDepartment.DepartmentOid;
			}

			return retValue;
		}

		/// <summary>
		/// Load the department object specified
		/// </summary>
		/// <param name="objectOID"></param>
		/// <param name="department"></param>
		/// <returns></returns>
		public UniLockDBResult LoadAfdeling(long objectOID, out dbAfdelingsListe department)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.AfdelingsListe;

			department = new dbAfdelingsListe();

			string caller = "LoadAfdeling";
			string sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(type)}" +
								$" WHERE {adl.Objekt_OID}={objectOID}";
			List<dbBaseType> departments;
			retValue = ExecuteReaderAndCreateObjects(out departments, DatabaseType.ULServerLicenceFacilityMssql, type, sqlCommand, caller);

			if (retValue == UniLockDBResult.OK)
			{
				// Only the first matching row is used. With no match the result is OK and the new
				// dbAfdelingsListe created above is kept.
				if (departments.Count > 0)
				{
					department = departments[0] as dbAfdelingsListe;
				}
			}

			return retValue;
		}

		/// <summary>
		/// Load all department objects
		/// </summary>
		/// <param name="objectOID"></param>
		/// <param name="departments"></param>
		/// <returns></returns>
		public UniLockDBResult LoadAfdeling(long objectOID, out List<dbAfdelingsListe> departments)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.AfdelingsListe;

			departments = new List<dbAfdelingsListe>();

			string caller = "LoadAfdeling List<>";
			string sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(type)}";
			List<dbBaseType> objects;
			retValue = ExecuteReaderAndCreateObjects(out objects, DatabaseType.ULServerLicenceFacilityMssql, type, sqlCommand, caller);

			if (retValue == UniLockDBResult.OK)
			{
				foreach (dbBaseType obj in objects)
				{
					// The as-cast adds null for any object that is not a dbAfdelingsListe, so the
					// list may hold null entries.
					dbAfdelingsListe department = obj as dbAfdelingsListe;
					departments.Add(department);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Save the given department element, replacing the existing one for the same object
		/// </summary>
		/// <param name="listeElement"></param>
		/// <returns></returns>
		public UniLockDBResult SaveAfdeling(dbAfdelingsListe listeElement)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.AfdelingsListe;

			string caller = "SaveAfdeling";
			string sqlCommand;
			int affectedRows = 0;

			if (listeElement == null)
			{
				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveAfdeling  {ULServerStringResources.DataLayerManagerType_Trace5}  ListeElement");
				return retValue;
			}
			// Removing the existing rows for the same object before inserting keeps one department
			// row per object. The insert runs only if that delete succeeded.
			retValue = DeleteBaseTypeObjects(type, adl.Objekt_OID, listeElement.ObjectOid);

			if (retValue == UniLockDBResult.OK)
			{
				sqlCommand = $"INSERT INTO {UTDatabase.TableNameFromType(type)} {ValuelistFromType(type, listeElement, UpdateOrInsert.Insert)}";

				retValue = ExecuteNonQuery(out affectedRows, DatabaseType.ULServerLicenceFacilityMssql, sqlCommand, caller);
			}

			return retValue;
		}
		#endregion --- Afdeling ---

		#region --- MachineInfo ---
		/// <summary>
		/// Save the machine info, overwritting with no warning
		/// </summary>
		/// <param name="machineInfo"></param>
		/// <param name="dbType"></param>
		/// <returns>OK if saving succeded, otherwise the error</returns>
		public UniLockDBResult SaveMachineInfo(dbMachineInfo machineInfo, DatabaseType dbType)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;

			if (machineInfo == null)
			{
				SyvotoTrace.Tracer.TraceError($"DataLayerManager::SaveMachineInfo  {ULServerStringResources.DataLayerManagerType_Trace5}  MachineInfo");
				return retValue;
			}

			// All machine info rows in the chosen database are removed first, so the table holds
			// only the row inserted below. If the delete fails nothing is inserted.
			retValue = DeleteBaseTypeObjects(dbType, UniLockObjectType.MachineInfo);

			if (retValue == UniLockDBResult.OK)
			{
				UniLockObjectType type = UniLockObjectType.MachineInfo;
				string sqlCommand = $"INSERT INTO {UTDatabase.TableNameFromType(type)} {ValuelistFromType(type, machineInfo, UpdateOrInsert.Insert)}";
				string caller = "SaveMachineInfo";

				int affectedRows;
				retValue = ExecuteNonQuery(out affectedRows, dbType, sqlCommand, caller);
			}

			return retValue;
		}

		/// <summary>
		/// Load the current MachineInfo from the database
		/// </summary>
		/// <param name="machineInfo"></param>
		/// <param name="dbType"></param>
		/// <returns></returns>
		public UniLockDBResult LoadMachineInfo(out dbMachineInfo machineInfo, DatabaseType dbType)
		{
			UniLockDBResult retValue = UniLockDBResult.Error;
			UniLockObjectType type = UniLockObjectType.MachineInfo;

			machineInfo = new dbMachineInfo();

			string caller = "LoadMachineInfo";
			string sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(type)}";
			List<dbBaseType> machineInfoList;
			retValue = ExecuteReaderAndCreateObjects(out machineInfoList, dbType, type, sqlCommand, caller);
			// An empty table gives OK with a new dbMachineInfo. Unlike the web control and poller
			// status loads, a failed read is returned as the failure.
			if (retValue == UniLockDBResult.OK)
			{
				if (machineInfoList.Count > 0)
				{
					if (machineInfoList[0] is dbMachineInfo)
					{
						machineInfo = machineInfoList[0] as dbMachineInfo;
					}
					else
					{
						SyvotoTrace.Tracer.TraceError($"DataLayerManager::LoadMachineInfo  {ULServerStringResources.DataLayerManagerType_Trace9}  {machineInfoList[0].ToString()}");
						retValue = UniLockDBResult.Error;
					}
				}
			}


			return retValue;
		}
		#endregion --- MachineInfo ---

		#region --- PollerStatus ---
		/// <summary>
		/// Get the state of the Poller
		/// </summary>
		/// <param name="pollerStatus"></param>
		/// <returns></returns>
		public UniLockDBResult LoadPollerStatus(out dbPollerStatus pollerStatus)
		{
			pollerStatus = new dbPollerStatus();

			string callerName = DebugInfo.GetMethodInfo("");
			string sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType((UniLockObjectType.PollerStatus))}";
			List<dbBaseType> objects;
			UniLockDBResult retValue = ExecuteReaderAndCreateObjects(out objects, DatabaseType.ULServerLicenceFacilityMssql, UniLockObjectType.PollerStatus, sqlCommand, callerName);
			if (retValue == UniLockDBResult.OK)
			{
				// An empty table gives OK with a new dbPollerStatus. Only the first row is read.
				if (objects.Count > 0)
				{
					if (objects[0] is dbPollerStatus)
					{
						pollerStatus = objects[0] as dbPollerStatus;
					}
					else
					{
						SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($" {ULServerStringResources.DataLayerManagerType_Trace9}  {objects[0]}"));
						retValue = UniLockDBResult.Error;
					}
				}
			}
			else// Default is stopped
			{
				// When the status cannot be read, the poller is reported as stopped on the current
				// machine and the call still returns OK.
				pollerStatus.StatusNumber = PollerStatusEnum.eStopped;
				pollerStatus.CurrentMachineName = Environment.MachineName;
				retValue = UniLockDBResult.OK;
			}

			return retValue;
		}
		#endregion --- PollerStatus ---
	}
}
