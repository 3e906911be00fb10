/*
 * Looks up, loads and saves person data in the MSSQL data layer: resolving a person OID from one
 * identifying value, loading a person and key by key code, loading a person's keys and stamdata,
 * replacing a person's stamdata, and listing person OIDs by active key, master data field or
 * access period. Each method builds SQL text, either interpolated or through the SqlQuery and
 * SqlCondition builders, and runs it on the COM database through ExecuteReader,
 * ExecuteReaderAndCreateObjects or ExecuteNonQuery. It then maps the rows to OIDs or db objects
 * and reports the outcome as a UniLockDBResult. The methods keep nothing in fields between calls,
 * and every reader they open is closed in a finally block.
 */
#pragma warning disable IDE0051 // Remove unused private members
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Text;
    using System.Transactions;

    using EntityFramework.Utilities;

    using Microsoft.SqlServer.Management.Common;
    using Microsoft.SqlServer.Management.Smo;

    using Syvoto.General.Management;
    using Syvoto.SharedLibrary;
    using Syvoto.SharedLibrary.Sql;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;

    using UTEnum = UniLock.Common.Types.DataContracts.Enums;

    /// <summary>
    /// Data repository for the MSSQL database.
    /// </summary>
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository
    {
        /// <summary>
        /// Loads the person OID from a unique field.
        /// </summary>
        /// <param name="oid">The OID.</param>
        /// <param name="identificationField">The unique field.</param>
        /// <param name="identificationValue">The value of the field based on the unique field.</param>
        public UniLockDBResult LoadPersonOIDFromField(
            out long oid,
            UTEnum.PersonUniqueField identificationField,
            object identificationValue)
        {
            // Starts at Error, so an identification field no case handles, or a failed conversion,
            // returns Error with oid left at 0.
            var result = UniLockDBResult.Error;
            oid = 0;
            // Passed to ExecuteReader as the reference text for this call.
            var reference = $"(LoadPersonOIDFromField - IdentificationField:{identificationValue} UniqueField:{identificationField}";

            var sqlStatement = string.Empty;

            try
            {
                // The OID case answers directly without a query. Every other case only sets
                // sqlStatement, and the query runs after the switch.
                switch (identificationField)
                {
                    case UTEnum.PersonUniqueField.OID:
                        // Negative or too-large values make Convert throw, which the catch below
                        // turns into Error. For example, -5 throws an OverflowException, while
                        // 12345 gives oid 12345 and OK.
                        oid = Convert.ToUInt32(identificationValue);
                        result = UniLockDBResult.OK;
                        break;

                    case UTEnum.PersonUniqueField.Guid:
                        var personTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person);
                        // The value must be a boxed Guid. Any other type throws an
                        // InvalidCastException before sqlStatement is set, so no query runs.
                        var guid = ((System.Guid)identificationValue).ToString();
                        sqlStatement = $"SELECT OID FROM {personTable} WHERE Guid='{guid}'";
                        break;

                    // All the statistics fields and StampdataLongtext03 share one lookup in the
                    // Stamdata table, matched on the field number UniqueFieldToStamdataField
                    // returns.
                    case UTEnum.PersonUniqueField.StatisticsField1:
                    case UTEnum.PersonUniqueField.StatisticsField2:
                    case UTEnum.PersonUniqueField.StatisticsField01:
                    case UTEnum.PersonUniqueField.StatisticsField02:
                    case UTEnum.PersonUniqueField.StatisticsField03:
                    case UTEnum.PersonUniqueField.StatisticsField04:
                    case UTEnum.PersonUniqueField.StatisticsField05:
                    case UTEnum.PersonUniqueField.StatisticsField06:
                    case UTEnum.PersonUniqueField.StatisticsField07:
                    case UTEnum.PersonUniqueField.StatisticsField08:
                    case UTEnum.PersonUniqueField.StatisticsField09:
                    case UTEnum.PersonUniqueField.StatisticsField10:
                    case UTEnum.PersonUniqueField.StatisticsField11:
                    case UTEnum.PersonUniqueField.StatisticsField12:
                    case UTEnum.PersonUniqueField.StatisticsField13:

                    case UTEnum.PersonUniqueField.StampdataLongtext03:
                        var stamdataTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Stamdata);
                        byte uniqueFieldValue = UniqueFieldToStamdataField(identificationField);
                        // Single quotes are doubled so the value stays inside the SQL literal:
                        // O'Neil becomes 'O''Neil'. A null value interpolates as an empty string,
                        // so the lookup becomes FieldValue=''.
                        string stringIdentificationValue = ((string)identificationValue)?.Replace("'", "''");
                        sqlStatement = $"SELECT Person_OID FROM {stamdataTable} WHERE FieldNumber={uniqueFieldValue} AND FieldValue='{stringIdentificationValue}'";
                        break;

                    case UTEnum.PersonUniqueField.TrackingKeyCode: //// Nøglekode
                        var noegleTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Noegle);
                        // The key code arrives as a hexadecimal string, for example "1A2B" becomes
                        // 6699. Non-hex text throws a FormatException, which is caught below.
                        uint keyCodeWield = System.Convert.ToUInt32((string)identificationValue, 16);
                        sqlStatement = $"SELECT NoegleEjer_OID FROM {noegleTable} WHERE NoegleKode={keyCodeWield}";
                        break;

                    case UTEnum.PersonUniqueField.Name:
                        var personTableName = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person);
                        // Quotes are doubled here in the same way as for the stamdata value.
                        string nameWield = ((string)identificationValue)?.Replace("'", "''");
                        sqlStatement = $"SELECT OID FROM {personTableName} WHERE Navn='{nameWield}'";
                        break;

                    case UTEnum.PersonUniqueField.PinCode:
                        var personTableNamePin = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person);
                        string pinCodeWield = ((string)identificationValue)?.Replace("'", "''");
                        sqlStatement = $"SELECT OID FROM {personTableNamePin} WHERE PINKode='{pinCodeWield}'";
                        break;
                }
            }
            catch (Exception exception)
            {
                // Leaves result at Error with the exception attached. Because the throwing case
                // never set sqlStatement, the query block below is skipped.
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonOIDFromField  Exception  {0}", exception.Message);
            }

            // Empty for the OID case, for a conversion that threw, or for an identification field
            // no case handles. All three keep the result set above.
            if (!string.IsNullOrEmpty(sqlStatement))
            {
                DbDataReader reader = null;
                try
                {
                    // If this call does not return OK, result stays Error.
                    var dbResult = this.ExecuteReader(out reader, UTEnum.DatabaseType.COM, sqlStatement, reference);
                    var oidList = new List<uint>();
                    if (dbResult == UniLockDBResult.OK)
                    {
                        //// We should have only 1 rows
                        while (reader.Read())
                        {
                            // Reinterprets the signed column value as unsigned, so OIDs above
                            // int.MaxValue survive the round trip. For example, -2147483648
                            // becomes 2147483648.
                            oidList.Add(unchecked((uint)reader.GetInt32(0)));
                        }

                        // Exactly one row gives OK with that OID. Two or more give NotUnique and
                        // no rows give EmptyResultSet, and in both cases oid stays 0.
                        if (oidList.Count == 1)
                        {
                            oid = oidList[0];
                            result = UniLockDBResult.OK;
                        }
                        else if (oidList.Count > 1)
                        {
                            result = UniLockDBResult.NotUnique;
                        }
                        else
                        {
                            result = UniLockDBResult.EmptyResultSet;
                        }
                    }
                }
                catch (Exception exception)
                {
                    result.Exception = exception;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonOIDFromField  Exception  {0}", exception.Message);
                }
                finally
                {
                    // Runs on every path, including when reading the rows throws.
                    this.CloseReader(reader);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads person and key from a given keycode.
        /// Person and key is matched on OID.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="key">The key.</param>
        /// <param name="keyCode">The key code.</param>
        /// <param name="excludePersonOid">The exclude person oid.</param>
        public UniLockDBResult LoadPersonForKeycode(out dbPerson person, out dbNoegle key, uint keyCode, long? excludePersonOid = null)
        {
            // Stays EmptyResultSet when the key code finds no row.
            var result = UniLockDBResult.EmptyResultSet;
            // The key code appears in the reference as eight hex digits, for example 161 gives
            // 000000a1.
            var reference = $"(LoadPersonForKeycode - KeyCode: {keyCode:x8}";
            // The out values are never null; they stay these empty objects unless a match replaces
            // them.
            person = new dbPerson();
            key = new dbNoegle();

            DbDataReader reader = null;
            try
            {
                // A key code of 0 is rejected before any query. The finally block still runs, with
                // a null reader.
                if (keyCode == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonForKeycode  {0}  KeyCode", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                var condition = new SqlLogicCondition(SqlCompareCondition.Equals<uint>("NoegleKode", keyCode), false);
                if (excludePersonOid != null)
                {
                    // When set, rows owned by the excluded person are skipped, so a caller can
                    // find another person holding the same code.
                    condition.Append(SqlLogicOperator.And, SqlCompareCondition.NotEquals<long>("NoegleEjer_OID", excludePersonOid.Value), false);
                }

                // Sorting on Aktiv and then Aendret, both descending, puts an active key first
                // and, among equals, the most recently changed one. Only that first row is used.
                var query = SqlQuery.Select(UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Noegle))
                    .Fields("*")
                    .Where(condition)
                    .OrderBy(SqlOrderBy.Decending("Aktiv"), SqlOrderBy.Decending("Aendret"))
                    .Query;

                var dbResult = this.ExecuteReader(out reader, UTEnum.DatabaseType.COM, query.ToString(), reference);
                if (dbResult.IsOk && reader.Read())
                {
                    CreateObjectFromRow(out var noegle, reader, UTEnum.UniLockObjectType.Noegle);
                    // The reader is released before LoadDomObject runs its own query. The finally
                    // block calls CloseReader again.
                    this.CloseReader(reader);
                    key = noegle as dbNoegle;

                    // The person is loaded through the key's NoegleEjer_OID, and the result of
                    // this load becomes the method's result.
                    result = this.LoadDomObject(out var personDom, key.NoegleEjer_OID, UTEnum.UniLockObjectType.Person);
                    // If the loaded object is not a dbPerson, the result can be OK while person
                    // stays empty.
                    if (result.IsOk && personDom is dbPerson)
                    {
                        person = personDom as dbPerson;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception replaces the current result with Error.
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonForKeycode  Exception  {0}", exception.Message);
            }
            finally
            {
                this.CloseReader(reader);
            }

            return result;
        }

        /// <summary>
        /// Loads the noegler active and inactive directly from the server using the personOid as criteria.
        /// </summary>
        public UniLockDBResult LoadAllNoeglerForPerson(out List<dbNoegle> noegleList, long personOid)
        {
            const UTEnum.UniLockObjectType objectType = UTEnum.UniLockObjectType.Noegle;
            noegleList = new List<dbNoegle>();
            UniLockDBResult result;
            string referenceString = $"(LoadAllNoeglerForPerson - OID: {personOid}";
            try
            {
                // An OID of 0 returns Error before any query runs.
                if (personOid == 0L)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllNoeglerForPerson  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // No filter on Aktiv, so both active and inactive keys are returned.
                string sqlStatement = $"SELECT * FROM {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(objectType)} WHERE NoegleEjer_OID={personOid}";
                result = this.ExecuteReaderAndCreateObjects(out var list, UTEnum.DatabaseType.COM, objectType, sqlStatement, referenceString);
                if (result == UniLockDBResult.OK)
                {
                    // The foreach casts each item to dbNoegle. An item of another type throws,
                    // which the catch turns into Error and leaves the list partly filled.
                    foreach (dbNoegle key in list)
                    {
                        noegleList.Add(key);
                    }
                }
            }
            catch (Exception exception)
            {
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllNoeglerForPerson  Exception  {0}", exception.Message);
            }

            return result;
        }

        /// <summary>
        /// Loads the stamdata for a person, or all stamdata when the person OID is 0.
        /// </summary>
        public UniLockDBResult LoadStamdata(long personOid, out List<dbStamdata> stamdata)
        {
            stamdata = new List<dbStamdata>();
            const UTEnum.UniLockObjectType uniLockObjectType = UTEnum.UniLockObjectType.Stamdata;
            string reference = "(LoadStamdata) - Person_OID: " + personOid;
            string sqlStatement;
            // A person OID of 0 loads every stamdata row of every person.
            if (personOid == 0L)
            {
                sqlStatement = $"SELECT * FROM {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(uniLockObjectType)}";
            }
            else
            {
                sqlStatement = $"SELECT * FROM {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(uniLockObjectType)} WHERE Person_OID={personOid}";
            }

            UniLockDBResult result = this.ExecuteReaderAndCreateObjects(out var list, UTEnum.DatabaseType.COM, uniLockObjectType, sqlStatement, reference);
            if (result == UniLockDBResult.OK)
            {
                foreach (dbBaseType item in list)
                {
                    // An item that is not stamdata stops the loop with Error. The list keeps the
                    // items already added.
                    if (item is dbStamdata)
                    {
                        stamdata.Add((dbStamdata)item);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadStamdata  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, item.ToString());
                        result = UniLockDBResult.Error;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the stamdata.
        /// </summary>
        public UniLockDBResult SaveStamdata(long personOID, List<dbStamdata> stamdata)
        {
            // Both the delete and the insert work on the Stamdata table.
            const UTEnum.UniLockObjectType uniLockObjectType = UTEnum.UniLockObjectType.Stamdata;

            // The delete and the inserts run in one transaction, joined to the caller's when there is one,
            // so a failed insert leaves the stored stamdata as it was.
            UniLockDBResult result;
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                //// Delete bevore saving as the operator might've removed stamdata.
                result = this.DeleteBaseTypeObjects(UTEnum.UniLockObjectType.Stamdata, "Person_OID", personOID);
                if (result == UniLockDBResult.OK)
                {
                    try
                    {
                        // This check comes after the delete. Returning here disposes the scope
                        // without Complete, so the delete is rolled back.
                        if (personOID == 0L)
                        {
                            SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveStamdata  {0}  Person_OID", ULServerStringResources.DataLayerManagerType_Trace5);
                            return UniLockDBResult.Error;
                        }

                        StringBuilder insertLargeSqlStatement = new StringBuilder();
                        var reference = $"Insert all stamdata - Person_OID: {personOID}";
                        foreach (dbStamdata stamdatum in stamdata)
                        {
                            // Trims the caller's own objects in place. A null FieldText throws
                            // here, and the catch turns that into Error and a rollback.
                            stamdatum.FieldText = stamdatum.FieldText.TrimEnd();
                            // Entries that are empty after trimming get no INSERT, so
                            // whitespace-only text removes that field.
                            if (!string.IsNullOrEmpty(stamdatum.FieldText))
                            {
                                // All INSERTs go into one batch separated by spaces, and a single
                                // ExecuteNonQuery call sends that batch.
                                insertLargeSqlStatement.AppendFormat("INSERT INTO {0} {1} ", UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(uniLockObjectType), this.ValuelistFromType(uniLockObjectType, stamdatum, UTEnum.UpdateOrInsert.Insert));
                            }
                        }

                        // An empty list sends no INSERT, so the delete alone commits and the
                        // person's stamdata is cleared.
                        if (stamdata.Count > 0)
                        {
                            result = this.ExecuteNonQuery(out _, UTEnum.DatabaseType.COM, insertLargeSqlStatement.ToString(), reference);
                        }
                    }
                    catch (Exception exception)
                    {
                        result = UniLockDBResult.Error;
                        result.Exception = exception;
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveStamdata  Exception  {0}", exception.Message);
                    }
                }

                // Only a fully successful delete and insert completes the scope. Any other result
                // lets Dispose roll back both steps.
                if (result == UniLockDBResult.OK)
                {
                    transactionScope.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads All Active persons.
        /// </summary>
        /// <param name="persons">The persons.</param>
        /// <returns>
        /// The result of the load; the OIDs of the persons with an active key are returned in <paramref name="persons"/>.
        /// </returns>
        public UniLockDBResult LoadAllActivePersons(out HashSet<long> persons)
        {
            UniLockDBResult result;
            var reference = "LoadAllActivePersons";
            persons = new HashSet<long>();

            string sqlStatement;
            DbDataReader reader = null;
            try
            {
                // Joins persons to their keys and keeps only rows whose key is Aktiv.
                sqlStatement = $"SELECT {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person)}.OID FROM {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person)} INNER JOIN {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Noegle)}  ON {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person)}.OID={UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Noegle)}.NoegleEjer_OID WHERE {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Noegle)}.Aktiv='true'";
                result = this.ExecuteReader(out reader, UTEnum.DatabaseType.COM, sqlStatement, reference);
                if (result == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        long visiblePersonOid = unchecked((uint)reader.GetInt32(0));
                        // A person with several active keys comes back once per key. The HashSet
                        // keeps each OID only once.
                        persons.Add(visiblePersonOid);
                    }
                }
            }
            catch (Exception exception)
            {
                result = UniLockDBResult.Error;
                result.Exception = exception;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllActivePersons  Exception  {0}", exception.Message);
            }
            finally
            {
                this.CloseReader(reader);
            }

            // The result is OK even when no person has an active key; an empty set then reports
            // that case.
            return result;
        }

        /// <summary>
        /// Builds light person records for one master data field. Each person with a non-empty
        /// value in that field, among those that also meet the caller's condition, is keyed by OID.
        /// </summary>
        public UniLockDBResult LoadLitePersons(out Dictionary<long, dbLitePerson> persons, UTEnum.MasterDataFieldNumber fieldNumber, ISqlCondition condition)
        {
            persons = new Dictionary<long, dbLitePerson>();

            string personTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person);
            string stamdataTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Stamdata);

            // The field number, a non-null value and a non-empty value are ANDed with the caller's
            // condition, so callers can only narrow the match.
            var stamdataCondition = new SqlLogicCondition(SqlCompareCondition.Equals<int>(stamdataTable, "FieldNumber", (int)fieldNumber), false);
            stamdataCondition.Append(SqlLogicOperator.And, SqlCompareCondition.IsNotNull(stamdataTable, "FieldValue"));
            stamdataCondition.Append(SqlLogicOperator.And, SqlCompareCondition.NotEquals<string>(stamdataTable, "FieldValue", string.Empty));
            stamdataCondition.Append(SqlLogicOperator.And, condition);

            // Joins each person to its stamdata rows, giving one row per matching field value.
            string sqlStatement = $"SELECT * FROM {personTable} INNER JOIN {stamdataTable} ON {personTable}.OID = {stamdataTable}.Person_OID WHERE {stamdataCondition}";

            DbDataReader reader = null;
            // There is no catch here, so exceptions reach the caller after the finally block
            // closes the reader.
            try
            {
                if (ExecuteReader(out reader, UTEnum.DatabaseType.COM, sqlStatement, nameof(LoadLitePersons)).IsOk)  //// Note: Joins form a complete view of users and their masterdata.
                {
                    int i = -1;
                    while (reader.Read())
                    {
                        var person = new dbLitePerson
                        {
                            FieldNumber = fieldNumber
                        };

                        // Columns are found by name. A column the result lacks leaves that
                        // property at its default, and IsValid then decides whether the person is
                        // kept.
                        if (TryGetColumnOrdinal(reader, "OID", out i))
                        {
                            person.Oid = unchecked((uint)reader.GetInt32(i));
                        }

                        if (TryGetColumnOrdinal(reader, "Navn", out i))
                        {
                            person.Name = reader.GetString(i);
                        }

                        if (TryGetColumnOrdinal(reader, "FieldValue", out i))
                        {
                            person.FieldText = reader.GetString(i);
                        }

                        if (TryGetColumnOrdinal(reader, nameof(person.Oprettet), out i))
                        {
                            person.Oprettet = reader.GetSafeSQLDateTime(i);
                        }

                        if (TryGetColumnOrdinal(reader, nameof(person.Aendret), out i))
                        {
                            person.Aendret = reader.GetSafeSQLDateTime(i);
                        }

                        if (person.IsValid())
                        {
                            // A later row with the same OID overwrites the earlier entry.
                            persons[person.Oid] = person;
                        }
                    }

                    // A successful query returns OK if at least one valid person was found,
                    // otherwise EmptyResultSet.
                    return persons.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                }
            }
            finally
            {
                CloseReader(reader);
            }

            // Reached only when the query itself fails.
            return UniLockDBResult.Error;
        }

        /// <summary>
        /// Maps each person OID to that person's text in one master data field. Rows with a null or
        /// empty value are left out.
        /// </summary>
        public UniLockDBResult LoadMasterDataField(out Dictionary<long, string> masterData, UTEnum.MasterDataFieldNumber fieldnumber)
        {
            masterData = new Dictionary<long, string>();
            List<dbBaseType> response = new List<dbBaseType>();
            var sqlstm = $"SELECT * FROM {UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Stamdata)} WHERE FieldNumber={(int)fieldnumber} AND (FieldValue IS NOT NULL AND FieldValue != '')";
            // An empty reference text is passed for this query.
            var result = ExecuteReaderAndCreateObjects(out response, UTEnum.DatabaseType.COM, UTEnum.UniLockObjectType.Stamdata, sqlstm, "");
            if (result == UniLockDBResult.OK)
            {
                foreach (var item in response)
                {
                    // Items that are not stamdata are skipped without an error, unlike in
                    // LoadStamdata.
                    if (item is dbStamdata)
                    {
                        dbStamdata sd = item as dbStamdata;
                        // If a person has several rows for the field, the last one read wins.
                        masterData[sd.Person_OID] = sd.FieldText;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the OIDs of persons with the given creator values that own an access period row
        /// with the given Identification.
        /// </summary>
        public UniLockDBResult LoadPersonOidsFromGroupAccessRightValdityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification)
        {
            personOids = new List<long>();

            var personTableName = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.Person);

            var accessRightValidityPeriodTable = UniLock.Common.CommonClassLib.UTDatabase.TableNameFromType(UTEnum.UniLockObjectType.AdgangPeriode);

            // Matches the fixed ProgramCreator value, the operatorCreator argument and the
            // period's Identification. All three must hold.
            var condition = new SqlLogicCondition(SqlCompareCondition.Equals(personTableName, nameof(dbPerson.ProgramCreator), UTEnum.ProgramCreator.Syvoto), false);
            condition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals(personTableName, nameof(dbPerson.OperatorCreator), operatorCreator));
            condition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals(accessRightValidityPeriodTable, nameof(dbException.Identification), exceptionIdentification));

            // The column names come from dbPerson and dbException members. DISTINCT returns a
            // person with several matching periods only once.
            var sqlStatement = $"SELECT DISTINCT {personTableName}.{nameof(dbPerson.OID)} FROM {personTableName} INNER JOIN {accessRightValidityPeriodTable} ON {personTableName}.OID = {accessRightValidityPeriodTable}.{nameof(dbException.OwnerOid)} WHERE {condition}";

            DbDataReader reader = null;

            try
            {
                if (ExecuteReader(out reader, UTEnum.DatabaseType.COM, sqlStatement, nameof(LoadPersonOidsFromGroupAccessRightValdityPeriods)).IsOk)
                {
                    while (reader.Read())
                    {
                        // OIDs are reinterpreted as unsigned, as in the other loaders.
                        personOids.Add(unchecked((uint)reader.GetInt32(0)));
                    }

                    // OK with at least one OID, EmptyResultSet with none.
                    return personOids.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                }
            }
            finally
            {
                CloseReader(reader);
            }

            // Reached only when the query fails. Exceptions are not caught here.
            return UniLockDBResult.Error;
        }
    }
}
#pragma warning restore IDE0051 // Remove unused private members
