/*
 * Reads and updates rows in the ULDB and LogDB databases through inherited helpers (ExecuteReader,
 * ExecuteScalar, ExecuteNonQuery, EmptyTable, TruncateTable) and through connections opened
 * directly from the connection provider. The public lookups check the object type's category
 * first, then build SQL from the table name for that type, run it, and turn failures into traced
 * UniLockDBResult values instead of exceptions. The list and dictionary loaders share one pattern:
 * skip rows with null or empty key columns, and report an error on exception while keeping the
 * rows already read. The constructor hooks the provider's ClosingConnections event, so closing
 * connections can wait up to one second on a log cleanup flagged as running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {
        /// <summary>
        /// Starts unsignalled. OnClosingConnections resets it and then waits on it, so whatever
        /// sets it decides how soon connection closing may continue.
        /// </summary>
        private ManualResetEvent m_LogDbCleanupDone;
        /// <summary>
        /// OnClosingConnections reads and clears this flag. The wait happens only while it is true;
        /// when it is false, the closing handler returns at once.
        /// </summary>
        private bool m_LogDbCleanupExecuting;

        /// <summary>
        /// These three collaborators are set only by the four-argument constructor. With the
        /// one-argument constructor they stay null.
        /// </summary>
        private readonly IEffectiveAccessRightsRepository m_EffectiveAccessRightsRepository;
        private readonly IGroupManipulator m_GroupManipulator;
        private readonly IPersonManipulator m_PersonManipulator;

        /// <summary>
        /// Subscribes to the provider's ClosingConnections, so each instance runs
        /// OnClosingConnections when the provider closes its connections. It starts with the event
        /// unsignalled and no cleanup flagged.
        /// </summary>
        public DataManipulatorMssql(IDatabaseConnectionProvider databaseConnectionProvider)
            : base(databaseConnectionProvider)
        {
            databaseConnectionProvider.ClosingConnections += OnClosingConnections;

            m_LogDbCleanupDone = new ManualResetEvent(false);
            m_LogDbCleanupExecuting = false;
        }

        /// <summary>
        /// Chains to the one-argument constructor first, so the event subscription and cleanup
        /// state are set up before the collaborators are stored.
        /// </summary>
        public DataManipulatorMssql(IDatabaseConnectionProvider databaseConnectionProvider, IEffectiveAccessRightsRepository effectiveAccessRightsRepository, IGroupManipulator groupManipulator, IPersonManipulator personManipulator)
            : this(databaseConnectionProvider)
        {
            m_EffectiveAccessRightsRepository = effectiveAccessRightsRepository;
            m_GroupManipulator = groupManipulator;
            m_PersonManipulator = personManipulator;
        }

        /// <summary>
        /// Runs when the provider closes connections. It waits only if a log database cleanup is
        /// flagged as executing, and any exception is swallowed so it never reaches the code
        /// raising the event.
        /// </summary>
        private void OnClosingConnections()
        {
            try
            {
                //Logdatabase cleanup
                if (m_LogDbCleanupExecuting)
                {
                    // Reset comes before clearing the flag, so a signal left over from an earlier
                    // run cannot end the wait below at once.
                    m_LogDbCleanupDone.Reset();
                    m_LogDbCleanupExecuting = false;
                    // Blocks the closing thread for at most 1000 ms. If the event is not set in
                    // that time, the handler returns anyway, so closing is delayed by one second
                    // at most.
                    m_LogDbCleanupDone.WaitOne(1 * 1000);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delegates to EmptyTable on the ULDB database. The table name is passed through as given.
        /// </summary>
        public void EmptyDataDbTable(string tableName)
        {
            EmptyTable(DatabaseType.ULDB, tableName);
        }

        /// <summary>
        /// Same as EmptyDataDbTable but goes through TruncateTable.
        /// </summary>
        public void TruncateDataDbTable(string tableName)
        {
            TruncateTable(DatabaseType.ULDB, tableName);
        }

        /// <summary>
        /// Goes through EmptyTable, not TruncateTable, on the LogDB event-log table. The name comes
        /// from the LogEvent object type, without the dbo schema prefix.
        /// </summary>
        public void TruncateLogDbTable()
        {
            EmptyTable(
                DatabaseType.LogDB,
                UTDatabase.TableNameFromType(UniLockObjectType.LogEvent, addSchemaDbo: false));
        }
        #region TerminalFunctions

        /// <summary>
        /// Lists every person whose PIN code is shared with another person, ignoring PIN 0. It
        /// returns true only when the query ran and found no such person. Example: A and B both
        /// have 1234, and C and D both have 0; A and B are returned ordered by PIN then name, and
        /// the result is false.
        /// </summary>
        public bool CanMakePINCodesUnique(out Dictionary<long, string> personList)
        {
            bool result = false;
            personList = new Dictionary<long, string>();
            // The subquery groups persons by PINKode and keeps codes used more than once that are
            // not 0. The outer query returns OID and name for every person holding one of those
            // codes.
            string sqlStatement = string.Format(
                "SELECT OID, Navn FROM {0} WHERE PINKode IN (Select PINKode FROM {0} Group By PINKode Having ((Count(PINKode) > 1) AND (PINKode!=0))) ORDER BY PINKode, Navn",
                UTDatabase.TableNameFromType(UniLockObjectType.Person, addSchemaDbo: false));
            DbDataReader reader = null;
            bool queried = false;

            try
            {
                if (ExecuteReader(out reader, DatabaseType.ULDB, sqlStatement) == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        // OID is read as a 32-bit int and widened into the long key. Add throws on
                        // a repeated OID; the empty catch swallows that and the method returns
                        // false.
                        int oid = reader.GetInt32(0);
                        string nameString = reader.GetString(1);
                        //long oid, string name
                        personList.Add(oid, nameString);
                    }
                    // Set only after all rows are read, so a failure part-way through leaves it
                    // false.
                    queried = true;
                }
            }
            catch
            {
            }
            finally
            {
                // The result is computed in finally. A failed query or a swallowed exception
                // makes the method return false.
                result = queried && personList.Count == 0;
                // Closes the reader on every path, whatever the query result.
                CloseReader(reader);
            }

            return result;
        }

        /// <summary>
        /// Sets PINKode to 0 either for every person, when personList is null, or for the OIDs in
        /// the list's keys; the names are unused. List updates are sent as concatenated statements
        /// in batches of up to 200. The first failing batch stops the loop.
        /// </summary>
        public UniLockDBResult ResetAllPINCodes(Dictionary<long, string> personList)
        {
            const UniLockObjectType objectType = UniLockObjectType.Person;

            // Starts as Error, so an empty non-null list sends no statement and returns Error.
            UniLockDBResult dbResult = UniLockDBResult.Error;
            string functionName = string.Format("ResetAllPINCodes(). PersonList:{0}", personList == null ? NULL_VALUE : string.Format("Count = {0}", personList.Count));
            int rowsAffected;
            if (personList == null)
            {
                //reset all data in DB
                string sqlString = string.Format("UPDATE {0} SET PINKode=0", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false));
                try
                {
                    // One UPDATE without a WHERE clause resets every row of the person table.
                    dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.ULDB, sqlString, functionName);
                }
                catch (Exception e)
                {
                    // The exception is stored on the Error result and traced, and the method
                    // returns that result instead of throwing.
                    dbResult.Exception = e;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::ResetAllPINCodes  Exception  {0}", e.Message);
                }
            }
            else
            {
                // Counts statements in the current batch. It is reset on every send and never
                // exceeds 200, so a ushort is enough.
                ushort updatedRecords = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (KeyValuePair<long, string> pair in personList)
                {
                    // Each entry appends one UPDATE for its OID. Example: key 17 adds an UPDATE
                    // setting PINKode=0 WHERE OID=17 to the current batch.
                    sb.AppendFormat("UPDATE {0} SET PINKode=0 WHERE OID={1}", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false), pair.Key);
                    updatedRecords++;
                    // Example: 450 entries send two batches of 200 inside the loop and the last 50
                    // after it.
                    if (updatedRecords >= 200)
                    {
                        //reset data in DB
                        dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.ULDB, sb.ToString(), functionName);
                        if (dbResult != UniLockDBResult.OK)
                        {
                            // The builder is cleared before breaking, so the check after the loop
                            // finds it empty.
                            sb.Length = 0;
                            break;
                        }
                        // Both the counter and the text are cleared after a successful send, so
                        // the next batch starts empty.
                        updatedRecords = 0;
                        sb.Length = 0;
                    }
                }

                // After a break the text of the failed batch has been cleared, so nothing is sent
                // again and the failing result is kept.
                if (sb.Length > 0)
                {
                    //reset data in DB
                    dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.ULDB, sb.ToString(), functionName);
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Get dictionary with OID - ConrolPoint IDNumber
        /// </summary>
        /// <param name="controlPointIdDictionary">Result dictionary with keys as OID and values as IDNumber</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary)
        {
            // Creates the dictionary before the query, so the caller always gets an instance, even
            // on error or when the provider is not started.
            controlPointIdDictionary = new Dictionary<long, int>();
            string sql = string.Format("SELECT OID,IDNummer FROM {0}", UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint, addSchemaDbo: false));
            // Resolves to the non-generic overload, which forwards to the generic loader with long
            // keys and int values.
            return LoadDictionaryFromDatabase(controlPointIdDictionary, sql);
        }

        /// <summary>
        /// Performs a lookup and returns the Control Point ID number for the ControlPoint with that OID
        /// </summary>
        /// <param name="idNumber">ID number for requested ControlPoint.</param>
        /// <param name="oid">OID for the requested ControlPoint.</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid) // OID as in unique ControlPoint identifier
        {
            // The SQL is built before the zero check and is unused when oid is 0.
            string sql = string.Format("SELECT IDNummer FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint, addSchemaDbo: false), oid);
            string functionName = string.Format("(GetControlPointIdNumberFromOid - OID/Type: {0}/{1}", oid, oid);
            idNumber = 0;
            // OID 0 is rejected without a query, and idNumber stays 0.
            if (oid == 0)
            {
                return UniLockDBResult.Error;
            }

            UniLockDBResult dbResult;
            try
            {
                object idNumberObject;
                dbResult = ExecuteScalar(out idNumberObject, DatabaseType.ULDB, sql, functionName);
                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetControlPointIdNumberFromOid  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }
                // Runs even after a non-OK result, so idNumber gets whatever the scalar converts
                // to (0 for null) while the non-OK status is still returned.
                idNumber = Convert.ToInt32(idNumberObject);
            }
            catch (Exception e)
            {
                // A conversion failure, for example a non-numeric scalar, also lands here and is
                // reported as Error.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetControlPointIdNumberFromOid  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Loads database records to Key-Value dictionary
        /// </summary>
        /// <param name="dictionary">Resulting Dictionary. Must be already initialized. Keys must be unique</param>
        /// <param name="sql">SQL string to execute. Must result in 2 columns for the passed TKey and TValue types</param>
        /// <returns>UniLockDBResult</returns>
        private UniLockDBResult LoadDictionaryFromDatabase(Dictionary<long, int> dictionary, string sql)
        {
            // Forwards to the generic loader with long keys and int values.
            return LoadDictionaryFromDatabase<long, int>(dictionary, sql);
        }

        /// <summary>
        /// Reads the first two columns of each row into the caller's dictionary using its own
        /// connection. It returns OK even when the provider is not started, in which case nothing
        /// is read and the dictionary stays as it was.
        /// </summary>
        private UniLockDBResult LoadDictionaryFromDatabase<TKey, TValue>(Dictionary<TKey, TValue> dictionary, string sql)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                if (DatabaseConnectionProvider.IsStarted)
                {
                    // The using blocks dispose reader, command and connection in reverse order,
                    // even when an exception leaves the loop early.
                    using (DbConnection connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.ULDB))
                    {
                        connection.Open();
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = sql;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    TKey key = default(TKey);
                                    TValue value = default(TValue);
                                    bool keyIsValid = false;
                                    bool valueIsValid = false;

                                    if (!reader.IsDBNull(0))
                                    {
                                        // Convert.ChangeType lets a column of another numeric type
                                        // fill TKey; for example, an int OID from SQL becomes a
                                        // long key. A value that cannot be converted throws, and
                                        // the whole load reports Error.
                                        key = (TKey)Convert.ChangeType(reader.GetValue(0), typeof(TKey));
                                        keyIsValid = true;
                                    }
                                    if (!reader.IsDBNull(1))
                                    {
                                        value = (TValue)Convert.ChangeType(reader.GetValue(1), typeof(TValue));
                                        valueIsValid = true;
                                    }
                                    // A row is kept only when both columns are non-null. The key
                                    // != null test matters only for reference-type keys. The
                                    // indexer lets a later row with the same key replace the
                                    // earlier value instead of throwing.
                                    if (keyIsValid && key != null && valueIsValid)
                                    {
                                        dictionary[key] = value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rows added before the exception stay in the caller's dictionary.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDictionaryFromDatabase  Exception {0}", e.Message);
            }
            return result;
        }

        /// <summary>
        /// Loads Guid, OID and name for every row of a MainLevel type's table. Groups are limited
        /// to GruppeType 1, and rows are ordered by name except for CommonEventReport.
        /// </summary>
        public UniLockDBResult GetIdentifierList(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            identifierList = new List<ObjectIdentifiers>();
            // A type outside the MainLevel category is traced and answered with OK and an empty
            // list, not an error.
            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.MainLevel)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetIdentifierList  {0}  ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            string sql = string.Format("SELECT Guid,OID,Navn FROM {0}", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false));
            // For groups, only rows with GruppeType 1 are listed.
            if (objectType == UniLockObjectType.Group)
            {
                sql = string.Format("{0} WHERE GruppeType=1", sql);
            }
            // CommonEventReport rows are ordered by OID; every other type is ordered by name.
            if (objectType == UniLockObjectType.CommonEventReport) //use natuaral insert order
            {
                sql = string.Format("{0} ORDER BY OID", sql);
            }
            else
            {
                sql = string.Format("{0} ORDER BY Navn", sql);
            }
            // The out value was created as a List above, so this cast yields that same instance,
            // and the loader fills what the caller receives.
            dbResult = LoadIdentifierListFromDatabase(identifierList as List<ObjectIdentifiers>, sql);

            return dbResult;
        }

        /// <summary>
        /// Appends one ObjectIdentifiers per qualifying row in the order the SQL returns them,
        /// using its own connection. It returns OK without reading when the provider is not
        /// started.
        /// </summary>
        private UniLockDBResult LoadIdentifierListFromDatabase(List<ObjectIdentifiers> identifierList, string sql)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                if (DatabaseConnectionProvider.IsStarted)
                {
                    using (DbConnection connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.ULDB))
                    {
                        connection.Open();
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = sql;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    Guid guid = Guid.Empty;
                                    int oid = 0;
                                    string name = null;

                                    // Columns are read by position, so the query must select Guid,
                                    // OID and Navn in that order.
                                    if (!reader.IsDBNull(0))
                                    {
                                        guid = reader.GetGuid(0);
                                    }
                                    if (!reader.IsDBNull(1))
                                    {
                                        // The OID column is read as a 32-bit int. A null OID
                                        // leaves 0.
                                        oid = reader.GetInt32(1);
                                    }
                                    if (!reader.IsDBNull(2))
                                    {
                                        name = reader.GetString(2);
                                    }
                                    // A row is added only with a non-empty Guid and a non-null
                                    // name. A null OID does not exclude it and gives Oid 0.
                                    // Repeated rows are appended again, since a list has no key.
                                    if (guid != Guid.Empty && name != null)
                                    {
                                        identifierList.Add(new ObjectIdentifiers
                                        {
                                            Guid = guid,
                                            Name = name,
                                            Oid = oid
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Identifiers added before the exception stay in the caller's list.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadIdentifierListFromDatabase  Exception {0}", e.Message);
            }

            return result;
        }

        /// <summary>
        /// Loads database records to Key-Value dictionary where value is the object name
        /// </summary>
        /// <param name="guidDictionary">Resulting Dictionary with keys as Guid and values as object name</param>
        /// <param name="objectType">Type of the objects to load</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            // Same type check, filter and ordering as GetIdentifierList, but keyed by Guid with
            // the name as value. Because a dictionary is filled, the SQL ordering does not carry
            // over to enumeration.
            UniLockDBResult dbResult = UniLockDBResult.OK;
            guidDictionary = new Dictionary<Guid, string>();
            // A type outside the MainLevel category returns OK with an empty dictionary after
            // tracing.
            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.MainLevel)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetOIDDictionary  {0}  ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            // Columns are read by position: Guid first, then Navn.
            string sql = string.Format("SELECT Guid,Navn FROM {0}", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false));
            if (objectType == UniLockObjectType.Group)
            {
                sql = string.Format("{0} WHERE GruppeType=1", sql);
            }
            if (objectType == UniLockObjectType.CommonEventReport) //use natuaral insert order
            {
                sql = string.Format("{0} ORDER BY OID", sql);
            }
            else
            {
                sql = string.Format("{0} ORDER BY Navn", sql);
            }
            dbResult = LoadGuidDictionaryFromDatabase(guidDictionary, sql);

            return dbResult;
        }

        /// <summary>
        /// Fills the caller's Guid-to-name dictionary using its own connection, skipping rows with
        /// an empty or null Guid or a null name.
        /// </summary>
        private UniLockDBResult LoadGuidDictionaryFromDatabase(Dictionary<Guid, string> guidDictionary, string sql)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                if (DatabaseConnectionProvider.IsStarted)
                {
                    using (DbConnection connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.ULDB))
                    {
                        connection.Open();
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = sql;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    Guid guid = Guid.Empty;
                                    string name = null;

                                    if (!reader.IsDBNull(0))
                                    {
                                        guid = reader.GetGuid(0);
                                    }
                                    if (!reader.IsDBNull(1))
                                    {
                                        name = reader.GetString(1);
                                    }
                                    if (guid != Guid.Empty && name != null)
                                    {
                                        // The indexer lets a later row with the same Guid
                                        // overwrite the earlier name instead of throwing.
                                        guidDictionary[guid] = name;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Entries added before the exception stay in the caller's dictionary.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadGuidDictionaryFromDatabase  Exception {0}", e.Message);
            }
            return result;
        }

        /// <summary>
        /// Gets a OID dictionary (Key = OID, Value = Name, resolved from type of objects in method parameter)
        /// </summary>
        /// <param name="oidDictionary">Resulting OID dictionary</param>
        /// <param name="objectType">Type of the objects to load</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult GetOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            // Same type check, Group filter and ordering as GetIdentifierList, but returns
            // OID-to-name pairs in a dbOIDDictionary.
            UniLockDBResult dbResult = UniLockDBResult.OK;
            oidDictionary = new dbOIDDictionary();
            // A type outside the MainLevel category gives OK with an empty dbOIDDictionary.
            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.MainLevel)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetOIDDictionary  {0}  ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            string sql = string.Format("SELECT OID,Navn FROM {0}", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false));
            if (objectType == UniLockObjectType.Group)
            {
                sql = string.Format("{0} WHERE GruppeType=1", sql);
            }
            if (objectType == UniLockObjectType.CommonEventReport) //use natuaral insert order
            {
                sql = string.Format("{0} ORDER BY OID", sql);
            }
            else
            {
                sql = string.Format("{0} ORDER BY Navn", sql);
            }
            // Passes a dbOIDDictionary, so this resolves to the overload below that fills its
            // Elements.
            dbResult = LoadDictionaryFromDatabase(oidDictionary, sql);

            return dbResult;
        }

        /// <summary>
        /// Fills oidDictionary.Elements from an OID column and a name column using its own
        /// connection. It returns OK without reading when the provider is not started.
        /// </summary>
        private UniLockDBResult LoadDictionaryFromDatabase(dbOIDDictionary oidDictionary, string sql)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                if (DatabaseConnectionProvider.IsStarted)
                {
                    using (DbConnection connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.ULDB))
                    {
                        connection.Open();
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = sql;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    long oid = 0;
                                    string name = null;

                                    if (!reader.IsDBNull(0))
                                    {
                                        // The OID is read as a 32-bit int and widened to long. A
                                        // null OID stays 0.
                                        oid = reader.GetInt32(0);
                                    }
                                    if (!reader.IsDBNull(1))
                                    {
                                        name = reader.GetString(1);
                                    }
                                    // Rows with OID 0, including a null OID, or with a null name
                                    // are skipped. A repeated OID overwrites the earlier name.
                                    if (oid != 0 && name != null)
                                    {
                                        oidDictionary.Elements[oid] = name;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDictionaryFromDatabase  Exception {0}", e.Message);
            }
            return result;
        }

        /// <summary>
        /// Performs a lookup for an unique object with the specified guid in the database table specified by type.
        /// </summary>
        /// <param name="objectGuid">The unique object key</param>
        /// <param name="objectType">The database table type</param>
        /// <param name="oid">The OID of the object (out)</param>
        /// <returns>OK if successful and an element has been found; Error otherwise</returns>
        public UniLockDBResult GetDomOIDFromGuid(Guid objectGuid, UniLockObjectType objectType, out long oid)
        {
            // Looks up the OID of the row with the given Guid in the table for a MainLevel type.
            // It returns NotSupported for every other category, and NotFound when the lookup
            // yields 0.
            UniLockDBResult dbResult;
            object selectResult;

            string sql = null;
            string functionName = string.Format("(GetDOMOIDFromGuid - ObjectGuid/Type: {0}/{1}", objectGuid.ToString(), objectType);
            oid = 0;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
            // Column passes this check but is turned away by the switch below, so only MainLevel
            // types reach the query.
            if (typeCategory != UnilockObjectTypeCategory.MainLevel && typeCategory != UnilockObjectTypeCategory.Column)
            {
                return UniLockDBResult.NotSupported;
            }

            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (typeCategory)
            {
                case UnilockObjectTypeCategory.MainLevel:
                    // The Guid is placed in the WHERE clause in its hyphenated 36-character text
                    // form.
                    sql = string.Format("SELECT OID FROM {0} WHERE Guid='{1}'", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false), objectGuid.ToString());
                    break;
                case UnilockObjectTypeCategory.Column:
                    return UniLockDBResult.NotSupported;
            }

            try
            {
                dbResult = ExecuteScalar(out selectResult, DatabaseType.ULDB, sql, functionName);
                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMOIDFromGuid  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }
                else
                {
                    // Convert.ToUInt32 turns a null scalar into 0. That case, like a stored OID of
                    // 0, is reported as NotFound with oid 0.
                    oid = Convert.ToUInt32(selectResult);
                    if (oid == 0)
                    {
                        dbResult = UniLockDBResult.NotFound;
                    }
                }
            }
            catch (Exception e)
            {
                // A failed conversion, for example a negative stored value, lands here and returns
                // Error with oid possibly still 0.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMOIDFromGuid  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Performs a lookup for an unique object with the specified name in the database table specified by type.
        /// </summary>
        /// <param name="objectName">The object name</param>
        /// <param name="type">The database table type</param>
        /// <param name="oid">The OID of the object (out)</param>
        /// <returns>OK if successful; Error otherwise</returns>
        public UniLockDBResult GetDomOIDFromName(string objectName, UniLockObjectType type, out long oid)
        {
            // Looks up the OID of a row by its Navn in the table for a MainLevel type. Unsupported
            // categories are rejected before the name is checked.
            UniLockDBResult dbResult;
            object selectResult;

            string sql = null;
            string functionName = string.Format("(GetDOMOIDFromName - ObjectName/Type: {0}/{1}", objectName, type);
            oid = 0;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(type);
            if (typeCategory != UnilockObjectTypeCategory.MainLevel && typeCategory != UnilockObjectTypeCategory.Column)
            {
                return UniLockDBResult.NotSupported;
            }

            // Checked after the category test, so an unsupported type with an empty name gives
            // NotSupported, not Error.
            if (String.IsNullOrEmpty(objectName))
            {
                return UniLockDBResult.Error;
            }

            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (typeCategory)
            {
                case UnilockObjectTypeCategory.MainLevel:
                    // Single quotes are doubled so the name stays inside the SQL string literal;
                    // for example, O'Neil becomes O''Neil.
                    sql = string.Format("SELECT OID FROM {0} WHERE Navn='{1}'", UTDatabase.TableNameFromType(type, addSchemaDbo: false), objectName.Replace("'", "''"));
                    break;
                case UnilockObjectTypeCategory.Column:
                    return UniLockDBResult.NotSupported;
            }

            try
            {
                dbResult = ExecuteScalar(out selectResult, DatabaseType.ULDB, sql, functionName);

                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMOIDFromName  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }
                else
                {
                    // Unlike the Guid lookup, an OID of 0 is not turned into NotFound here: the
                    // caller gets OK with oid 0.
                    oid = Convert.ToUInt32(selectResult);
                }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMOIDFromName  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Gets the name of the indicated object
        /// </summary>
        /// <param name="oid">The indicated object's OID</param>
        /// <param name="objectType">The indicated object's type - only MainLevel objects are supported</param>
        /// <param name="name">The object name (out)</param>
        /// <returns>OK if successfull; Error otherwise</returns>
        public UniLockDBResult GetDomNameFromOID(long oid, UniLockObjectType objectType, out string name)
        {
            // Reads Navn for one OID from the table of a MainLevel type. OID 0 is rejected as
            // Error after the category check.
            string sql = null;
            string functionName = string.Format("(GetDOMNameFromOID - OID/Type: {0}/{1}", oid, objectType);
            name = null;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
            if (typeCategory != UnilockObjectTypeCategory.MainLevel && typeCategory != UnilockObjectTypeCategory.Column)
            {
                return UniLockDBResult.NotSupported;
            }

            // Checked after the category test, so an unsupported type with OID 0 gives
            // NotSupported.
            if (oid == 0)
            {
                return UniLockDBResult.Error;
            }

            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (typeCategory)
            {
                case UnilockObjectTypeCategory.MainLevel:
                    sql = string.Format("SELECT Navn FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType, addSchemaDbo: false), oid);
                    break;
                case UnilockObjectTypeCategory.Column:
                    return UniLockDBResult.NotSupported;
            }

            UniLockDBResult dbResult;
            try
            {
                object selectResult;
                dbResult = ExecuteScalar(out selectResult, DatabaseType.ULDB, sql, functionName);
                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMNameFromOID  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }
                // Runs after a non-OK result too, so name may be set from whatever came back while
                // the error status is returned.
                name = Convert.ToString(selectResult);
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMNameFromOID  Exception  {0}", e.Message);
            }
            return dbResult;
        }
        #endregion TerminalFunctions

        /// <summary>
        /// Inserts the object when its OID is 0, otherwise updates the row with that OID. Column
        /// values come from ValuelistFromType for the object's type.
        /// </summary>
        public UniLockDBResult SaveBaseTypeIdObject(dbBaseTypeID theObject)
        {
            UniLockDBResult dbResult;
            try
            {
                string sql;
                // OID 0 marks a new object. It gets the next OID for its type before the INSERT is
                // built.
                if (theObject.OID == 0)
                {
                    long oid;
                    // The new OID is written into theObject before the value list is built, and it
                    // stays there even if the INSERT later fails.
                    GetNextOid(out oid, theObject.ObjectType);
                    theObject.OID = oid;
                    sql = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(theObject.ObjectType, addSchemaDbo: false), ValuelistFromType(theObject.ObjectType, theObject, UpdateOrInsert.Insert));
                }
                else
                {
                    // The UPDATE targets exactly the row with the object's current OID. If no row
                    // has that OID, nothing changes.
                    sql = string.Format("UPDATE {0} SET {1} WHERE OID={2}", UTDatabase.TableNameFromType(theObject.ObjectType, addSchemaDbo: false), ValuelistFromType(theObject.ObjectType, theObject, UpdateOrInsert.Update), theObject.OID);
                }

                string functionName = string.Format("DataLayerManagerType:SaveBaseTypeIdObject  {0}  {1}", theObject.ObjectType, theObject.OID);

                int rowsAffected;
                dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.ULDB, sql, functionName);
            }
            catch (Exception e)
            {
                // Any exception while building or running the statement is stored on an Error
                // result and traced, so callers always get a result instead of an exception.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveBaseTypeIdObject  Exception  {0}", e.Message);
            }
            return dbResult;
        }
    }
}
