/*
 * Data access for a SQL Server repository covering key-code conflicts, poller messages and status,
 * data exchange setups, a single web-control row, department assignments and machine info. Most
 * savers replace data: DeleteBaseTypeObjects clears the whole table, or only the rows of one
 * object, and then an INSERT built by ValuelistFromType writes the new rows; poller messages are
 * written with SqlBulkCopy instead. Loaders build a SELECT, run it through ExecuteReader or
 * ExecuteReaderAndCreateObjects, and turn rows into db* objects, taking the first row where a
 * table is read as one record. The composite loader and saver for data exchange run their steps in
 * a fixed order and stop at the first result that is not OK. Two fields set which tables and which
 * database most queries use.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using DataExchange = Syvoto.UniLock.Common.Types.DataExchange;

#endregion

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
  public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository
  {
    // The key, person and machine tables these queries read live in the server's data database.
    private readonly bool m_isServer = true;
    /// <summary>
    /// Most queries in this part run against this database; LoadPollerStatus reads
    /// DatabaseType.UniLockServer instead, and the machine-info methods use whatever database the
    /// caller passes.
    /// </summary>
    private readonly DatabaseType m_DatabaseType = DatabaseType.DataDB;

    /// <summary>
    /// Check keys, if there are used in other edit profile (except for registred edit profile)
    /// </summary>
    public UniLockDBResult CheckKeysForUsage(long personOid,  List<dbNoegle> checkkeys, out Dictionary<int, long> usedKeyCodes)
    {
      // Filled with check-key number -> conflicting key code, e.g. a check key with NoegleNummer 3
      // and NoegleKode 1234 that matches another person's active key gives usedKeyCodes[3] = 1234.
      usedKeyCodes = new Dictionary<int, long>();
      DbDataReader rd = null;

      try
      {
        // Only active check keys are tested; if none is active no query runs and the method
        // returns EmptyResultSet.
        if (checkkeys.Any(k => k.Aktiv))
        {
          // Finds active keys owned by anyone other than personOid whose code is among the active
          // check-key codes, so the person's own keys never count as conflicts.
          var query = SqlQuery.Select(UTDatabase.TableNameFromType(UniLockObjectType.Noegle, m_isServer))
             .Fields(SqlField.All)
             .Where(
               SqlCondition.Get(SqlCompareCondition.NotEquals("NoegleEjer_OID", personOid))
               .And(SqlCompareCondition.Equals("Aktiv", 1))
               .And(SqlCompareCondition.In("NoegleKode", checkkeys.Where(k => k.Aktiv).Select(k => k.NoegleKode).ToList()))
               .Condition);
          // If the reader cannot be opened the loop is skipped, the dictionary stays empty and the
          // caller sees EmptyResultSet, the same as "no conflicts".
          if (ExecuteReader(out rd, m_DatabaseType, query.Query.ToString(), "CheckKeysForUsage").IsOk)
          {
            while (rd.Read())
            {
              dbBaseType baseType;
              CreateObjectFromRow(out baseType, rd, UniLockObjectType.Noegle);
              var key = baseType as dbNoegle;
              if (key != null)
              {
                // Maps the conflicting database key back to the first check key with the same
                // code, so the dictionary is keyed by the caller's key number.
                var foundKey = checkkeys.FirstOrDefault(k => (k.NoegleKode == key.NoegleKode));
                if (foundKey != null)
                {
                    // Indexer assignment rather than Add, so a second hit for the same key number
                    // overwrites the entry instead of throwing.
                    usedKeyCodes[foundKey.NoegleNummer] = key.NoegleKode;
                }
              }
            }
          }
        }
      }
      finally
      {
        // Runs on every path, including when the query was skipped and rd is still null.
        CloseReader(rd);
      }

      // EmptyResultSet means no key code is used elsewhere; OK means usedKeyCodes holds at least
      // one conflict.
      if (!usedKeyCodes.Any())
      {
        return UniLockDBResult.EmptyResultSet;
      }
      else
      {
        return UniLockDBResult.OK;
      }
    }

    /// <summary>
    /// Load all DataExchange-objekts for the Operator or Operator Group
    /// </summary>
    public UniLockDBResult LoadDataExchangesUsingOperatorGroup(out dbOIDDictionary usedByDataExchange, long oid, DataExchange.Common.DataExchangeType exchangeType)
    {
      usedByDataExchange = new dbOIDDictionary();

      // An oid of 0 skips the lookup, leaving the dictionary empty and returning EmptyResultSet.
      if (oid != 0)
      {
        // Builds the lookup for data exchanges whose sub-object of type Driftsperson has
        // SubObject_OID equal to oid.
        string sqlGetPrimaryResource = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.Driftsperson, new Dictionary<string, object> { { "SubObject_OID", oid } });
        UniLockDBResult result = ReadDataExchangeUsingObject(oid, exchangeType, sqlGetPrimaryResource,  ref usedByDataExchange);
        // A failed read is passed back unchanged; only a successful read goes on to the
        // empty/non-empty check.
        if (!result.IsOk)
        {
          return result;
        }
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


    /// <summary>
    /// Gets all dbPollerMessage_ objects
    /// </summary>
    /// <param name="messages">All PollerMessage_ objects</param>
    /// <returns>UnilockDB result</returns>
    public UniLockDBResult LoadPollerMessages(out List<dbPollerMessage> messages)
    {
      // Predefines
      var result = UniLockDBResult.Error;
     

      // Init
      messages = new List<dbPollerMessage>();

      // The same object type selects the table for the SELECT, the row conversion and the delete
      // that follows.
      var typeMessage = UniLockObjectType.PollerMessage;
      string caller = "LoadPollerMessages";
      DbDataReader reader = null;
      try
      {
        // Create query
        string query = string.Format("SELECT * FROM {0}", UTDatabase.TableNameFromType(typeMessage, m_isServer));

        // Get it from database 
        result = ExecuteReader(out reader, m_DatabaseType, query, caller);

        // Only an exact OK result reads rows; any other result is returned with an empty list.
        if (result == UniLockDBResult.OK)
        {
          // Create objects from reader
          while (reader.Read())
          {
            dbBaseType baseType;
            CreateObjectFromRow(out baseType, reader, typeMessage);
            // Rows that do not convert to dbPollerMessage are skipped rather than added as nulls.
            var message = baseType as dbPollerMessage;

            if (message != null)
            {
              messages.Add(message);
            }
          }
        }
      }
      finally
      {
        CloseReader(reader);
      }

      // Messages are consumed by loading: the whole table is cleared after the read, whether or
      // not the read succeeded, and the delete's outcome does not change the returned result.
      DeleteBaseTypeObjects(typeMessage, "", 0);


      return result;
    }

    /// <summary>
    /// Saves a List of poller messages for the Operator GUI
    /// We need to do all of these at once because we don't want to delete when we're still running dispatch.
    /// </summary>
    /// <param name="messages">A list of the messages</param>
    /// <returns>Saved result</returns>
    public UniLockDBResult SavePollerMessages(List<dbPollerMessage> messages)
    {
      // Predefines
      var result = UniLockDBResult.Error;
      // Selects the poller message table for both the delete and the bulk-copy destination.
      var typeMessage = UniLockObjectType.PollerMessage;

      // Init
      if (messages == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePollerMessages  {0}  Messages", ULServerStringResources.DataLayerManagerType_Trace5);
        return result;
      }

      // The old messages are removed before the new ones are built, and this delete result is what
      // the method returns.
      result = DeleteBaseTypeObjects(typeMessage, "", 0);

      // An empty list just leaves the table cleared.
      if (messages.Count > 0)
      {
        try
        {
          // Create a DataTable with the modified rows.
          DataTable dtMessages = dbPollerMessage.GetDataTable();

          foreach (dbPollerMessage message in messages)
          {
            // Create a DataRow with the schema or DataTable dbP
            var datarow = dtMessages.NewRow();
            // Copies each stored column by name into the row; a name missing from the GetDataTable
            // schema makes the indexer throw, which the catch below traces.
            foreach (KeyValuePair<String, Object> kvp in message.m_ColumnNameObjects)
            {
              var value = kvp.Value;

              // Workaround for data types that are shorter than what we need on the server.
              if (value is int)
              {
                // Int values are written as unboxed ints; every other value is stored as it is.
                datarow[kvp.Key] = (int)value;
              }
              else
              {
                datarow[kvp.Key] = value;
              }
            }
            // Add this row to our data table
            dtMessages.Rows.Add(datarow);
          }

          // The bulk copy opens its own connection from the data database connection string.
          using (SqlBulkCopy sqlBulk = new SqlBulkCopy(DatabaseConnectionProvider.DataDbConnectionString))
          {
            sqlBulk.DestinationTableName = UTDatabase.TableNameFromType(typeMessage, m_isServer);
            // With no ColumnMappings, SqlBulkCopy maps source columns to destination columns by
            // position, so the DataTable column order must match the table's column order.
            sqlBulk.WriteToServer(dtMessages);
            sqlBulk.Close();
          }
        }
        catch (Exception ex)
        {
          // A bulk-copy failure is only traced; the returned result still reflects the earlier
          // delete.
          SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePollerMessages  Exception  {0}", ex.Message);
        }
      }

      return result;
    }

    /// <summary>
    /// Loads the DataImport
    /// </summary>
    /// <param name="dataExchangeChannels"></param>
    /// <param name="dataExchangeItems"></param>
    /// <param name="primaryResources"></param>
    /// <param name="subObjects"></param>
    /// <param name="primaryResourcesPrioritized"></param>
    /// <param name="subObjectsPrioritized"></param>
    /// <returns></returns>
    public UniLockDBResult LoadDataExchange(
      out List<dbDataExchange> dataExchangeChannels,
      out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems,
      out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryResources,
      out Dictionary<long, List<dbDataExchangeSubObject>> subObjects,
      out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryResourcesPrioritized,
      out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized,
      DataExchange.Common.DataExchangeType exchangeType)
    {
      // Load DataImportChannels
      var result = LoadDataExchangeChannels(out dataExchangeChannels, exchangeType);
      // The output dictionaries are created empty up front, so callers get non-null collections
      // even when an earlier step fails and later loads never run.
      dataExchangeItems = new Dictionary<long, List<dbDataExchangeItem>>();
      primaryResources = new Dictionary<long, List<dbDataExchangePrimaryObject>>();
      subObjects = new Dictionary<long, List<dbDataExchangeSubObject>>();
      primaryResourcesPrioritized = new Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>>();
      subObjectsPrioritized = new Dictionary<long, List<dbDataExchangeSubObjectPrioritized>>();

      // Load DataImportItems
      if (result.IsOk)
      {
        // Each later load runs only if every earlier one succeeded; the first failing result is
        // returned and the remaining outputs stay empty.
        result = LoadDataExchangeItems(out dataExchangeItems);
      }
      // Load DataImportPrimaryResources
      if (result.IsOk)
      {
        result = LoadDataExchangePrimaryResources(out primaryResources);
      }
      // Load DataImportSubObjects
      if (result.IsOk)
      {
        result = LoadDataExchangeSubObjects(out subObjects);
      }
      // Load DataImportPrimaryResourcesPrioritized
      if (result.IsOk)
      {
        result = LoadDataExchangePrimaryResourcesPrioritized(out primaryResourcesPrioritized);
      }
      // Load DataImportSubObjectsPrioritized
      if (result.IsOk)
      {
        result = LoadDataExchangeSubObjectsPrioritized(out subObjectsPrioritized);
      }
      // Holds the channel result if that failed, otherwise the result of the last load that ran.
      return result;
    }




    /// <summary>
    /// Save the DataImport channels
    /// </summary>
    /// <param name="dataExchangeChannels"></param>
    /// <returns></returns>
    public UniLockDBResult SaveDataExchangeChannels(List<dbDataExchange> dataExchangeChannels)
    {
      UniLockDBResult result = UniLockDBResult.Error;
      var typeImportChannel = UniLockObjectType.DataExchange;
      // Passed to ExecuteNonQuery for each insert.
      var caller = "SaveDataExchangeChannel";
      // Init
      if (dataExchangeChannels == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeChannel  {0}  DataExport", ULServerStringResources.DataLayerManagerType_Trace5);
        return result;
      }
      // Delete old data exchange from database
      result = DeleteBaseTypeObjects(typeImportChannel, string.Empty, 0);
      // Insert the new data exchange to database
      if (result.IsOk)
      {
        foreach (var item in dataExchangeChannels)
        {
          // Only channels with a positive OID are written; e.g. for three channels where the
          // second has OID 0, the first is inserted, Error is returned and the third is never
          // written, after the old rows were already deleted.
          if (item.OID > 0)
          {
            var queryInsert = "INSERT INTO " + UTDatabase.TableNameFromType(typeImportChannel, m_isServer) + " " + ValuelistFromType(typeImportChannel, item,
              UpdateOrInsert.Insert);
            int rows;
            result = ExecuteNonQuery(out rows, m_DatabaseType, queryInsert, caller);
            if (!result.IsOk)
            {
              // Stops at the first failed insert and returns that result.
              break;
            }
          }
          else
          {
            result = UniLockDBResult.Error;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Saves the complete setup for a data exchange
    /// </summary>
    /// <param name="dataExchangeItems"></param>
    /// <param name="primaryResources"></param>
    /// <param name="subObjects"></param>
    /// <param name="primaryResourcesPrioritized"></param>
    /// <param name="subObjectsPrioritized"></param>
    /// <returns></returns>
    public UniLockDBResult SaveDataExchangeSetups(List<dbDataExchangeItem> dataExchangeItems,
      List<dbDataExchangePrimaryObject> primaryResources,
      List<dbDataExchangeSubObject> subObjects,
      List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized,
      List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized)
    {
      UniLockDBResult result = UniLockDBResult.Error;

      try
      {
        // Save DataExchangeItems
        result = SaveDataExchangeItems(dataExchangeItems);
        if (result.IsOk)
        {
          result = SaveDataExchangePrimaryResources(primaryResources);
        }
        if (result.IsOk)
        {
          result = SaveDataExchangeSubObjects(subObjects);
        }
        if (result.IsOk)
        {
          result = SaveDataExchangePrimaryResourcesPrioritized(primaryResourcesPrioritized);
        }
        if (result.IsOk)
        {
          result = SaveDataExchangeSubObjectsPrioritized(subObjectsPrioritized);
        }

      }
      catch (TransactionAbortedException ex)
      {
        result = UniLockDBResult.Error;

        // The exception is attached to the Error result so the caller can inspect it.
        result.Exception = ex;

        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExport  TransactionAbortedException  {0} ", ex.Message);
      }

      return result;
    }

    /// <summary>
    /// Load the web control
    /// </summary>
    public UniLockDBResult LoadWebControl(out dbWebControl webControl)
    {
      UniLockDBResult result = UniLockDBResult.Error;
      UniLockObjectType typeWebControl = UniLockObjectType.WebControl;
      webControl = new dbWebControl();
      var caller = "LoadDataImport";

      // Select * from WebControl
      string query = string.Format("SELECT * FROM {0}", UTDatabase.TableNameFromType(typeWebControl, m_isServer));
      List<dbBaseType> webControlList;
      // Reads every row of the web-control table; only the first is used.
      result = ExecuteReaderAndCreateObjects(out webControlList, m_DatabaseType, typeWebControl, query, caller);

      // An OK query with no rows leaves result OK and returns the default dbWebControl created
      // above.
      if (result == UniLockDBResult.OK)
      {
        if (webControlList.Count > 0)
        {
          // A first row of another type is reported as Error with the default object.
          if (webControlList[0] is dbWebControl)
          {
            webControl = webControlList[0] as dbWebControl;
            result = UniLockDBResult.OK;
          }
          else
          {
            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadWebControl  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, (webControlList[0]).ToString());
            result = UniLockDBResult.Error;
          }
        }

      }
      else
      {
        // A failed query is turned into OK with a default web control, so callers always receive a
        // usable object.
        webControl = new dbWebControl();
        result = UniLockDBResult.OK;
      }

      return result;
    }

    /// <summary>
    /// Save the web control object
    /// </summary>
    /// <param name="webControl">The web control to save</param>
    /// <returns>UnilockDB result</returns>
    public UniLockDBResult SaveWebControl(dbWebControl webControl)
    {
      UniLockDBResult result = UniLockDBResult.Error;
      UniLockObjectType typeWebControl = UniLockObjectType.WebControl;
      var caller = "SaveWebControl";

      // Init
      if (webControl == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveWebControl  {0}  WebControl", ULServerStringResources.DataLayerManagerType_Trace5);
        return result;
      }

      // First create the 'delete' sql command
      result = DeleteBaseTypeObjects(typeWebControl, "", 0);

      // The insert runs only after the table was cleared, so this call leaves just its own row in
      // the table.
      if (result == UniLockDBResult.OK)
      {
        // Create query
        string query = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(typeWebControl, m_isServer), ValuelistFromType(typeWebControl, webControl, UpdateOrInsert.Insert));
        int rows = 0;

        // Save it
        result = ExecuteNonQuery(out rows, m_DatabaseType, query, caller);
        if (result != UniLockDBResult.OK)
        {
          SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveWebControl  Unable to Save WebControl object  {0}", result);
        }
      }
      else
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveWebControl  Unable to Delete WebControl object  {0}", result);
      }

      return result;
    }

    #region DataLayerManager

    /// <summary>
    /// Load a department
    /// </summary>
    /// <param name="objectOID">OID of the object</param>
    /// <param name="department">the department</param>
    /// <returns>UnilockDB result</returns>
    public UniLockDBResult LoadAfdeling(long objectOID, out long department)
    {
      // Stays 0 if the query fails.
      department = 0;

      dbAfdelingsListe dep;
      // Delegates to the single-object overload and only extracts the department OID from it.
      var result = LoadAfdeling(objectOID, out dep);

      if (result == UniLockDBResult.OK)
      {
        // When the query succeeds but no row matches, dep is the empty instance created by the
        // other overload.
        department = dep.DepartmentOid;
      }

      return result;
    }

    /// <summary>
    /// Load a department
    /// </summary>
    /// <param name="objectOID">OID of the object</param>
    /// <param name="department">the department</param>
    /// <returns>UnilockDB result</returns>
    public UniLockDBResult LoadAfdeling(long objectOID, out dbAfdelingsListe department)
    {
      //Predefine
      var result = UniLockDBResult.Error;
      var typeAfdeling = UniLockObjectType.Afdelingsliste;
      department = new dbAfdelingsListe();
      string caller = "LoadAfdeling";

      // Filters department rows by the owning object.
      string query = string.Format("SELECT * FROM {0} WHERE Objekt_OID={1}", UTDatabase.TableNameFromType(typeAfdeling, m_isServer), objectOID);
      List<dbBaseType> departmentList;
      result = ExecuteReaderAndCreateObjects(out departmentList, m_DatabaseType, typeAfdeling, query, caller);

      if (result == UniLockDBResult.OK)
      {
        if (departmentList.Count > 0)
        {
          // If several rows match, only the first is returned.
          department = departmentList[0] as dbAfdelingsListe;
        }
      }

      return result;
    }

    /// <summary>
    /// Load the department list for a object
    /// </summary>
    /// <param name="objectOID">The object</param>
    /// <param name="departments">The departments</param>
    /// <returns>UnilockDB result</returns>
    public UniLockDBResult LoadAfdeling(long objectOID, out List<dbAfdelingsListe> departments)
    {
      // Predefines
      UniLockDBResult result = UniLockDBResult.Error;
      UniLockObjectType typeAfdeling = UniLockObjectType.Afdelingsliste;

      departments = new List<dbAfdelingsListe>();
      string caller = "LoadAfdeling List<>";

      // Unfiltered: returns the department rows of all objects.
      string query = string.Format("SELECT * FROM {0}", UTDatabase.TableNameFromType(typeAfdeling, m_isServer));
      List<dbBaseType> departmentList;
      result = ExecuteReaderAndCreateObjects(out departmentList, m_DatabaseType, typeAfdeling, query, caller);

      if (result == UniLockDBResult.OK)
      {
        dbAfdelingsListe dep;
        foreach (dbBaseType dbType in departmentList)
        {
          dep = dbType as dbAfdelingsListe;
          departments.Add(dep);
        }
      }

      return result;
    }

    /// <summary>
    /// Save a departments
    /// </summary>
    /// <param name="listeElement">The department to save</param>
    /// <returns>The UnilockDB result</returns>
    public UniLockDBResult SaveAfdeling(dbAfdelingsListe listeElement)
    {
      // Predefines
      UniLockDBResult result = UniLockDBResult.Error;
      UniLockObjectType typeAfdeling = UniLockObjectType.Afdelingsliste;
      string caller = "SaveAfdeling";

      // Init
      if (listeElement == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAfdeling  {0}  ListeElement", ULServerStringResources.DataLayerManagerType_Trace5);
        return result;
      }

      // First create the 'delete' sql command
      result = DeleteBaseTypeObjects(typeAfdeling, "Objekt_OID", listeElement.ObjectOid);

      if (result == UniLockDBResult.OK)
      {
        // Runs only after a successful delete; otherwise the delete result is returned.
        string query = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(typeAfdeling, m_isServer), ValuelistFromType(typeAfdeling, listeElement, UpdateOrInsert.Insert));
        int rows = 0;
        result = ExecuteNonQuery(out rows, m_DatabaseType, query, caller);
      }

      return result;
    }

    #endregion

    #region HardwareInformation


    /// <summary>
    /// Replaces the stored machine info in the database given by dbType, using the same
    /// delete-then-insert pattern as the web control.
    /// </summary>
    public UniLockDBResult SaveMachineInfo(dbMachineInfo machineInfo, DatabaseType dbType)
    {
      // Init
      var result = UniLockDBResult.Error;

      if (machineInfo == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveMachineInfo  {0}  MachineInfo", ULServerStringResources.DataLayerManagerType_Trace5);

        return result;
      }

      // This overload of DeleteBaseTypeObjects takes the database explicitly and clears every
      // machine-info row there.
      result = DeleteBaseTypeObjects(dbType, UniLockObjectType.MachineInfo, "", 0);

      if (result == UniLockDBResult.OK)
      {
        // The table name is resolved with m_isServer whatever dbType is passed.
        string query = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(UniLockObjectType.MachineInfo, m_isServer), ValuelistFromType(UniLockObjectType.MachineInfo, machineInfo, UpdateOrInsert.Insert));
        int rows = 0;
        var caller = "SaveMachineInfo";
        result = ExecuteNonQuery(out rows, dbType, query, caller);
      }

      return result;
    }

    /// <summary>
    /// Reads the first machine-info row from the given database; a missing row yields OK with a
    /// default object, a failed query yields its error result.
    /// </summary>
    public UniLockDBResult LoadMachineInfo(out dbMachineInfo machineInfo, DatabaseType dbType)
    {
      // Init
      var result = UniLockDBResult.Error;
      var typeMachineInfo = UniLockObjectType.MachineInfo;
      machineInfo = new dbMachineInfo();

      var caller = "LoadMachineInfo";
      string query = "SELECT * FROM " + UTDatabase.TableNameFromType(typeMachineInfo, m_isServer);
      List<dbBaseType> dataList;
      result = ExecuteReaderAndCreateObjects(out dataList, dbType, typeMachineInfo, query, caller);

      if (result == UniLockDBResult.OK)
      {
        if (dataList.Count > 0)
        {
          // A first row of another type turns the result into Error, and the default object is
          // returned.
          if (dataList[0] is dbMachineInfo)
          {
            machineInfo = dataList[0] as dbMachineInfo;
          }
          else
          {
            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadMachineInfo  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, (dataList[0]).ToString());
            result = UniLockDBResult.Error;
          }
        }
      }

      return result;
    }
    #endregion

    /// <summary>
    /// Loads the current poller status.
    /// If there is no current poller status (new installation) a 'new' dbPollerStatus is returned.
    /// </summary>
    /// <param name="pollerStatus">[OUT] The current poller status</param>
    /// <returns>If query executed successfully -> UniLockResult.OK else UniLockResult.Error</returns>
    public UniLockDBResult LoadPollerStatus(out dbPollerStatus pollerStatus)
    {
      // Init
      pollerStatus = new dbPollerStatus();
      // The caller name for tracing is taken from DebugInfo rather than written out as a literal.
      var caller = DebugInfo.GetMethodInfo();
      //Query
      string query = "SELECT * FROM " + UTDatabase.TableNameFromType(UniLockObjectType.PollerStatus, m_isServer);
      //Execute query
      List<dbBaseType> dataList;
      // Poller status is read from the UniLockServer database, not from m_DatabaseType.
      var result = ExecuteReaderAndCreateObjects(out dataList, DatabaseType.UniLockServer, UniLockObjectType.PollerStatus, query, caller);
      //Verify
      if (result == UniLockDBResult.OK)
      {
        //Verify
        if (dataList.Count > 0)
        {
          //Verify
          if (dataList[0] is dbPollerStatus)
          {
              //Load
              pollerStatus = dataList[0] as dbPollerStatus;
          }
          else
          {
            // Logs the unexpected row through its ToString via string.Format.
            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(string.Format(" {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, dataList[0])));
            result = UniLockDBResult.Error;
          }
        }
      }
      else
      {
       //Fill values
       //Set the default poller status
        pollerStatus.StatusNumber = PollerStatusEnum.Undefined;
        // Only the failed-query path sets a status and machine name; an OK query with no rows
        // returns the new dbPollerStatus as created.
        pollerStatus.CurrentMachineName = Environment.MachineName;
       //Set return value
        result = UniLockDBResult.OK;
      }
      //Return
      return result;
    }
  }
}
