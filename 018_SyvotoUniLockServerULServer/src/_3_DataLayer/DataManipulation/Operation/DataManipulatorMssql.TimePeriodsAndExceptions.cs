/*
 * Reads and writes the rows behind time periods, time-table exceptions with their exception
 * periods, security-level changes and person validity, using SQL text that is built inline and run
 * through the shared ExecuteReader, ExecuteNonQuery and ExecuteReaderAndCreateObjects helpers. The
 * save methods first ask SpecializedObjectExist whether a matching row exists. Time periods and
 * security-level changes are then inserted only if new, while a time-table exception is inserted
 * or updated and then has its exception-period list replaced. The load methods return a freshly
 * created list even on failure, so callers can always iterate the out value.
 * LoadControlPointsUsingException is separate: it gathers every control point that references a
 * given time table through any of several relations.
 */
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System;

using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;

using UTDatabase = Syvoto.UniLock.Common.CommonClassLib.UTDatabase;
using FileVersion = Syvoto.UniLock.Common.CommonClassLib.FileVersion;

using DeviceCompatibilityData = Syvoto.UniLock.Common.Interfaces.DeviceCompatibilityData;

using UTBitConverter = Syvoto.UniLock.Common.CommonClassLib.CommonTypeConverter;

using AppendType         = Syvoto.UniLock.Common.Types.DataContracts.Enums.AppendType;
using DatabaseType       = Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType;
using DateTimeType       = Syvoto.UniLock.Common.Types.DataContracts.Enums.DateTimeType;
using DayType            = Syvoto.UniLock.Common.Types.DataContracts.Enums.DayType;
using DeviceType         = Syvoto.UniLock.Common.Types.DataContracts.Enums.DeviceType;
using DirectionType      = Syvoto.UniLock.Common.Types.DataContracts.Enums.DirectionType;
using EventTriggerType   = Syvoto.UniLock.Common.Types.DataContracts.Enums.EventTriggerType;
using GlobalSettingType  = Syvoto.UniLock.Common.Types.DataContracts.Enums.GlobalSettingType;
using IntegerBaseType    = Syvoto.UniLock.Common.Types.DataContracts.Enums.IntegerBaseType;
using RequestType        = Syvoto.UniLock.Common.Types.DataContracts.Enums.EasyremEnums.RequestType;
using ResetType          = Syvoto.UniLock.Common.Types.DataContracts.Enums.ResetType;
using SelectColumnType   = Syvoto.UniLock.Common.Types.DataContracts.Enums.SelectColumnType;
using SelectType         = Syvoto.UniLock.Common.Types.DataContracts.Enums.SelectType;
using SikkerhedsniveauSkiftType = Syvoto.UniLock.Common.Types.DataContracts.Enums.SikkerhedsniveauSkiftType;
using UniLockObjectType  = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType;
using UpdateOrInsert     = Syvoto.UniLock.Common.Types.DataContracts.Enums.UpdateOrInsert;
using UserCredentialType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UserCredentialType;
using UserType           = Syvoto.UniLock.Common.Types.DataContracts.Enums.UserType;

using DataContractsUtils = Syvoto.UniLock.Common.Types.DataContracts.ForUtilities;
using UniLockInterface   = Syvoto.UniLock.Common.Types.DataContracts.ForUnilockInterface;
using UniLockServer      = Syvoto.UniLock.Common.Types.DataContracts.DAO;
using ExceptionPeriods   = Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using UniLockResult      = Syvoto.UniLock.Common.Types.UniLockDBResult; 
using DELAYEncryption    = Syvoto.SharedLibrary.Encryption.UTEncryption;
using DbHandling         = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DbHandling;
using NetworkServiceHost = Syvoto.UniLock.Server.ULServer._1_PresentationLayer.HostServices.NetworkServiceHost;
using ServerConfig       = Syvoto.UniLock.Common.Interfaces.IUniLockConfig;
using ULNetConverterClass = Syvoto.UniLock.Common.Types.Convert.ULNetConverterClass;
using UTTrace            = Syvoto.SharedLibrary.Tracing.SyvotoTrace;

