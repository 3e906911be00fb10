/*
 * Runs the primary-database queries for persons: which time tables, data exchanges and persons use
 * a shared exception period, resolving a person OID from one identifying field, finding the person
 * behind a key code, and loading key codes, stamdata, active persons and a light person
 * projection, plus replacing a person's stamdata. Most methods build SQL text from table names
 * given by UTDatabase.TableNameFromType, run it through ExecuteReader or
 * ExecuteReaderAndCreateObjects, and map the rows into out parameters. Each out parameter is set
 * before any early return, so callers get a non-null container even on failure. Failures come back
 * as UniLockDBResult values, and caught exceptions are attached to the result and traced.
 * LoadStamdata and LoadLitePersons have no catch, so their exceptions reach the caller. Readers
 * from ExecuteReader are released through CloseReader in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.Certificate;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Communication.Common;
using Syvoto.UniLock.Common.Types.DataContracts.Communication.SocketCommand;
using Syvoto.UniLock.Common.Types.DataContracts.Communication.POCO;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.POCO;
using Syvoto.UniLock.Common.Types.DataMarkers;
using Syvoto.UniLock.Common.Types.DataMarkers.Condition;
using Syvoto.UniLock.Common.Types.DCO;
using Syvoto.UniLock.Common.Types.DCO.DataExchange;
using Syvoto.UniLock.Common.Types.DCO.HealthManagement;
using Syvoto.UniLock.Common.Types.DCO.LockerManagement;
using Syvoto.UniLock.Common.Types.DCO.LockGroupManagement;
using Syvoto.UniLock.Common.Types.DCO.MasterSlaveManagement;
using Syvoto.UniLock.Common.Types.DCO.PersonManagement;
using Syvoto.UniLock.Common.Types.DCO.SecurityLevelManagement;
using Syvoto.UniLock.Common.Types.DCO.SettingsManagement;
using Syvoto.UniLock.Common.Types.DCO.SharedLockerManager;
using Syvoto.UniLock.Common.Types.DCO.StatisticManagement;
using Syvoto.UniLock.Common.Types.DCO.VmsManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.View;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Sql.Query.Incremental;
using Syvoto.UniLock.Server.ULServer._4_Business.ServerTraceManager;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {
        /// <summary>
        /// Fills a dictionary keyed by time table OID, holding its Navn value, for every time table
        /// with an exception row that points at the given shared exception period.
        /// </summary>
        public UniLockDBResult LoadSecuritylevelTimetablesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedBySecuritylevelTimetable)
        {
            var retval = UniLockDBResult.OK;
            string eventText = string.Format("(LoadSecurityLevelTimeTablesUsingSharedExceptionPeriod - OID: {0}", sharedExceptionPeriodOid);
            DbDataReader reader = null;
            usedBySecuritylevelTimetable = new dbOIDDictionary();

            // A zero OID is rejected with Error and a trace.
            // LoadDataExchangesUsingSharedExceptionPeriod instead returns EmptyResultSet for zero,
            // so callers must handle both outcomes.
            if (sharedExceptionPeriodOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSecurityLevelTimeTablesUsingSharedExceptionPeriod  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // DISTINCT collapses a time table that has several exception rows for the same period
            // into one row. The long OID is formatted as a plain number.
            string query = string.Format(
                "SELECT DISTINCT {0}.OID,{0}.Navn FROM {0} INNER JOIN {1} ON {0}.OID={1}.Tidstabel_OID WHERE {1}.Periode_OID={2} ORDER BY {0}.Navn"
                , UTDatabase.TableNameFromType(UniLockObjectType.TimeTable)
                , UTDatabase.TableNameFromType(UniLockObjectType.TimeTableException)
                , sharedExceptionPeriodOid);

            try
            {
                // The read runs inside a ReadUncommitted transaction scope, so it does not wait on
                // rows locked by writers and can see changes that are not yet committed. No other
                // method here does this.
                using (var scope = TransactionScopeFactory.Get(System.Transactions.IsolationLevel.ReadUncommitted))
                {
                    retval = ExecuteReader(out reader, DatabaseType.Primary, query, eventText);
                    if (retval == UniLockDBResult.OK)
                    {
                        int tempOrdinal = -1;
                        while (reader.Read())
                        {
                            uint rOid = 0;
                            string rName = string.Empty;
                            // Ordinals are looked up by column name for each row. If OID is
                            // missing, rOid stays 0 and the row is dropped below. If Navn is
                            // missing, rName stays the empty string, which is not null, so the row
                            // is still kept with an empty name.
                            if (TryGetColumnOrdinal(reader, "OID", out tempOrdinal))
                            {
                                // The Int32 is reinterpreted as uint, so a stored -1 would become
                                // 4294967295 rather than being rejected.
                                rOid = (uint)reader.GetInt32(tempOrdinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Navn", out tempOrdinal))
                            {
                                rName = reader.GetString(tempOrdinal);
                            }
                            if (rOid != 0 && rName != null)
                            {
                                usedBySecuritylevelTimetable.Elements.Add(rOid, rName);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rows added before the exception remain in the out dictionary, so a caller that
                // sees Error can still receive a partial result.
                retval = UniLockDBResult.Error;
                retval.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSecurityLevelTimeTablesUsingSharedExceptionPeriod  Exception  {0}", e);
            }
            finally
            {
                CloseReader(reader);
            }

            return retval;
        }

        /// <summary>
        /// Delegates to the shared data-exchange helpers. Zero returns EmptyResultSet without
        /// tracing, and the empty dictionary is returned as it is.
        /// </summary>
        public UniLockDBResult LoadDataExchangesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange)
        {
            usedByDataExchange = new dbOIDDictionary();
            if (sharedExceptionPeriodOid == 0)
            {
                return UniLockDBResult.EmptyResultSet;
            }

            // SubObject_OID is the only property the generated query filters on; its value is the
            // period OID.
            var subObjectsAndProperties = new Dictionary<string, object>
            {
                {"SubObject_OID", sharedExceptionPeriodOid}
            };

            var query = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.STANDARD_OBJECT_SHARED_EXCEPTION_PERIOD, subObjectsAndProperties);
            // The dictionary is passed by ref, so ReadDataExchangeUsingObject adds to the instance
            // created above.
            return ReadDataExchangeUsingObject(sharedExceptionPeriodOid, exchangeType, query, ref usedByDataExchange);
        }

        /// <summary>
        /// Works like the time-table lookup but joins persons to person-period rows on Period_OID.
        /// It uses no transaction scope.
        /// </summary>
        public UniLockDBResult LoadPersonsUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByPersons)
        {
            string eventText = string.Format("(LoadPersonsUsingSharedExceptionPeriod - OID: {0}", sharedExceptionPeriodOid);
            DbDataReader reader = null;
            UniLockDBResult retval;
            usedByPersons = new dbOIDDictionary();

            if (sharedExceptionPeriodOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonsUsingSharedExceptionPeriod  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string query = string.Format("SELECT DISTINCT {0}.OID, {0}.Navn FROM {0} INNER JOIN {1} ON {0}.OID={1}.Person_OID WHERE {1}.Period_OID={2} ORDER BY {0}.Navn",
                      UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON),
                      UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON_PERIOD),
                      sharedExceptionPeriodOid);

            try
            {
                retval = ExecuteReader(out reader, DatabaseType.Primary, query, eventText);
                if (retval == UniLockDBResult.OK)
                {
                    int tempOrdinal = -1;
                    while (reader.Read())
                    {
                        uint rOid = 0;
                        string rName = string.Empty;
                        if (TryGetColumnOrdinal(reader, "OID", out tempOrdinal))
                        {
                            rOid = (uint)reader.GetInt32(tempOrdinal);
                        }
                        if (TryGetColumnOrdinal(reader, "Navn", out tempOrdinal))
                        {
                            rName = reader.GetString(tempOrdinal);
                        }
                        if (rOid != 0 && rName != null)
                        {
                            usedByPersons.Elements.Add(rOid, rName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retval = UniLockDBResult.Error;
                retval.Exception = e;
                // Only the exception message is traced here, whereas the time-table variant traces
                // the whole exception.
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonsUsingSharedExceptionPeriod  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(reader);
            }
            return retval;
        }

        /// <summary>
        /// Works in two phases. The switch turns the field and value into a query, or in the OID
        /// case into the result itself. The query is then run and must return exactly one row. The
        /// result is OK with oid set, NotUnique for several rows, EmptyResultSet for none, and
        /// Error otherwise.
        /// </summary>
        public UniLockDBResult LoadPersonOIDFromField(out long oid, PersonUniqueField identificationField, object identificationValue)
        {
            // Starting from Error means the default branch, a conversion failure and a failed
            // reader all return Error without changing oid from 0.
            var retval = UniLockDBResult.Error;
            oid = 0;
            string eventText = string.Format("(LoadPersonOIDFromField - IdentificationField:{0} UniqueField:{1}", identificationValue, identificationField);
            string query = string.Empty;
            try
            {
                switch (identificationField)
                {
                    case PersonUniqueField.OID:
                        {
                            // The OID case never touches the database, so it returns OK even if no
                            // such person exists. Convert.ToUInt32 throws for negative or
                            // out-of-range values, which the catch below turns into Error.
                            oid = Convert.ToUInt32(identificationValue);
                            retval = UniLockDBResult.OK;
                            break;
                        }
                    case PersonUniqueField.PersonGUID:
                        {
                            string tableName = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON);
                            // The direct Guid cast throws if the value is not a boxed Guid. The
                            // Guid is written in its default hyphenated form between quotes.
                            query = string.Format("SELECT OID FROM {0} WHERE Guid='{1}'", tableName, (Guid)identificationValue);
                            break;
                        }
                    case PersonUniqueField.Address:
                    case PersonUniqueField.City:
                    case PersonUniqueField.Company:
                    case PersonUniqueField.CompanyReferenceNumber:
                    case PersonUniqueField.Country:
                    case PersonUniqueField.CountryCode:
                    case PersonUniqueField.Email:
                    case PersonUniqueField.Language:
                    case PersonUniqueField.Occupation:
                    case PersonUniqueField.Phone:
                    case PersonUniqueField.State:
                    case PersonUniqueField.StateCode:
                    case PersonUniqueField.Title:
                    case PersonUniqueField.Zipcode:
                    case PersonUniqueField.Department:
                    case PersonUniqueField.Personale:
                        {
                            string tableName = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON_STAMDATA);
                            // Every stamdata-backed field maps to a byte field number, and the
                            // value is matched exactly against FieldValue. Single quotes are
                            // doubled, so O'Neil becomes O''Neil. A null value matches the empty
                            // string.
                            byte identnumber = UniqueFieldToStamdataField(identificationField);
                            string identValue = (string)identificationValue;
                            query = string.Format("SELECT Person_OID FROM {0} WHERE FieldNumber={1} AND FieldValue='{2}'", tableName, identnumber, (identValue ?? string.Empty).Replace("'", "''"));
                        }
                        break;
                    case PersonUniqueField.KeycardNumber:
                        {
                            string tableName = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_KEYCODE);
                            // The keycard value is parsed as hexadecimal, for example "1A2B"
                            // becomes 6699. The query returns one row per key record with that
                            // code and no DISTINCT. Two key rows with the same code and owner
                            // therefore still count as two and give NotUnique.
                            uint keycode = Convert.ToUInt32((string)identificationValue, 16);
                            query = string.Format("SELECT NoegleEjer_OID FROM {0} WHERE NoegleKode={1}", tableName, keycode);
                        }
                        break;
                    case PersonUniqueField.Name:
                        {
                            string tableName = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON);
                            string name = (string)identificationValue;
                            query = string.Format("SELECT OID FROM {0} WHERE Navn='{1}'", tableName, (name ?? string.Empty).Replace("'", "''"));
                        }
                        break;
                    case PersonUniqueField.PINCode:
                        {
                            string tableName = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON);
                            string pinCode = (string)identificationValue;
                            query = string.Format("SELECT OID FROM {0} WHERE PINKode='{1}'", tableName, (pinCode ?? string.Empty).Replace("'", "''"));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions here come from the casts and conversions before query is assigned.
                // Query then stays empty, the database phase is skipped and Error is returned with
                // the exception attached.
                retval.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonOIDFromField  Exception  {0}", e.Message);
            }

            // An empty query means the OID case, an unhandled field, or a failed conversion. In
            // each case the result of the switch phase is final.
            if (!string.IsNullOrEmpty(query))
            {
                DbDataReader reader = null;
                try
                {
                    // If the reader fails, retval stays Error from its initial value and no
                    // exception is attached.
                    var readResult = ExecuteReader(out reader, DatabaseType.Primary, query, eventText);
                    var rowCount = new List<uint>();

                    if (readResult == UniLockDBResult.OK)
                    {
                        while (reader.Read())
                        {
                            // Column 0 is read whatever its name, because every query above
                            // selects exactly one OID column. All matches are collected so the
                            // count decides between OK, NotUnique and EmptyResultSet.
                            rowCount.Add((uint)reader.GetInt32(0));
                        }
                        if (rowCount.Count == 1)
                        {
                            oid = rowCount[0];
                            retval = UniLockDBResult.OK;
                        }
                        else if (rowCount.Count > 1)
                        {
                            retval = UniLockDBResult.NotUnique;
                        }
                        else
                        {
                            retval = UniLockDBResult.EmptyResultSet;
                        }
                    }
                }
                catch (Exception e)
                {
                    retval.Exception = e;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonOIDFromField  Exception  {0}", e.Message);
                }
                finally
                {
                    CloseReader(reader);
                }
            }
            return retval;
        }

        /// <summary>
        /// Vælger keycode med th højeste timestamp.
        /// </summary>
        public UniLockDBResult LoadPersonForKeycode(out dbPerson person, out dbNoegle key, uint keyCode, long? excludePersonOid = null)
        {
            // Starting from EmptyResultSet means no matching key leaves that result, with person
            // and key as fresh empty objects instead of null.
            UniLockDBResult retval = UniLockDBResult.EmptyResultSet;
            string eventText = String.Format("(LoadPersonForKeycode - KeyCode: {0:x8}", keyCode);
            person = new dbPerson();
            key = new dbNoegle();
            DbDataReader reader = null;
            try
            {
                // The check sits inside the try, so the finally still runs CloseReader on the null
                // reader before Error is returned.
                if (keyCode == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonForKeycode  {0}  KeyCode", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // When excludePersonOid is given, keys owned by that person are filtered out, so
                // the best match is chosen among the other owners only.
                var conditions = new SqlLogicCondition(SqlCompareCondition.Equals("NoegleKode", keyCode));
                if (excludePersonOid.HasValue)
                {
                    conditions.Append(SqlLogicOperator.And, SqlCompareCondition.NotEquals("NoegleEjer_OID", excludePersonOid.Value));
                }
                // Sorting by Aktiv then Aendret, both descending, puts active keys first and the
                // most recently changed ahead among equals. Only the first row is used. For
                // example, an active key changed long ago wins over an inactive one changed today.
                ISqlQuery query = SqlQuery
                    .Select(UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_KEYCODE))
                    .Fields("*")
                    .Where(conditions)
                    .OrderBy(SqlOrderBy.Decending("Aktiv"), SqlOrderBy.Decending("Aendret"))
                    .Query;

                var readResult = ExecuteReader(out reader, DatabaseType.Primary, query.ToString(), eventText);
                if (readResult.IsOk && reader.Read())
                {
                    dbBaseType baseKey;
                    CreateObjectFromRow(out baseKey, reader, UniLockObjectType.STANDARD_OBJECT_KEYCODE);
                    // The reader is closed before the person is loaded, so it is not held open
                    // during the nested LoadDomObject call. The finally block calls CloseReader on
                    // it again.
                    CloseReader(reader);

                    key = baseKey as dbNoegle;
                    dbBaseTypeDOM personDom;
                    // The overall result becomes whatever the person load returns, so a key found
                    // for a missing person gives that load's failure, not OK.
                    retval = LoadDomObject(out personDom, key.NoegleEjer_OID, UniLockObjectType.STANDARD_OBJECT_PERSON);
                    if (retval.IsOk)
                    {
                        // If the loaded object is not a dbPerson, retval can still be OK while
                        // person stays the empty instance created at the start.
                        if (personDom is dbPerson)
                        {
                            person = personDom as dbPerson;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retval = UniLockDBResult.Error;
                retval.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonForKeycode  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(reader);
            }
            return retval;
        }

        /// <summary>
        /// Returns every key row owned by the person, active or not. A zero OID returns Error.
        /// </summary>
        public UniLockDBResult LoadAllNoeglerForPerson(out List<dbNoegle> noegleList, long personOid)
        {
            UniLockDBResult retval;
            UniLockObjectType noegleType = UniLockObjectType.STANDARD_OBJECT_KEYCODE;
            string eventText = string.Format("(LoadAllNoeglerForPerson - OID: {0}", personOid);
            noegleList = new List<dbNoegle>();

            try
            {
                if (personOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllNoeglerForPerson  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                string query = string.Format("SELECT * FROM {0} WHERE NoegleEjer_OID={1}", UTDatabase.TableNameFromType(noegleType), personOid);

                List<dbBaseType> genericLockList;
                retval = ExecuteReaderAndCreateObjects(out genericLockList, DatabaseType.Primary, noegleType, query, eventText);
                if (retval == UniLockDBResult.OK)
                {
                    // The foreach casts each object to dbNoegle. A cast failure is caught as
                    // Error, leaving any keys already copied in the list.
                    foreach (dbNoegle key in genericLockList)
                    {
                        noegleList.Add(key);
                    }
                }
            }
            catch (Exception e)
            {
                retval = UniLockDBResult.Error;
                retval.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllNoeglerForPerson  Exception  {0}", e.Message);
            }
            return retval;
        }

        /// <summary>
        /// Unlike the other loaders, a zero personOid is not an error. It loads the stamdata rows
        /// of every person.
        /// </summary>
        public UniLockDBResult LoadStamdata(long personOid, out List<dbStamdata> stamdata)
        {
            stamdata = new List<dbStamdata>();

            UniLockObjectType type = UniLockObjectType.STANDARD_OBJECT_PERSON_STAMDATA;
            var eventText = "(LoadStamdata) - Person_OID: " + personOid;

            string query;
            if (personOid == 0)
            {
                query = string.Format("SELECT * FROM {0}", UTDatabase.TableNameFromType(type));
            }
            else
            {
                query = string.Format("SELECT * FROM {0} WHERE Person_OID={1}", UTDatabase.TableNameFromType(type), personOid);
            }

            List<dbBaseType> resultList;
            UniLockDBResult retval = ExecuteReaderAndCreateObjects(out resultList, DatabaseType.Primary, type, query, eventText);
            if (retval == UniLockDBResult.OK)
            {
                // The first object that is not dbStamdata stops the loop with Error. Rows copied
                // before it stay in the out list.
                foreach (dbBaseType t in resultList)
                {
                    if (t is dbStamdata)
                    {
                        stamdata.Add((dbStamdata)t);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadStamdata  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, t.ToString());
                        retval = UniLockDBResult.Error;
                        break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Replaces a person's stamdata: all existing rows for the OID are deleted first, then the
        /// non-blank entries are inserted. If the delete fails, its result is returned and nothing
        /// is inserted.
        /// </summary>
        public UniLockDBResult SaveStamdata(long personOID, List<dbStamdata> stamdata)
        {
            int rd;
            UniLockObjectType type = UniLockObjectType.STANDARD_OBJECT_PERSON_STAMDATA;
            Syvoto.UniLock.Common.Types.UniLockDBResult dberr = DeleteBaseTypeObjects(UniLockObjectType.STANDARD_OBJECT_PERSON_STAMDATA, "Person_OID", personOID);
            if (dberr == Syvoto.UniLock.Common.Types.UniLockDBResult.OK)
            {
                try
                {
                    // This check runs after the delete, so a call with 0 still issues the delete
                    // for Person_OID 0 before returning Error.
                    if (personOID == 0)
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveStamdata  {0}  Person_OID", ULServerStringResources.DataLayerManagerType_Trace5);
                        return Syvoto.UniLock.Common.Types.UniLockDBResult.Error;
                    }
                    StringBuilder query = new StringBuilder();
                    string eventText = string.Format("Insert all stamdata - Person_OID: {0}", personOID);
                    foreach (dbStamdata stamdataInfo in stamdata)
                    {
                        // TrimEnd with an empty array trims trailing white space. The trimmed text
                        // is written back into the caller's objects. A text such as "abc  " is
                        // stored as "abc", and "   " becomes empty and is not inserted.
                        stamdataInfo.FieldText = stamdataInfo.FieldText.TrimEnd(Array.Empty<char>());

                        if (!string.IsNullOrEmpty(stamdataInfo.FieldText))
                        {
                            // Each INSERT is appended with a trailing space, so all rows are sent
                            // as one batch in a single ExecuteNonQuery call.
                            query.AppendFormat("INSERT INTO {0} {1} ", UTDatabase.TableNameFromType(type), ValuelistFromType(type, stamdataInfo, UpdateOrInsert.Insert));
                        }
                    }
                    // With an empty list nothing is executed and the delete's OK is returned, so
                    // saving an empty list clears the person's stamdata.
                    if (stamdata.Count > 0)
                    {
                        dberr = ExecuteNonQuery(out rd, DatabaseType.Primary, query.ToString(), eventText);
                    }
                }
                catch (Exception e)
                {
                    dberr = UniLockDBResult.Error;
                    dberr.Exception = e;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveStamdata  Exception  {0}", e.Message);
                }
            }
            return dberr;
        }

        /// <summary>
        /// Collects the OID of every person who owns at least one key whose Aktiv column is true.
        /// The HashSet removes the repeats that the join produces for persons with several active
        /// keys.
        /// </summary>
        public UniLockDBResult LoadAllActivePersons(out HashSet<long> persons)
        {
            UniLockDBResult retval;
            string eventText = "LoadAllActivePersons";
            persons = new HashSet<long>();
            string query;
            DbDataReader reader = null;

            try
            {
                query = string.Format("SELECT {0}.OID FROM {0} INNER JOIN {1}  ON {0}.OID={1}.NoegleEjer_OID WHERE {1}.Aktiv='true'",
                    UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON),
                    UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_KEYCODE));

                retval = ExecuteReader(out reader, DatabaseType.Primary, query, eventText);
                if (retval == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        // The Int32 is reinterpreted as uint and then widened to long, so a stored
                        // -1 would appear as 4294967295.
                        persons.Add((uint)reader.GetInt32(0));
                    }
                }
            }
            catch (Exception e)
            {
                retval = UniLockDBResult.Error;
                retval.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllActivePersons  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(reader);
            }
            return retval;
        }

        /// <summary>
        /// Builds one light person record per person that has a non-empty value for the given
        /// stamdata field, narrowed further by the caller's condition.
        /// </summary>
        public UniLockDBResult LoadLitePersons(out Dictionary<long, dbLitePerson> persons, StamdataFieldNumber fieldNumber, ISqlCondition condition)
        {
            persons = new Dictionary<long, dbLitePerson>();

            string tableNamePerson = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON);
            string tableNameStamdata = UTDatabase.TableNameFromType(UniLockObjectType.STANDARD_OBJECT_PERSON_STAMDATA);

            // The combined condition requires the chosen field number and a FieldValue that is
            // neither NULL nor empty. The caller's condition is ANDed on last.
            var mainLogicCondition = new SqlLogicCondition(SqlCompareCondition.Equals(tableNameStamdata, "FieldNumber", (int)fieldNumber));
            mainLogicCondition.Append(SqlLogicOperator.And, SqlCompareCondition.IsNotNull(tableNameStamdata, "FieldValue"));
            mainLogicCondition.Append(SqlLogicOperator.And, SqlCompareCondition.NotEquals(tableNameStamdata, "FieldValue", string.Empty));
            mainLogicCondition.Append(SqlLogicOperator.And, condition);

            var builder = new StringBuilder();
            // The condition object's text form is appended directly after WHERE. SELECT * over the
            // join returns the columns of both tables, which are read by name below.
            builder.AppendFormat("SELECT * FROM {0} INNER JOIN {1} ON {0}.OID = {1}.Person_OID WHERE ", tableNamePerson, tableNameStamdata);
            builder.Append(mainLogicCondition);

            string query = builder.ToString();
            DbDataReader personReader = null;
            try
            {
                var result = ExecuteReader(out personReader, DatabaseType.Primary, query, "LoadLitePersons");
                if (result.IsOk)
                {
                    int tempOrdinal = -1;
                    while (personReader.Read())
                    {
                        var person = new dbLitePerson { FieldNumber = fieldNumber };

                        if (TryGetColumnOrdinal(personReader, "OID", out tempOrdinal))
                            person.Oid = (long)(uint)personReader.GetInt32(tempOrdinal);
                        if (TryGetColumnOrdinal(personReader, "Navn", out tempOrdinal))
                            person.Name = personReader.GetString(tempOrdinal);
                        if (TryGetColumnOrdinal(personReader, "FieldValue", out tempOrdinal))
                            person.FieldText = personReader.GetString(tempOrdinal);
                        if (TryGetColumnOrdinal(personReader, "Oprettet", out tempOrdinal))
                            person.Oprettet = personReader.GetSafeSQLDateTime(tempOrdinal);
                        if (TryGetColumnOrdinal(personReader, "Aendret", out tempOrdinal))
                            person.Aendret = personReader.GetSafeSQLDateTime(tempOrdinal);

                        // Records that fail IsValid are skipped. Indexer assignment means that if
                        // a person has several rows for the field, the last row read replaces the
                        // earlier ones.
                        if (person.IsValid())
                            persons[person.Oid] = person;
                    }

                    // Returns EmptyResultSet when no valid record was kept and OK otherwise. A
                    // failed reader returns a plain Error with no exception attached. There is no
                    // catch, so exceptions reach the caller after the finally block closes the
                    // reader.
                    return persons.Any() == false ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
                }
                return UniLockDBResult.Error;
            }
            finally
            {
                CloseReader(personReader);
            }
        }
    }
}
