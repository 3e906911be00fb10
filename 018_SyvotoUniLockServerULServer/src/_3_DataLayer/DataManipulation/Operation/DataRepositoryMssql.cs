/*
 * Reads and writes the UniLock Data and Log databases for this part of the repository. It empties
 * or truncates tables, finds and resets duplicate person PIN codes, builds OID, Guid and name
 * lookups, resolves single OIDs or names, and inserts or updates base-type objects. Queries are
 * built as SQL text around UTDatabase.TableNameFromType. They run either through the base helpers
 * ExecuteReader, ExecuteScalar and ExecuteNonQuery, or over a connection opened from the provider,
 * but only while it reports IsStarted. Most methods catch exceptions, trace them and hand back a
 * UniLockDBResult with Exception attached. The constructor hooks the provider's ClosingConnections
 * event, which coordinates with a running log cleanup through the two cleanup fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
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
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation {
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase {
        /// <summary>
        /// Cleanup completion event: created unsignalled, reset by OnClosingConnections, which then
        /// waits on it for up to one second.
        /// </summary>
        ManualResetEvent m_LogDbCleanupDone;
        /// <summary>
        /// True while a log database cleanup is running; OnClosingConnections clears it when
        /// connections close.
        /// </summary>
        private bool m_LogDbCleanupExecuting;
        /// <summary>
        /// This and the next three collaborators are assigned only by the five-argument
        /// constructor; with the single-argument constructor they remain null.
        /// </summary>
        private readonly IEffectiveAccessRightsRepository m_EffectiveAccessRightsRepository;

        private readonly IGroupManipulator m_GroupManipulator;

        private readonly IPersonManipulator m_PersonManipulator;

        private readonly ITimetableRepository m_TimetableRepository;

        /// <summary>
        /// Subscribes to ClosingConnections before anything else, so closing the provider's
        /// connections always runs OnClosingConnections for this instance.
        /// </summary>
        public DataRepositoryMssql(IDatabaseConnectionProvider databaseConnectionProvider) : base(databaseConnectionProvider) {
            databaseConnectionProvider.ClosingConnections += OnClosingConnections;

            m_LogDbCleanupDone = new ManualResetEvent(false);
            m_LogDbCleanupExecuting = false;
        }

        /// <summary>
        /// Chains to the single-argument constructor first, so the event subscription and cleanup
        /// fields are set up before the collaborators are stored.
        /// </summary>
        public DataRepositoryMssql(IDatabaseConnectionProvider databaseConnectionProvider, IEffectiveAccessRightsRepository effectiveAccessRightsRepository, IGroupManipulator groupManipulator, IPersonManipulator personManipulator, ITimetableRepository timetableRepository) : this(databaseConnectionProvider) {
            m_EffectiveAccessRightsRepository = effectiveAccessRightsRepository;
            m_GroupManipulator = groupManipulator;
            m_PersonManipulator = personManipulator;
            m_TimetableRepository = timetableRepository;
        }

        /// <summary>
        /// Runs when the provider closes its connections; it has an effect only while a log cleanup
        /// is flagged as executing.
        /// </summary>
        private void OnClosingConnections() {
            try {
                // With no cleanup flagged the handler returns at once and nothing waits.
                if (m_LogDbCleanupExecuting) {
                    // The event is reset before the flag is cleared, so the wait below needs a
                    // fresh signal rather than returning on an earlier one.
                    m_LogDbCleanupDone.Reset();
                    m_LogDbCleanupExecuting = false;
                    // Blocks for at most 1000 ms; the result of WaitOne is ignored, so closing
                    // goes on even if no signal arrives.
                    m_LogDbCleanupDone.WaitOne(1000);
                }
            } catch {
                /* This can never ever throw exceptions! */
            }
        }

        /// <summary>
        ///     Empty a table in the Data database.
        /// </summary>
        /// <param name="tableName">Name of table in database.</param>
        public void EmptyDataDbTable(string tableName) {
            // Delegates to the base EmptyTable for the Data database with no extra argument,
            // unlike EmptyLogDbTable.
            EmptyTable(DatabaseType.Data, tableName);
        }

        /// <summary>
        ///     Truncate a table in the Data database.
        /// </summary>
        /// <param name="tableName">Name of table in database.</param>
        public void TruncateDataDbTable(string tableName) {
            TruncateTable(DatabaseType.Data, tableName);
        }

        /// <summary>
        ///     Empty a table in the Log database.
        /// </summary>
        /// <param name="tableName">Name of table in database.</param>
        public void EmptyLogDbTable(string tableName) {
            // Same base call as for the Data database, but passes 300 as an extra third argument.
            EmptyTable(DatabaseType.Log, tableName, 300);
        }

        /// <summary>
        ///     Truncate a table in the Log database.
        /// </summary>
        /// <param name="tableName">Name of table in database.</param>
        public void TruncateLogDbTable(string tableName) {
            TruncateTable(DatabaseType.Log, tableName);
        }

        /// <summary>
        /// Returns true only when the query finished and found no non-zero PIN shared by two or
        /// more persons; personList receives the OID and name of every person in such a group.
        /// </summary>
        public bool CanMakePINCodesUnique(out Dictionary<long, string> personList) {
            bool mayUpdate = false;
            personList = new Dictionary<long, string>();
            // The subquery groups persons by PINKode and keeps codes with a count above 1,
            // excluding 0. For example, two persons with PIN 1234 are both returned, while several
            // persons with PIN 0 are not. Rows are sorted by PIN and then name, so persons sharing
            // a code are adjacent.
            string sql = $"SELECT OID, Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.Person)} WHERE PINKode IN (Select PINKode FROM {UTDatabase.TableNameFromType(UniLockObjectType.Person)} Group By PINKode Having ((Count(PINKode) > 1) AND (PINKode!=0))) ORDER BY PINKode, Navn";
            DbDataReader readerResult = null;
            bool readCompleted = false;

            try {
                // If the query does not return OK, readCompleted stays false, so the method
                // answers false.
                if (ExecuteReader(out readerResult, DatabaseType.Data, sql) ==
                    UniLockDBResult.OK) {
                    while (readerResult.Read()) {
                        // OID is read as a 32-bit integer and widened to the long dictionary key.
                        var oid = readerResult.GetInt32(0);
                        var name = readerResult.GetString(1);
                        // Add throws on a repeated OID; that exception is swallowed below and
                        // readCompleted stays false, so the method then answers false.
                        personList.Add(oid, name);
                    }
                    // Set only after the reader is exhausted, so a failure mid-read leaves it
                    // false.
                    readCompleted = true;
                }
            } catch {
            } finally {
                /* We can safely update, if all rows were read and personList is empty */
                mayUpdate = readCompleted && personList.Count == 0;
                // Runs on every path, including a non-OK query where readerResult may still be
                // null.
                CloseReader(readerResult);
            }

            // An exception here never reaches the caller; it only turns the answer into false.
            return mayUpdate;
        }

        /// <summary>
        /// Sets PINKode to 0 for every person when personList is null, or only for the listed OIDs
        /// otherwise. The dictionary values, the names, are not used.
        /// </summary>
        public UniLockDBResult ResetAllPINCodes(Dictionary<long, string> personList) {
            // Starts as Error, so an empty, non-null personList, which runs no statement at all,
            // returns Error.
            UniLockDBResult dbResult = UniLockDBResult.Error;
            UniLockObjectType personObjectType = UniLockObjectType.Person;

            string dbOperation = $"ResetAllPINCodes(). PersonList:{(personList == null ? "null" : $"Count = {personList.Count}")}";

            int rowsAffected;

            // The null path is the only one with a try/catch; exceptions from the batched path
            // propagate to the caller.
            if (personList == null) {
                var updateSql =
                    $"UPDATE {UTDatabase.TableNameFromType(personObjectType)} SET PINKode=0";

                try {
                    dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.Data, updateSql,
                        dbOperation);
                } catch (Exception e) {
                    // The initial Error result is kept and only gains the exception, since
                    // ExecuteNonQuery never returned.
                    dbResult.Exception = e;
                    SyvotoTrace.Tracer.TraceError(
                        "DataLayerManager::ResetAllPINCodes  Exception  {0}", e.Message);
                }
            } else {
                // Counts statements in the current batch; ushort is ample because it resets at
                // 200.
                ushort batchCount = 0;
                StringBuilder builder = new StringBuilder();
                foreach (var person in personList) {
                    // Each person adds one UPDATE by OID to the batch text, which is sent as a
                    // single command.
                    builder.AppendFormat("UPDATE {0} SET PINKode=0 WHERE OID={1}",
                        UTDatabase.TableNameFromType(personObjectType), person.Key);
                    batchCount++;
                    // Every 200 statements the batch is executed and cleared. For example, 450
                    // persons run as batches of 200 and 200, then a final 50 below.
                    if (batchCount >= 200) {
                        dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.Data,
                            builder.ToString(), dbOperation);
                        if (dbResult != UniLockDBResult.OK) {
                            // After a failed batch the loop stops and builder is cleared, so the
                            // final block below sends nothing and the failure is returned.
                            builder.Length = 0;
                            break;
                        }

                        // Reset only after a successful batch, so the next person starts a new
                        // batch.
                        batchCount = 0;
                        builder.Length = 0;
                    }
                }

                // Sends the remainder smaller than 200. With exactly 200 or 400 entries the
                // builder is already empty and nothing more runs.
                if (builder.Length > 0) {
                    dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.Data,
                        builder.ToString(), dbOperation);
                }
            }

            // Holds the outcome of the last command executed, so an earlier successful batch does
            // not hide a later failure.
            return dbResult;
        }

        /// <summary>
        /// Builds a control point OID-to-IDNummer map through the generic loader; the out
        /// dictionary is created first, so callers get an empty map even on error.
        /// </summary>
        public UniLockDBResult GetControlPointIdNumberDictionary(
            out Dictionary<long, int> controlPointIdDictionary) {
            controlPointIdDictionary = new Dictionary<long, int>();
            string sql =
                $"SELECT OID,IDNummer FROM {UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint)}";

            // Resolves to the long/int overload, which forwards to the generic loader.
            return LoadDictionaryFromDatabase(controlPointIdDictionary, sql);
        }

        /// <summary>
        /// Looks up one control point's IDNummer by OID; idNumber is 0 whenever no value could be
        /// read.
        /// </summary>
        public UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid) {
            string sql =
                $"SELECT IDNummer FROM {UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint)} WHERE OID={oid}";
            // Description string passed to ExecuteScalar for tracing; it repeats the OID in place
            // of a type.
            string dbOperation = $"(GetControlPointIdNumberFromOid - OID/Type: {oid}/{oid}";

            idNumber = 0;

            // OID 0 is rejected before any query runs.
            if (oid == 0) {
                return UniLockDBResult.Error;
            }

            UniLockDBResult dbResult;
            try {
                object dbObject;
                dbResult = ExecuteScalar(out dbObject, DatabaseType.Data, sql, dbOperation);
                if (dbResult != UniLockDBResult.OK) {
                    SyvotoTrace.Tracer.TraceError(
                        "DataLayerManager::GetControlPointIdNumberFromOid  {0}  sql: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }

                // Runs even after a non-OK result: a null scalar converts to 0. A value that
                // cannot convert throws, and the catch below turns that into Error.
                idNumber = Convert.ToInt32(dbObject);
            } catch (Exception e) {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetControlPointIdNumberFromOid  Exception  {0}",
                    e.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Typed entry point for long/int maps; it only forwards to the generic version.
        /// </summary>
        private UniLockDBResult LoadDictionaryFromDatabase(
            Dictionary<long, int> dictionary, string sql) {
            return LoadDictionaryFromDatabase<long, int>(dictionary, sql);
        }

        /// <summary>
        /// Fills the given dictionary from the first two columns of each row, converted with
        /// Convert.ChangeType. For example, an int OID column becomes a long key.
        /// </summary>
        private UniLockDBResult LoadDictionaryFromDatabase<TKey, TValue>(
            Dictionary<TKey, TValue> dictionary, string sql) {
            // Stays OK if the provider is not started: then nothing is read and the dictionary is
            // left as passed in.
            UniLockDBResult result = UniLockDBResult.OK;

            try {
                // ***************************
                // Make sure Database service is started
                // ***************************
                if (DatabaseConnectionProvider.IsStarted) {
                    // Opens a dedicated connection to the Data database instead of using the base
                    // Execute helpers; the using blocks dispose the reader, command and connection
                    // in reverse order.
                    using (DbConnection conn =
                        DatabaseConnectionProvider.CreateConnection(DatabaseType.Data)) {
                        conn.Open();

                        using (DbCommand command = conn.CreateCommand()) {
                            command.CommandText = sql;

                            using (DbDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {

                                    // Key and value start at their defaults and are only trusted
                                    // once the matching flag is set, so a NULL column is not
                                    // mistaken for a real default value.
                                    TKey key = default(TKey);
                                    TValue value = default(TValue);

                                    var hasKey = false;
                                    var hasValue = false;
                                    if (!reader.IsDBNull(0))
                                    {
                                        key = (TKey)Convert.ChangeType(reader.GetValue(0), typeof(TKey));
                                        hasKey = true;
                                    }

                                    if (!reader.IsDBNull(1))
                                    {
                                        value = (TValue)Convert.ChangeType(reader.GetValue(1), typeof(TValue));
                                        hasValue = true;
                                    }

                                    // Rows with a NULL key or NULL value are skipped. The indexer
                                    // lets a repeated key overwrite the earlier entry rather than
                                    // throw.
                                    if (hasKey && key != null && hasValue) {
                                        dictionary[key] = value;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception exception) {
                result = UniLockDBResult.Error;
                // Rows read before the exception stay in the caller's dictionary alongside the
                // Error result.
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::LoadDictionaryFromDatabase  Exception {0}", exception);
            }

            return result;
        }

        /// <summary>
        /// Only Simple types, License and GatewayConnector are accepted. Any other type is traced and returns OK with
        /// an empty list, so callers cannot tell a refused type from an empty table.
        /// </summary>
        public UniLockDBResult GetIdentifierList(
            out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType) {
            // OK is returned unchanged on the refused-type path, with identifierList already set
            // to an empty list.
            UniLockDBResult dbResult = UniLockDBResult.OK;
            identifierList = new List<ObjectIdentifiers>();

            // GetTypeCategory is evaluated first; License and GatewayConnector pass even though
            // they are not Simple.
            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.Simple &&
                            objectType != UniLockObjectType.License && objectType != UniLockObjectType.GatewayConnector) {
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetIdentifierList  {0}  ObjectType: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            // Default query selects Guid, OID and Navn, matching the three columns
            // LoadIdentifierListFromDatabase reads by position.
            string sql =
                $"SELECT Guid,OID,Navn FROM {UTDatabase.TableNameFromType(objectType)}";

            if (objectType == UniLockObjectType.License || objectType == UniLockObjectType.GatewayConnector) {
                // License and gateway connector rows have no Navn column, so only Guid and Oid are
                // selected and Name stays null for them.
                sql = $"Select Guid,Oid FROM {UTDatabase.TableNameFromType(objectType)}";
            }

            // Poller, License and GatewayConnector are ordered by OID and all other types by name.
            // The list keeps the order of the rows as read.
            if (objectType == UniLockObjectType.Poller || objectType == UniLockObjectType.License || objectType == UniLockObjectType.GatewayConnector) {
                sql = $"{sql} ORDER BY OID";
            } else {
                sql = $"{sql} ORDER BY Navn";
            }

            // identifierList was created as a List above, so the cast passes the same instance
            // that the caller receives.
            dbResult = LoadIdentifierListFromDatabase(identifierList as List<ObjectIdentifiers>,
                sql);

            return dbResult;
        }

        /// <summary>
        /// Appends one ObjectIdentifiers per row that has a non-empty Guid; returns OK without
        /// reading when the provider is not started.
        /// </summary>
        private UniLockDBResult LoadIdentifierListFromDatabase(
            List<ObjectIdentifiers> identifierList, string sql) {
            UniLockDBResult result = UniLockDBResult.OK;

            try {
                // ***************************
                // Make sure Database service is started
                // ***************************
                if (DatabaseConnectionProvider.IsStarted) {
                    using (DbConnection conn =
                        DatabaseConnectionProvider.CreateConnection(DatabaseType.Data)) {
                        conn.Open();

                        using (DbCommand command = conn.CreateCommand()) {
                            command.CommandText = sql;

                            using (DbDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    // Defaults used when a column is missing or NULL: empty Guid,
                                    // Oid 0, null name.
                                    var inGuid = Guid.Empty;
                                    var inOid = 0;
                                    string inName = null;

                                    // FieldCount checks let the same loop read the two-column
                                    // License and GatewayConnector query and the three-column
                                    // default query.
                                    if (reader.FieldCount >= 1 && !reader.IsDBNull(0)) {
                                        inGuid = reader.GetGuid(0);
                                    }

                                    if (reader.FieldCount >= 2 && !reader.IsDBNull(1)) {
                                        // Oid is read as a 32-bit integer even though the column
                                        // is labelled OID in both queries.
                                        inOid = reader.GetInt32(1);
                                    }

                                    if (reader.FieldCount >= 3 && !reader.IsDBNull(2)) {
                                        inName = reader.GetString(2);
                                    }

                                    // Rows with a NULL or empty Guid are dropped; rows with Oid 0
                                    // or no name are still added.
                                    if (inGuid != Guid.Empty) {
                                        identifierList.Add(new ObjectIdentifiers {
                                            Guid = inGuid,
                                            Name = inName,
                                            Oid = inOid
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception exception) {
                // Items already appended stay in the list; the caller sees them together with
                // Error.
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::LoadIdentifierListFromDatabase  Exception {0}",
                    exception.Message);
            }

            return result;
        }

        /// <summary>
        /// Maps Guid to name for Simple types only; other categories are traced and return OK with
        /// an empty dictionary.
        /// </summary>
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary,
                        UniLockObjectType objectType) {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            guidDictionary = new Dictionary<Guid, string>();

            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.Simple) {
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetOIDDictionary  {0}  ObjectType: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            string sql =
                $"SELECT Guid,Navn FROM {UTDatabase.TableNameFromType(objectType)}";
            // GroupCardWiegand rows are limited to GruppeType=1; every other type reads the whole
            // table.
            if (objectType == UniLockObjectType.GroupCardWiegand) {
                sql = $"{sql} WHERE GruppeType=1";
            }

            // Poller rows are ordered by OID and all other types by name.
            if (objectType == UniLockObjectType.Poller) {
                sql = $"{sql} ORDER BY OID";
            } else {
                sql = $"{sql} ORDER BY Navn";
            }

            dbResult = LoadGuidDictionaryFromDatabase(guidDictionary, sql);

            return dbResult;
        }

        /// <summary>
        /// Adds one Guid-to-name entry per row that has both a non-empty Guid and a non-NULL name;
        /// does nothing when the provider is not started.
        /// </summary>
        private UniLockDBResult LoadGuidDictionaryFromDatabase(
            Dictionary<Guid, string> guidDictionary, string sql) {
            UniLockDBResult result = UniLockDBResult.OK;

            try {
                // ***************************
                // Make sure Database service is started
                // ***************************
                if (DatabaseConnectionProvider.IsStarted) {
                    using (DbConnection conn =
                        DatabaseConnectionProvider.CreateConnection(DatabaseType.Data)) {
                        conn.Open();

                        using (DbCommand command = conn.CreateCommand()) {
                            command.CommandText = sql;

                            using (DbDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    Guid inGuid = Guid.Empty;
                                    string inName = null;

                                    if (!reader.IsDBNull(0)) {
                                        inGuid = reader.GetGuid(0);
                                    }

                                    if (!reader.IsDBNull(1)) {
                                        inName = reader.GetString(1);
                                    }

                                    if (inGuid != Guid.Empty && inName != null) {
                                        // The indexer makes a repeated Guid overwrite the earlier
                                        // name instead of throwing.
                                        guidDictionary[inGuid] = inName;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception exception) {
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::LoadGuidDictionaryFromDatabase  Exception {0}", exception);
            }

            return result;
        }

        /// <summary>
        /// Same filtering and ordering as GetGuidDictionary, but keyed by OID into the Elements of
        /// a dbOIDDictionary.
        /// </summary>
        public UniLockDBResult GetOIDDictionary(out dbOIDDictionary oidDictionary,
                                                UniLockObjectType objectType) {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            oidDictionary = new dbOIDDictionary();

            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.Simple) {
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetOIDDictionary  {0}  ObjectType: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, objectType);
                return dbResult;
            }

            string sql =
                $"SELECT OID,Navn FROM {UTDatabase.TableNameFromType(objectType)}";
            if (objectType == UniLockObjectType.GroupCardWiegand) {
                sql = $"{sql} WHERE GruppeType=1";
            }

            if (objectType == UniLockObjectType.Poller) {
                sql = $"{sql} ORDER BY OID";
            } else {
                sql = $"{sql} ORDER BY Navn";
            }

            // Binds to the dbOIDDictionary overload, not the generic loader.
            dbResult = LoadDictionaryFromDatabase(oidDictionary, sql);

            return dbResult;
        }

        /// <summary>
        /// Fills oidDictionary.Elements from OID and Navn columns; returns OK without reading when
        /// the provider is not started.
        /// </summary>
        private UniLockDBResult LoadDictionaryFromDatabase(dbOIDDictionary oidDictionary, string sql) {
            UniLockDBResult result = UniLockDBResult.OK;

            try {
                // ***************************
                // Make sure Database service is started
                // ***************************
                if (DatabaseConnectionProvider.IsStarted) {
                    using (DbConnection conn =
                        DatabaseConnectionProvider.CreateConnection(DatabaseType.Data)) {
                        conn.Open();

                        using (DbCommand command = conn.CreateCommand()) {
                            command.CommandText = sql;

                            using (DbDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    long inOid = 0;
                                    string inName = null;

                                    if (!reader.IsDBNull(0)) {
                                        // OID is read as Int32 and stored as long.
                                        inOid = reader.GetInt32(0);
                                    }

                                    if (!reader.IsDBNull(1)) {
                                        inName = reader.GetString(1);
                                    }

                                    // Rows with OID 0 or a NULL name are skipped, and a repeated
                                    // OID overwrites the earlier name.
                                    if (inOid != 0 && inName != null) {
                                        oidDictionary.Elements[inOid] = inName;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception exception) {
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::LoadDictionaryFromDatabase  Exception {0}", exception);
            }

            return result;
        }

        /// <summary>
        /// Resolves a Guid to an OID for Simple types. Complex types return NotSupported, and other
        /// categories return NotSupported before the Guid is checked.
        /// </summary>
        public UniLockDBResult GetDomOIDFromGuid(Guid objectGuid, UniLockObjectType objectType,
                                                 out long oid) {
            UniLockDBResult dbResult;
            object dbObject;
            string sql = null;
            string dbOperation = $"(GetDOMOIDFromGuid - ObjectGuid/Type: {objectGuid.ToString()}/{objectType}";

            oid = 0;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
            if (typeCategory != UnilockObjectTypeCategory.Simple &&
                typeCategory != UnilockObjectTypeCategory.Complex) {
                return UniLockDBResult.NotSupported;
            }

            // An empty Guid is rejected without a query, but only after the category check, so
            // unsupported types report NotSupported even with an empty Guid.
            if (objectGuid == Guid.Empty) {
                return UniLockDBResult.Error;
            }

            switch (typeCategory) {
                case UnilockObjectTypeCategory.Simple:
                    // The Guid is written into the SQL as a quoted string literal.
                    sql = $"SELECT OID FROM {UTDatabase.TableNameFromType(objectType)} WHERE Guid='{objectGuid.ToString()}'";

                    break;

                case UnilockObjectTypeCategory.Complex:
                    return UniLockDBResult.NotSupported;
            }

            try {
                dbResult = ExecuteScalar(out dbObject, DatabaseType.Data, sql, dbOperation);
                if (dbResult != UniLockDBResult.OK) {
                    SyvotoTrace.Tracer.TraceError(
                        "DataLayerManager::GetDOMOIDFromGuid  {0}  sql: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace10, sql);
                } else {
                    // Converted through UInt32, so a null scalar becomes 0 and a negative value
                    // throws; the catch turns the throw into Error.
                    oid = Convert.ToUInt32(dbObject);
                    // A zero OID is reported as NotFound while the result was OK; on a non-OK
                    // result oid stays 0 and the original code is returned.
                    if (oid == 0)
                    {
                        dbResult = UniLockDBResult.NotFound;
                    }
                }
            } catch (Exception e) {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetDOMOIDFromGuid  Exception  {0}", e);
            }

            return dbResult;
        }

        /// <summary>
        /// Resolves an object name to an OID for Simple types, with the same category and
        /// empty-input ordering as GetDomOIDFromGuid.
        /// </summary>
        public UniLockDBResult GetDomOIDFromName(string objectName, UniLockObjectType type,
            out long oid) {
            UniLockDBResult dbResult;
            object dbObject;
            string sql = null;
            string dbOperation = String.Format("(GetDOMOIDFromName - ObjectName/Type: {0}/{1}",
                objectName, type);

            oid = 0;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(type);
            if (typeCategory != UnilockObjectTypeCategory.Simple &&
                typeCategory != UnilockObjectTypeCategory.Complex) {
                return UniLockDBResult.NotSupported;
            }

            if (String.IsNullOrEmpty(objectName)) {
                return UniLockDBResult.Error;
            }

            switch (typeCategory) {
                case UnilockObjectTypeCategory.Simple:
                    // Single quotes in the name are doubled for the SQL literal, so O'Brien
                    // becomes 'O''Brien'.
                    sql = $"SELECT OID FROM {UTDatabase.TableNameFromType(type)} WHERE Navn='{objectName.Replace("'", "''")}'";

                    break;

                case UnilockObjectTypeCategory.Complex:
                    return UniLockDBResult.NotSupported;
            }

            try {
                dbResult = ExecuteScalar(out dbObject, DatabaseType.Data, sql, dbOperation);
                if (dbResult != UniLockDBResult.OK) {
                    SyvotoTrace.Tracer.TraceError(
                        "DataLayerManager::GetDOMOIDFromName  {0}  sql: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace10, sql);
                } else {
                    // Unlike GetDomOIDFromGuid there is no NotFound check: a null scalar converts
                    // to 0 and the result stays OK.
                    oid = Convert.ToUInt32(dbObject);
                }
            } catch (Exception e) {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetDOMOIDFromName  Exception  {0}",
                    e.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Resolves an OID to the object's Navn for Simple types; OID 0 is rejected after the
        /// category check.
        /// </summary>
        public UniLockDBResult GetDomNameFromOID(long oid, UniLockObjectType objectType,
                                                 out string name) {
            UniLockDBResult dbResult;
            object dbObject;
            string sql = null;
            string dbOperation = $"(GetDOMNameFromOID - OID/Type: {oid}/{objectType}";

            name = null;

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
            if (typeCategory != UnilockObjectTypeCategory.Simple &&
                typeCategory != UnilockObjectTypeCategory.Complex) {
                return UniLockDBResult.NotSupported;
            }

            if (oid == 0) {
                return UniLockDBResult.Error;
            }

            switch (typeCategory) {
                case UnilockObjectTypeCategory.Simple:
                    sql = $"SELECT Navn FROM {UTDatabase.TableNameFromType(objectType)} WHERE OID={oid}";

                    break;

                case UnilockObjectTypeCategory.Complex:
                    return UniLockDBResult.NotSupported;
            }

            try {
                dbResult = ExecuteScalar(out dbObject, DatabaseType.Data, sql, dbOperation);
                if (dbResult != UniLockDBResult.OK) {
                    SyvotoTrace.Tracer.TraceError(
                        "DataLayerManager::GetDOMNameFromOID  {0}  sql: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }

                // Converted even after a non-OK result; a null or DBNull scalar gives an empty
                // string.
                name = Convert.ToString(dbObject);
                // An empty name replaces whatever code ExecuteScalar returned with EmptyResultSet,
                // so a failed query can be reported as EmptyResultSet instead.
                if (string.IsNullOrEmpty(name))
                {
                    dbResult = UniLockDBResult.EmptyResultSet;
                }
            } catch (Exception e) {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::GetDOMNameFromOID  Exception  {0}", e.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Inserts when OID is 0 and updates by OID otherwise; the column list comes from
        /// ValuelistFromType for the matching operation.
        /// </summary>
        public UniLockDBResult SaveBaseTypeIdObject(dbBaseTypeID theObject) {
            UniLockDBResult dbResult;

            try {
                string sql;
                string dbOperation;
                if (theObject.OID == 0) {
                    long nextOid;
                    // The UniLockDBResult of GetNextOid is not checked; whatever nextOid holds is
                    // used.
                    GetNextOid(out nextOid, theObject.ObjectType);
                    // OID is written to theObject before the INSERT runs, so it keeps the new OID
                    // even if the insert fails.
                    theObject.OID = nextOid;

                    sql =
                        $"INSERT INTO {UTDatabase.TableNameFromType(theObject.ObjectType)} {ValuelistFromType(theObject.ObjectType, theObject, UpdateOrInsert.INSERT)}";
                } else {
                    sql =
                        $"UPDATE {UTDatabase.TableNameFromType(theObject.ObjectType)} SET {ValuelistFromType(theObject.ObjectType, theObject, UpdateOrInsert.UPDATE)} WHERE OID={theObject.OID}";
                }

                // Built after the branch, so on insert it records the newly assigned OID.
                dbOperation =
                    $"DataLayerManagerType:SaveBaseTypeIdObject  {theObject.ObjectType}  {theObject.OID}";

                int rowsAffected;
                // rowsAffected is not examined: an UPDATE matching no row still returns whatever
                // ExecuteNonQuery reports.
                dbResult = ExecuteNonQuery(out rowsAffected, DatabaseType.Data, sql, dbOperation);
            } catch (Exception e) {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(
                    "DataLayerManager::SaveBaseTypeIdObject  Exception  {0}", e.Message);
            }

            return dbResult;
        }
    }
}