using System.Security.Cryptography;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
	using ServiceStrings = ULServerStringResources;

	public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        #region IULDataServiceKeys Members______________________________________________________________
        
        #region Person validity
        /// <summary>
        /// Returns the OIDs from the person-selection query below. If the query result is not OK,
        /// the returned list stays empty. The reader is closed in the finally block, so it is
        /// released even when reading throws.
        /// </summary>
        public UniLockResult LoadAllPersonsWithNoCommingValidityPeriods(out List<long> persons, DateTime lastChangeDone)
        {
            UniLockResult result = UniLockResult.Error;
            string optionalInformation_ = $"(LoadAllPersonsWithNoCommingValidityPeriods) - Last Change Done: {lastChangeDone}";

            StringBuilder statement = new StringBuilder();
            persons = new List<long>();
            DbDataReader reader = null;

            // due to only executing 1 query for each query type, i must find all employees without validity 
            // and find the ones with a validity period thats haven't ended yet
            // the 2 result sets are then comapared, and all elements within the set of employees with validity
            // that has a period which hasn't ended yet, is removed from the set of employees without validity.

            statement.AppendFormat("select p.OID from [dbo].[Personer] p WHERE GyldighedsStyring = 2 ");
            // The comparison is >=, so a period whose TilDatoTid equals lastChangeDone still
            // counts as not ended. For example, with lastChangeDone at 12:00, a period ending at
            // exactly 12:00 keeps its person out of the result.
            statement.AppendFormat("except SELECT gp.Tabel_OID FROM  [dbo].[GyldighedsPerioder] gp WHERE TilDatoTid>={0}", lastChangeDone.NormalizeDateTimeToSqlString());


            try
            {
                result = ExecuteReader(out reader, DatabaseType.MSSQL, statement.ToString(), optionalInformation_);

                if (result == UniLockResult.OK)
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as a 32-bit integer and then widened into the list of
                        // long values.
                        persons.Add(reader.GetInt32(0));
                    }
                }
            }
            finally
            {
                // close data reader
                CloseReader(reader);
            }


            return result;
        }
        #endregion

        #region TidsPerioder
        /// <summary>
        /// Inserts a single time period and never updates one. If SpecializedObjectExist reports a
        /// match, the call returns NotUnique and writes only a warning. A zero TabelOid returns
        /// Error without touching the database.
        /// </summary>
        public UniLockResult SaveTidsPeriode(UniLockServer.dbTidsPeriode tidsPeriode)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidsPeriode;
            string optionalInformation_ = $"(SaveTidsPeriode - Tabel_OID/StartTid/StartDag/SlutTid/SlutDag: {tidsPeriode.TabelOid}/{tidsPeriode.StartTid}/{tidsPeriode.StartDag}/{tidsPeriode.SlutTid}/{tidsPeriode.SlutDag}";

            string statement;
            int rowsAffected = 0;

            // The lock is taken on the period object itself. It serialises the time rewrite below,
            // and the later statement build, with any other code that locks the same instance.
            lock (tidsPeriode)
            {
                if (tidsPeriode == null)
                {
                    UTTrace.Tracer.TraceError("DataLayerManager::SaveTidsPeriode  {0}  TidsPeriode", ServiceStrings.DataLayerManagerType_Trace5);
                    return result;
                }

                if (tidsPeriode.TabelOid == 0)
                {
                    UTTrace.Tracer.TraceError("DataLayerManager::SaveTidsPeriode  {0}  Tabel_OID: {1}", ServiceStrings.DataLayerManagerType_Trace9, tidsPeriode.TabelOid);
                    return result;
                }

                // Both times keep only hour, minute and second, and are moved onto one fixed date;
                // any milliseconds are dropped. For example, 08:30:15.500 on any day becomes
                // 08:30:15 on the fixed date. Stored periods therefore differ only by time of day
                // and weekday, and the caller's object is changed in place.
                tidsPeriode.StartTid = new DateTime(2050, 01, 01, tidsPeriode.StartTid.Hour, tidsPeriode.StartTid.Minute, tidsPeriode.StartTid.Second);

                tidsPeriode.SlutTid = new DateTime(2050, 01, 01, tidsPeriode.SlutTid.Hour, tidsPeriode.SlutTid.Minute, tidsPeriode.SlutTid.Second);
            }



            // The existence check runs on the already normalised times. This is why two periods
            // with the same clock times but different original dates are treated as the same.
            result = SpecializedObjectExist(tidsPeriode, objType, out bool boolResult);
            if (result == UniLockResult.OK)
            {
                if (boolResult == false)
                {
                    lock (tidsPeriode)
                    { 
                        statement = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, tidsPeriode, UpdateOrInsert.Insert)}";
                    } 

                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);
                }
                else
                {
                    result = UniLockResult.NotUnique;
                    UTTrace.Tracer.TraceWarning("DataLayerManager::SaveTidsPeriode - TimePeriod {0} already exists. Not saved ", tidsPeriode);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the periods in list order and stops at the first result that is not OK, including
        /// NotUnique. Periods saved before the stop are not undone by this method. An empty list
        /// returns OK.
        /// </summary>
        public UniLockResult SaveAllTidsPerioder(List<UniLockServer.dbTidsPeriode> tidsPeriodeList)
        {

            UniLockResult result = UniLockResult.OK;

            foreach (UniLockServer.dbTidsPeriode tidsPeriode in tidsPeriodeList)
            {
                result = SaveTidsPeriode(tidsPeriode);
                if (result != UniLockResult.OK) break;
            }

            return result;
        }

        /// <summary>
        /// Returns the periods of one table, sorted by StartDag and then StartTid. A tableID of
        /// zero returns Error with an empty list and no query.
        /// </summary>
        public UniLockResult LoadAllTidsPerioder(out List<UniLockServer.dbTidsPeriode> tidsPerioder, long tableID)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidsPeriode;
            string optionalInformation_ = $"(LoadTidsPerioder) - Tabel_OID: {tableID}";

            string statement;
            List<UniLockServer.dbBaseType> baseTypeList;

            tidsPerioder = new List<UniLockServer.dbTidsPeriode>();

            if (tableID == 0)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::LoadAllTidsPerioder  {0}  TableID: {1}", ServiceStrings.DataLayerManagerType_Trace5, tableID);
                return result;
            }

            statement = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE Tabel_OID={tableID} ORDER BY StartDag, StartTid";

            result = ExecuteReaderAndCreateObjects(out baseTypeList, DatabaseType.MSSQL, objType, statement, optionalInformation_);
            if (result == UniLockResult.OK)
            {
                // Each created object is cast to dbTidsPeriode. This relies on
                // ExecuteReaderAndCreateObjects building that type for
                // UniLockObjectType.TidsPeriode.
                foreach (UniLockServer.dbTidsPeriode tidsPeriode in baseTypeList)
                {
                    tidsPerioder.Add(tidsPeriode);
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes rows matching all five fields exactly. StartTid and SlutTid are not normalised
        /// here, so the caller must pass times carrying the stored date part, as a period loaded
        /// through LoadAllTidsPerioder does. The affected row count is not checked, so a delete
        /// that matches nothing is not reported as a failure by this method.
        /// </summary>
        public UniLockResult DeleteTidsPeriode(UniLockServer.dbTidsPeriode tidsPeriode)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidsPeriode;
            string optionalInformation_ = $"(DeleteTidsPeriode - Tabel_OID: {tidsPeriode.TabelOid}";

            string statement;
            int rowsAffected = 0;

            statement = $@"DELETE FROM {UTDatabase.TableNameFromType(objType)} " +
                                  $"WHERE " +
                                  $"Tabel_OID={tidsPeriode.TabelOid} AND " +
                                  $"StartTid={tidsPeriode.StartTid.NormalizeDateTimeToSqlString()} AND " +
                                  $"StartDag={(int)tidsPeriode.StartDag} AND " +
                                  $"SlutTid={tidsPeriode.SlutTid.NormalizeDateTimeToSqlString()} AND " +
                                  $"SlutDag={(int)tidsPeriode.SlutDag}";

            result = ExecuteNonQuery(out rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);

            return result;
        }
        #endregion

        #region TidstabelUndtagelser
        /// <summary>
        /// Inserts or updates one time-table exception, keyed by Tidstabel_OID and Prioritet, and
        /// then rewrites its exception periods. A zero TidstabelOID returns Error before any
        /// database access. If the existence check fails, neither the row nor the periods are
        /// written.
        /// </summary>
        public UniLockResult SaveTidstabelUndtagelse(UniLockServer.dbTidstabelUndtagelse timeTableException)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidstabelUndtagelse;
            string optionalInformation_ = $"(SaveTidstabelUndtagelse - Tidstabel_OID/Prioritet: {timeTableException.TidstabelOID}/{timeTableException.Prioritet}";

            var tableName = UTDatabase.TableNameFromType(objType);

            if (timeTableException.TidstabelOID == 0)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::SaveTidstabelUndtagelse  {0}  Tidstabel_OID: {1}", ServiceStrings.DataLayerManagerType_Trace9, timeTableException.TidstabelOID);
                return result;
            }


            result = SpecializedObjectExist(timeTableException, objType, out bool boolResult);
            if (result == UniLockResult.OK)
            {
                // Navn is passed through MakeStringDbCompliant(50) before either statement is
                // built. The insert and the update therefore store the same adjusted value, and
                // the adjusted name stays on the caller's object.
                timeTableException.Navn = timeTableException.Navn.MakeStringDbCompliant(50);

                if (boolResult == false)
                {
                    var statement = $"INSERT INTO {tableName} {ValuelistFromType(objType, timeTableException, UpdateOrInsert.Insert)}";

                    result = ExecuteNonQuery(out int rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);
                }
                else
                {
                    // The WHERE clause uses the same two key columns that
                    // DeleteTidstabelUndtagelse uses. The update therefore changes only the row
                    // for this table and priority.
                    var statement = $@"UPDATE {tableName} SET {ValuelistFromType(objType, timeTableException, UpdateOrInsert.Update)} WHERE Tidstabel_OID={timeTableException.TidstabelOID} AND Prioritet={timeTableException.Prioritet}";

                    result = ExecuteNonQuery(out int rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);
                }

                if (result.IsOk)
                {
                    // The exception periods are replaced rather than merged: the old ones are
                    // deleted first, then the current list is inserted with fresh priorities. A
                    // failed delete skips the insert, and the result of the failing call is
                    // returned.
                    result = DeleteExceptionList(timeTableException.ExceptionContainer.Elements, timeTableException.TidstabelOID); 
                    if (result.IsOk) result = SaveExceptionList  (timeTableException.ExceptionContainer.Elements, timeTableException.TidstabelOID);
                }
            }

            return result;
        }
        /// <summary>
        /// Inserts the entries in list order. Only entries with PeriodBegin strictly before
        /// PeriodEnd are inserted, and skipped entries use no priority number. For example, in a
        /// list of three where the second has equal begin and end, the first and third are stored
        /// with Priority 1 and 2. OwnerOid and Priority are written onto the caller's objects, and
        /// OwnerPriority is left as the caller set it.
        /// </summary>
        public UniLockResult SaveExceptionList(List<UniLockServer.dbException> exceptions, long ownerOid)
        {

            UniLockObjectType objType = UniLockObjectType.Exception;

            if (exceptions != null)
            {
                uint prioCounter = 1;

                foreach (UniLockServer.dbException exc in exceptions)
                {
                    if (exc.PeriodBegin < exc.PeriodEnd)
                    {
                        exc.OwnerOid = ownerOid;
                        exc.Priority = prioCounter++;
                        var insertStat = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, exc, UpdateOrInsert.Insert)}";
                        var localstr = $"IULDataServiceRaw::SaveExceptionList - OwnerOid: {ownerOid}";
                        // The first failed insert is returned at once. Entries already inserted by
                        // this call stay in the table.
                        var result = ExecuteNonQuery(out int rowsAffected, DatabaseType.MSSQL, insertStat, optionalInformation_: localstr);
                        if (!result.IsOk) return result;
                    }
                }
            }

            // A null list counts as nothing to save and returns OK.
            return UniLockResult.OK; 
        }
        /// <summary>
        /// The scope of the delete depends on the list. A non-empty list deletes the owner's rows
        /// whose OwnerPriority equals that of the first entry. An empty list deletes every
        /// exception row of the owner, whatever the priority. A null list deletes nothing and
        /// returns OK. For example, an empty list with ownerOid 7 removes all rows for owner 7.
        /// </summary>
        public UniLockResult DeleteExceptionList(List<UniLockServer.dbException> exceptions, long ownerOid)
        {
            if (exceptions != null)
            {
                string conditions = exceptions.Count > 0 ?
                                                        $"{UniLockServer.dbException.GetColumnName(UniLockServer.dbException.ColumnType.OwnerOid)}={ownerOid} AND {UniLockServer.dbException.GetColumnName(UniLockServer.dbException.ColumnType.OwnerPriority)}={exceptions[0].OwnerPriority}"
                                                      : $"{UniLockServer.dbException.GetColumnName(UniLockServer.dbException.ColumnType.OwnerOid)}={ownerOid}";
                return DeleteBaseTypeObjects(DatabaseType.MSSQL, UniLockObjectType.Exception, conditions);
            }
            return UniLockResult.OK;
        }

        /// <summary>
        /// Loads the exception rows of one time table and attaches each row's exception periods
        /// through a further query per row. A tableID of zero returns Error with an empty list.
        /// </summary>
        public UniLockResult LoadAllTidstabelUndtagelser(out List<UniLockServer.dbTidstabelUndtagelse> tidstabelUndtagelser, long tableID)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidstabelUndtagelse;
            string optionalInformation_ = $"(LoadAllTidstabelUndtagelser) - Tidstabel_OID: {tableID}";

            string statement;
            List<UniLockServer.dbBaseType> baseTypeList = null;

            tidstabelUndtagelser = new List<UniLockServer.dbTidstabelUndtagelse>();

            if (tableID == 0)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::LoadAllTidstabelUndtagelser  {0}  Tidstabel_OID: {1}", ServiceStrings.DataLayerManagerType_Trace9, tableID);
                return result;
            }

            statement = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE Tidstabel_OID={tableID}";
            
            result = ExecuteReaderAndCreateObjects(out baseTypeList, DatabaseType.MSSQL, objType, statement, optionalInformation_);
            if (result == UniLockResult.OK)
            {
                foreach (UniLockServer.dbTidstabelUndtagelse timeTableException in baseTypeList)
                {
                    if (timeTableException != null)
                    {
                        ExceptionPeriods.ExceptionPeriodsContainer exceptionList = null;

                        // The result of this inner load is not checked. A failed period load
                        // leaves the fresh empty container from LoadTimeTableExceptions instead of
                        // failing the whole call.
                        LoadTimeTableExceptions(timeTableException.TidstabelOID, timeTableException.Prioritet, out exceptionList);
                        timeTableException.ExceptionContainer = exceptionList;
                        tidstabelUndtagelser.Add(timeTableException);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the periods stored for one owner and owner priority, sorted by Priority. The
        /// container order therefore follows the 1..n numbering given by SaveExceptionList. The
        /// container is created before the query, so the out value is never null, even when the
        /// result is not OK.
        /// </summary>
        public UniLockResult LoadTimeTableExceptions(long ownerOid, int ownerPriority, out ExceptionPeriods.ExceptionPeriodsContainer exceptionList)
        {
            UniLockObjectType objType =  UniLockObjectType.Exception;
            var optionalInformation_ = $"DataLayerManager::LoadTimeTableExceptions - Tidstabel_OID: {ownerOid}";

            exceptionList = new ExceptionPeriods.ExceptionPeriodsContainer();

            var listOfObj = new List<UniLockServer.dbBaseType>();
            var statement = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE OwnerOid={ownerOid} AND OwnerPriority={ownerPriority} ORDER BY Priority";
            UniLockResult result = ExecuteReaderAndCreateObjects(out listOfObj, DatabaseType.MSSQL, objType, statement, optionalInformation_);

            if (result.IsOk)
            {
                foreach (UniLockServer.dbException exceptionPeriod in listOfObj)
                {
                    if (exceptionPeriod != null)
                    {
                        // OwnerOid is set from the argument on every loaded period, so each item
                        // carries its owner even if the object builder left it unset.
                        exceptionPeriod.OwnerOid = ownerOid;
                        exceptionList.Add(exceptionPeriod);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Collects the OID and Navn of every control point that references the given time table
        /// through any of the relations built below, and merges them into one UNION query.
        /// controlPoints is created before the try, so the out value is never null. Any exception
        /// thrown while building or running the query is turned into Error.
        /// </summary>
        public UniLockResult LoadControlPointsUsingException(long exceptionOID, out UniLockServer.dbOIDDictionary controlPoints)
        {
            controlPoints = new UniLockServer.dbOIDDictionary();
            UniLockResult result;
            try
            {
                string tableN1 = UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint);
                string tableN2 = UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetningKpunktRelation);
                // Control points whose log-setup relation points at the time table and that are
                // logged on at least one of the two transitions, LoggesNaarGaarLav or
                // LoggesNaarGaarHoej.
                string s_ControlPoints = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN2} ON {tableN1}.OID={tableN2}.KPunkt_OID WHERE {tableN2}.LogTidstabel_OID={exceptionOID} AND ({tableN2}.LoggesNaarGaarLav='true' OR {tableN2}.LoggesNaarGaarHoej='true')";

                string tableN3 = UTDatabase.TableNameFromType(UniLockObjectType.Udgang);
                // Control points that have an Udgang row whose TidsstyringsTidstabel_OID is the
                // time table and whose UdgangsStyring equals 3.
                string s_ControlPointsObj = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN3} ON {tableN3}.KPunkt_OID={tableN1}.OID WHERE {tableN3}.TidsstyringsTidstabel_OID={exceptionOID} AND {tableN3}.UdgangsStyring={3}";

                string tableN4 = UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning);
                string tableN5 = UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetningControlPointRelation);
                // Control points whose LogOpsaetning is linked, through the relation table, to the
                // time table.
                string s_LogSetups = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN4} ON {tableN4}.OID={tableN1}.LogOpsaetning_OID INNER JOIN {tableN5} ON {tableN5}.LogOpsaetninger_OID={tableN4}.OID WHERE {tableN5}.Tidstabel_OID={exceptionOID}";

                string tableN6 = UTDatabase.TableNameFromType(UniLockObjectType.OverwatchSetup);
                // Control points that have a non-deleted overwatch-setup row for the time table.
                // This select has no DISTINCT, but the UNION below still removes repeated rows.
                string s_OverwatchSetups = $"SELECT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN6} ON {tableN1}.OID={tableN6}.KPunkt_OID WHERE IsDeleted ='false' AND {tableN6}.Tidstabel_OID={exceptionOID}";

                // Control points that name the time table directly in OvervaagningsTidstabel_OID.
                string s_OverwatchSetupsA = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} WHERE {tableN1}.OvervaagningsTidstabel_OID={exceptionOID}";

                string tableN7 = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
                string tableN8 = UTDatabase.TableNameFromType(UniLockObjectType.KPunktDASRelation);
                // Control points whose own alarm setup uses the time table as either
                // ArbejdstidTidstabel_OID or BagstopperTidstabel_OID, limited to KPunkt-DAS
                // relations with DASType 1.
                string s_SingleControlPoints = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN7} ON {tableN7}.OID={tableN1}.OID INNER JOIN {tableN8} ON {tableN8}.KPunkt_OID={tableN1}.OID WHERE ({tableN7}.ArbejdstidTidstabel_OID={exceptionOID} OR {tableN7}.BagstopperTidstabel_OID={exceptionOID}) AND ({tableN8}.DASType={1})";

                string tableN9 = UTDatabase.TableNameFromType(UniLockObjectType.DASGroup);
                // Control points reached through a DAS group whose alarm setup uses the time table
                // in either column, limited to relations with DASType 2.
                string s_ControlPointsGroups = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN8} ON {tableN1}.OID={tableN8}.KPunkt_OID INNER JOIN {tableN9} ON {tableN9}.OID={tableN8}.DASGruppe_OID INNER JOIN {tableN7} ON {tableN7}.OID={tableN9}.AlarmSetup_OID WHERE ({tableN7}.ArbejdstidTidstabel_OID={exceptionOID} OR {tableN7}.BagstopperTidstabel_OID={exceptionOID}) AND ({tableN8}.DASType={2})";

                string tableN10 = UTDatabase.TableNameFromType(UniLockObjectType.TidstabelUndtagelse);
                // Control points whose SikkerhedsNiveauTidstabel_OID is the time table and whose
                // timed security level is active. The inner join also requires at least one
                // exception row for that time table, so a table without exceptions matches nothing
                // here.
                string s_SecurityLevelsChange = $"SELECT DISTINCT {tableN1}.OID, {tableN1}.Navn FROM {tableN1} INNER JOIN {tableN10} ON {tableN1}.SikkerhedsNiveauTidstabel_OID={tableN10}.Tidstabel_OID WHERE {tableN1}.SikkerhedsNiveauTidstabel_OID={exceptionOID} AND {tableN1}.TidsstyretSikkerhedsNiveauAktiv='true'";

                // UNION requires every select to return the same two columns, OID then Navn. It
                // also removes duplicate rows, so a control point found through several relations
                // appears once as long as its Navn is the same in each.
                string fullStatement = $"{s_ControlPoints} UNION {s_ControlPointsObj} UNION {s_LogSetups} UNION {s_OverwatchSetups} UNION {s_OverwatchSetupsA} UNION {s_SingleControlPoints} UNION {s_ControlPointsGroups} UNION {s_SecurityLevelsChange}";

                result = LoadDictionaryFromDatabase(controlPoints, fullStatement);
            }
            catch
            {
                result = UniLockResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Deletes only the exception row identified by Tidstabel_OID and Prioritet. Its exception
        /// periods, kept under OwnerOid and OwnerPriority, are not removed by this method. The
        /// affected row count is not checked.
        /// </summary>
        public UniLockResult DeleteTidstabelUndtagelse(UniLockServer.dbTidstabelUndtagelse tidstabelUndtagelse)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.TidstabelUndtagelse;
            string optionalInformation_ = $"(DeleteTidstabelUndtagelse - Tabel_OID: {tidstabelUndtagelse.TidstabelOID}";

            string statement;
            int rowsAffected = 0;

            statement = $"DELETE FROM {UTDatabase.TableNameFromType(objType)} WHERE Tidstabel_OID={tidstabelUndtagelse.TidstabelOID} AND Prioritet={tidstabelUndtagelse.Prioritet}";

            result = ExecuteNonQuery(out rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);

            return result;
        }
        #endregion

        #region Sikkerhedsniveau
        /// <summary>
        /// Inserts one security-level change and never updates one. A match from
        /// SpecializedObjectExist gives NotUnique plus a warning, and a zero TabelOid returns
        /// Error.
        /// </summary>
        public UniLockResult SaveSikkerhedsniveauSkift(UniLockServer.dbSikkerhedsniveauSkift niveauSkift)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.SikkerhedsniveauSkift;
            string optionalInformation_ = $"(SaveSikkerhedsniveauSkift - Tabel_OID/Dag/Tid: {niveauSkift.TabelOid}/{niveauSkift.Dag}/{niveauSkift.Tid}";

            string statement;
            int rowsAffected = 0;

            if (niveauSkift == null)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::SaveSikkerhedsniveauSkift  {0}  NiveauSkift", ServiceStrings.DataLayerManagerType_Trace5);
                return result;
            }

            if (niveauSkift.TabelOid == 0)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::SaveSikkerhedsniveauSkift  {0}  Tabel_OID: {1}", ServiceStrings.DataLayerManagerType_Trace9, niveauSkift.TabelOid);
                return result;
            }

            result = SpecializedObjectExist(niveauSkift, objType, out bool boolResult);
            if (result == UniLockResult.OK)
            {
                if (boolResult == false)
                {
                    statement = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, niveauSkift, UpdateOrInsert.Insert)}";
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.MSSQL, statement, optionalInformation_);
                }
                else
                {
                    result = UniLockResult.NotUnique;
                    UTTrace.Tracer.TraceWarning("DataLayerManager::SaveSikkerhedsniveauSkift - NiveauSkift {0} already exists. Not saved ", niveauSkift);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the changes in order. Unlike SaveAllTidsPerioder, it continues past NotUnique and
        /// stops only on other failures. The value returned is that of the last save attempted: for
        /// example, [new, duplicate] returns NotUnique, while [duplicate, new] returns OK. An empty
        /// list returns OK.
        /// </summary>
        public UniLockResult SaveAllSikkerhedsniveauSkift(List<UniLockServer.dbSikkerhedsniveauSkift> niveauSkiftList)
        {

            UniLockResult result = UniLockResult.OK;

            foreach (UniLockServer.dbSikkerhedsniveauSkift niveauSkift in niveauSkiftList)
            {
                result = SaveSikkerhedsniveauSkift(niveauSkift);
                if (result != UniLockResult.OK && result != UniLockResult.NotUnique) break;
            }

            return result;
        }

        /// <summary>
        /// Returns the changes of one table, sorted by Dag and then Tid. A tableID of zero returns
        /// Error with an empty list and no query.
        /// </summary>
        public UniLockResult LoadAllSikkerhedsniveauSkift(out List<UniLockServer.dbSikkerhedsniveauSkift> niveauSkift, long tableID)
        {
            UniLockResult result = UniLockResult.Error;
            UniLockObjectType objType = UniLockObjectType.SikkerhedsniveauSkift;
            string optionalInformation_ = $"(LoadAllSikkerhedsniveauSkift) - Tabel_OID: {tableID}";

            string statement;
            List<UniLockServer.dbBaseType> baseTypeList = null;

            niveauSkift = new List<UniLockServer.dbSikkerhedsniveauSkift>();

            if (tableID == 0)
            {
                UTTrace.Tracer.TraceError("DataLayerManager::LoadAllSikkerhedsniveauSkift  {0}  Tabel_OID: {1}", ServiceStrings.DataLayerManagerType_Trace9, tableID);
                return result;
            }

            statement = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE Tabel_OID={tableID} ORDER BY Dag, Tid";

            result = ExecuteReaderAndCreateObjects(out baseTypeList, DatabaseType.MSSQL, objType, statement, optionalInformation_);
            if (result == UniLockResult.OK)
            {
                // Each created object is cast to dbSikkerhedsniveauSkift. This relies on the
                // object builder producing that type for UniLockObjectType.SikkerhedsniveauSkift.
                foreach (UniLockServer.dbSikkerhedsniveauSkift niveau in baseTypeList)
                {
                    niveauSkift.Add(niveau);
                }
            }

            return result;
        }
        #endregion
        #endregion IULDataServiceKeys Members___________________________________________________________
    }
}
