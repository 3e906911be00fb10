/*
 * Answers "what refers to this object" questions against the SQL Server database and also writes
 * one setting. Each method builds a SELECT from an OID and from table names resolved through
 * UTDatabase.TableNameFromType. Simple lookups pass the query to LoadDictionaryFromDatabase. The
 * others open a DbDataReader with ExecuteReader, copy non-null OID and Navn columns row by row,
 * and hand the reader to CloseReader in a finally block. Out dictionaries are created before any
 * check, so callers get a non-null, possibly empty collection even on early return. Most methods
 * catch exceptions, attach them to the returned UniLockDBResult and trace them instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        #region IDataRepository Members
        /// <summary>
        /// Finds areas tied to a control point through AreaBoundary rows. The inner join yields an
        /// area once for each boundary row whose KPunkt_OID matches, selecting the area's OID and
        /// Navn. There is no zero check, so an OID of 0 is queried as is.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint)
        {
            string tableName_Area = UTDatabase.TableNameFromType(UniLockObjectType.dlgArea);
            string tableName_AreaBoundary = UTDatabase.TableNameFromType(UniLockObjectType.AreaBoundary);
            string _sql = string.Format("SELECT {0}.OID, {0}.Navn FROM {0} INNER JOIN AreaBoundary on {0}.OID = {1}.Area_OID WHERE {1}.KPunkt_OID = {2}",
                                                                                tableName_Area, tableName_AreaBoundary, controlPointOid);
            // Created before the query so the caller always receives a non-null dictionary, empty
            // if nothing is loaded.
            areasUsingControlPoint = new dbOIDDictionary();
            return LoadDictionaryFromDatabase(areasUsingControlPoint, _sql);
        }

        /// <summary>
        /// Writes the given OID into HentNoegleKodeFraKPunkt_OID. The UPDATE has no WHERE clause,
        /// so every row of the IndstillingsOmgivelse table receives it. The result is the status
        /// from ExecuteNonQuery, or Error if it throws.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult ChangeKeycodeKPunkt(long kpunktOID)
        {
            UniLockDBResult dbResult = UniLockDBResult.Error;
            string objectDebugLogMessage = string.Format("(RemoveKPunktFromIndstillingsOmgivelse - OID: {0}", kpunktOID);
            try
            {
                // An exception from running the update is swallowed here, so it never reaches the
                // outer catch, and dbResult keeps its initial Error value.
                try
                {
                    String sql = string.Format("UPDATE {0} SET HentNoegleKodeFraKPunkt_OID={1}", UTDatabase.TableNameFromType(UniLockObjectType.IndstillingsOmgivelse),kpunktOID);
                    int recordsAffected;
                    // recordsAffected is not inspected; only the returned status reports success.
                    dbResult = ExecuteNonQuery(out recordsAffected, DatabaseType.SQLServer, sql, objectDebugLogMessage);

                }
                catch
                { }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::ChangeKeycodeKPunkt  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Loads all IndstillingsOmgivelse objects and hands back only the first. The output stays
        /// null when the list is null, is empty, or its first item is not a
        /// dbIndstillingsOmgivelse. The load status is returned unchanged in every case.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadIndstillingsOmgivelse(out dbIndstillingsOmgivelse indstillingsOmgivelse)
        {
            indstillingsOmgivelse = null;
            List<dbBaseTypeDOM> domColl;
            UniLockDBResult result = LoadAllDomObjects(out domColl, UniLockObjectType.IndstillingsOmgivelse);
            // The null-conditional yields null for a null list, and null > 0 is false, so a load
            // that left domColl null skips the indexing.
            if (domColl?.Count > 0)
            {
                indstillingsOmgivelse = domColl[0] as dbIndstillingsOmgivelse;
            }
            return result;
        }

        /// <summary>
        /// Collects every KPunkt that refers to the timetable with this OID, by any of five routes,
        /// into one OID-to-Navn dictionary. The returned status is that of the last query run, so a
        /// failure status from an earlier query is overwritten by a later OK.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadTidsTabelUsers_KPunkter(out dbOIDDictionary tidstabelUsedByOIDDictionaryKPunkter, long oid)
        {
            UniLockDBResult dbResult = UniLockDBResult.Error;
            string objectDebugLogMessage = string.Format("(LoadTidsTabelUsers_KPunkter - OID: {0}", oid);
            DbDataReader dr = null;
            List<String> sqlStatements = new List<string>(4);
            tidstabelUsedByOIDDictionaryKPunkter = new dbOIDDictionary();
            try
            {
                // An OID of 0 is rejected before any SQL runs; the dictionary stays empty and
                // Error is returned.
                if (oid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_KPunkter  {0}  OID",
                                                    ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // Direct reference through the KPunkt row's own OvervaagningsTidstabel_OID.
                sqlStatements.Add(string.Format("SELECT DISTINCT OID,Navn FROM {0} WHERE OvervaagningsTidstabel_OID={1}",
                    UTDatabase.TableNameFromType(UniLockObjectType.KPunkt), oid));

                // Through Tidsstyring rows linked to the KPunkt whose TidsstyringsTidstabel_OID
                // matches.
                sqlStatements.Add(string.Format("SELECT DISTINCT {0}.OID,{0}.Navn FROM {0} INNER JOIN {1} ON {1}.KPunkt_OID={0}.OID WHERE {1}.TidsstyringsTidstabel_OID={2}",
                    UTDatabase.TableNameFromType(UniLockObjectType.KPunkt), UTDatabase.TableNameFromType(UniLockObjectType.Tidsstyring), oid));

                // Through SupplerendeLog rows linked to the KPunkt whose LogTidstabel_OID matches.
                sqlStatements.Add(string.Format("SELECT DISTINCT {0}.OID,{0}.Navn FROM {0} INNER JOIN {1} ON {1}.KPunkt_OID={0}.OID WHERE {1}.LogTidstabel_OID={2}",
                    UTDatabase.TableNameFromType(UniLockObjectType.KPunkt), UTDatabase.TableNameFromType(UniLockObjectType.SupplerendeLog), oid));

                // Through the KPunkt's LogOpsaetning and the LogOpsaetninger_Tidstabeller link
                // rows that name the timetable.
                sqlStatements.Add(string.Format("SELECT DISTINCT {0}.OID,{0}.Navn FROM LogOpsaetninger_Tidstabeller INNER JOIN ({0} INNER JOIN {1} ON {0}.LogOpsaetning_OID={1}.OID) ON LogOpsaetninger_Tidstabeller.LogOpsaetninger_OID={1}.OID WHERE LogOpsaetninger_Tidstabeller.Tidstabel_OID={2}",
                                    UTDatabase.TableNameFromType(UniLockObjectType.KPunkt), UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning), oid));

                // Through the AlarmSetup row that shares the KPunkt's OID, matching on either
                // ArbejdstidTidstabel_OID or BagstopperTidstabel_OID. Only KPunkter with a
                // KPunktAlarmSetup row of DASType 1 are included.
                sqlStatements.Add("SELECT DISTINCT " + UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + ".OID," + UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + ".Navn FROM " +
                     UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + " INNER JOIN " +
                     UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup) + " ON " +
                     UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup) + ".OID=" +
                     UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + ".OID INNER JOIN " +
                     UTDatabase.TableNameFromType(UniLockObjectType.KPunktAlarmSetup) + " ON " +
                     UTDatabase.TableNameFromType(UniLockObjectType.KPunktAlarmSetup) + ".KPunkt_OID=" +
                     UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + ".OID " +
                     string.Format("WHERE ({0}.ArbejdstidTidstabel_OID={1} OR {2}.BagstopperTidstabel_OID={3}) ",
                        UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup), oid, UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup), oid) +
                     string.Format("AND {0}.DASType={1}",
                        UTDatabase.TableNameFromType(UniLockObjectType.KPunktAlarmSetup), 1));

                // Declared outside the loops and reset for each row, so no value carries over from
                // the previous row.
                uint tempOid;
                string tempName;
                foreach (string sql in sqlStatements)
                {
                    try
                    {
                        // dr is reassigned for each statement and closed in the finally below
                        // before the next statement opens a new reader.
                        dbResult = ExecuteReader(out dr, DatabaseType.SQLServer, sql, objectDebugLogMessage);

                        if (dbResult == UniLockDBResult.OK)
                        {
                            while (dr.Read())
                            {
                                tempOid = 0;
                                tempName = null;

                                if (!dr.IsDBNull(0))
                                {
                                    // The int column is cast to uint, so a negative stored value
                                    // such as -1 becomes 4294967295 instead of failing.
                                    tempOid = (uint)dr.GetInt32(0);
                                }

                                if (!dr.IsDBNull(1))
                                {
                                    tempName = dr.GetString(1);
                                }

                                // Rows with a NULL or zero OID, or a NULL name, are dropped.
                                if (tempOid != 0 && tempName != null)
                                {
                                    // Several of the five queries can find the same KPunkt. The
                                    // first name seen is kept and later hits are skipped; for
                                    // example, KPunkt 17 returned by the first and third queries
                                    // appears once.
                                    if (!tidstabelUsedByOIDDictionaryKPunkter.Elements.ContainsKey(tempOid))
                                        tidstabelUsedByOIDDictionaryKPunkter.Elements.Add(tempOid, tempName);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs after each statement, including when reading throws, so that
                        // statement's reader is closed before the next query opens or the
                        // exception reaches the outer catch.
                        CloseReader(dr);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception in any query stops the remaining queries, and entries already added
                // stay in the dictionary.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_KPunkter  Exception  {0}", e.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Lists DASGruppe rows whose AlarmSetup points at the given UTInterval through either
        /// ArbejdstidTidstabel_OID or BagstopperTidstabel_OID, as OID-to-Navn pairs.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadTidsTabelUsers_DASGrupper(out dbOIDDictionary tidstabelUsedByDASGrupper, long oid)
        {
            UniLockDBResult dbResult;
            string objectDebugLogMessage = string.Format("(LoadTidsTabelUsers_DASGrupper - OID: {0}", oid);
            DbDataReader dr = null;

            tidstabelUsedByDASGrupper = new dbOIDDictionary();

            // A zero OID returns Error before any reader is opened, leaving the dictionary empty.
            if (oid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_DASGrupper  {0}  OID",
                                                ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // The OR in the join lets one AlarmSetup match through either column. DISTINCT removes
            // the repeated row that appears when both columns hold the same timetable OID.
            string sql = string.Format("SELECT DISTINCT {0}.OID,{0}.Navn FROM {0} INNER JOIN ({1} INNER JOIN {2} ON ({1}.ArbejdstidTidstabel_OID={2}.OID OR {1}.BagstopperTidstabel_OID={2}.OID) ) ON {1}.OID={0}.AlarmSetup_OID WHERE {2}.OID={3}",
                                                UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe), UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup),
                                                    UTDatabase.TableNameFromType(UniLockObjectType.UTInterval), oid);
            try
            {
                dbResult = ExecuteReader(out dr, DatabaseType.SQLServer, sql, objectDebugLogMessage);

                // On a non-OK status no rows are read, and that status is returned with an empty
                // dictionary.
                if (dbResult == UniLockDBResult.OK)
                {
                    while (dr.Read())
                    {
                        uint tempOid = 0;
                        string tempName = null;

                        if (!dr.IsDBNull(0))
                        {
                            tempOid = (uint)dr.GetInt32(0);
                        }

                        if (!dr.IsDBNull(1))
                        {
                            tempName = dr.GetString(1);
                        }

                        if (tempOid != 0 && tempName != null)
                        {
                            tidstabelUsedByDASGrupper.Elements.Add(tempOid, tempName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_DASGrupper  Exception  {0}", e.Message);
            }
            finally
            {
                // Closes the reader whether the query succeeded, returned a failure status or
                // threw.
                CloseReader(dr);
            }
            return dbResult;
        }

        /// <summary>
        /// Returns areas whose MaximumStayTimeTable_OID equals the given timetable OID. Unlike most
        /// loaders here it has no zero check, so 0 is queried as is.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadTidsTabelUsers_Area(out dbOIDDictionary areasUsingTimeTable, long timetableOid)
        {
            string _sql = string.Format("SELECT OID,Navn FROM {0} where MaximumStayTimeTable_OID = {1}", UTDatabase.TableNameFromType(UniLockObjectType.dlgArea), timetableOid);
            areasUsingTimeTable = new dbOIDDictionary();
            return LoadDictionaryFromDatabase(areasUsingTimeTable, _sql);
        }

        /// <summary>
        /// Returns KPunkter that have a KPunktAlarmSetup row of DASType 1 and whose same-OID
        /// AlarmSetup row points at the given area. A zero area OID returns Error with an empty
        /// dictionary.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints)
        {
            usedByControlpoints = new dbOIDDictionary();
            if (areaOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDasGroupsUsingArea  {0}  OID",
                                                ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string tableNameKPunkt = UTDatabase.TableNameFromType(UniLockObjectType.KPunkt);
            string tableNameDAS = UTDatabase.TableNameFromType(UniLockObjectType.KPunktAlarmSetup);
            string tableNameAlarmSetup = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);

            // KPunkt and AlarmSetup are joined on equal OID, so the AlarmSetup row tested is the
            // one belonging to that KPunkt.
            string _sql = "SELECT " + tableNameKPunkt + ".OID, " + tableNameKPunkt + ".Navn FROM " +
                            tableNameKPunkt + " INNER JOIN " + tableNameDAS + " ON " +
                            tableNameKPunkt + ".OID = " + tableNameDAS + ".KPunkt_OID INNER JOIN " +
                            tableNameAlarmSetup + " ON " + tableNameKPunkt + ".OID = " + tableNameAlarmSetup + ".OID " +
                            string.Format("WHERE({0}.DASType = {1}) AND(AlarmSetup.Area_OID = {2})",
                            tableNameDAS, 1, areaOid);

            return LoadDictionaryFromDatabase(usedByControlpoints, _sql);
        }
        /// <summary>
        /// Returns DASGruppe rows whose linked AlarmSetup has the given Area_OID; a zero area OID
        /// returns Error with an empty dictionary.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas)
        {
            usedByDas = new dbOIDDictionary();
            if (areaOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDasGroupsUsingArea  {0}  OID",
                                                ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string tableNameDAS = UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe);
            string tableNameAlarmSetup = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);

            string _sql = "SELECT " + tableNameDAS + ".OID, " + tableNameDAS + ".Navn FROM " +
                            tableNameDAS + " INNER JOIN " + tableNameAlarmSetup + " ON " +
                            tableNameDAS + ".Alarmsetup_OID = " + tableNameAlarmSetup + ".OID " +
                            string.Format("WHERE({0}.Area_OID = {1})",
                            tableNameAlarmSetup, areaOid);

            return LoadDictionaryFromDatabase(usedByDas, _sql);
        }

        /// <summary>
        /// Builds a map from each KPunkt OID to the Area_OID of its same-OID AlarmSetup, limited to
        /// KPunkter with a KPunktAlarmSetup row of DASType 1. For example, KPunkt 12 whose
        /// AlarmSetup has Area_OID 5 yields the entry 12 to 5.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult GeLocalDASAreaOidDictionary(out Dictionary<long, long> localDasAreaOidDictionary)
        {
            string tableNameKPunkt = UTDatabase.TableNameFromType(UniLockObjectType.KPunkt);
            string tableNameDAS = UTDatabase.TableNameFromType(UniLockObjectType.KPunktAlarmSetup);
            string tableNameAlarmSetup = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);

            string _sql = "SELECT " + tableNameKPunkt + ".OID, " + tableNameAlarmSetup + ".Area_OID FROM " +
                            tableNameKPunkt + " INNER JOIN " + tableNameDAS + " ON " +
                            tableNameKPunkt + ".OID = " + tableNameDAS + ".KPunkt_OID INNER JOIN " +
                            tableNameAlarmSetup + " ON " + tableNameKPunkt + ".OID = " + tableNameAlarmSetup + ".OID " +
                            string.Format("WHERE {0}.DASType = {1}",
                            tableNameDAS, 1);

            localDasAreaOidDictionary = new Dictionary<long, long>();

            UniLockDBResult dbResult;
            try
            {
                dbResult = LoadDictionaryFromDatabase(localDasAreaOidDictionary, _sql);

                // A non-OK status is traced together with the full SQL text and is still returned
                // to the caller.
                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GeLocalDASAreaOidDictionary  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, _sql);
                }
            }
            catch (Exception e)
            {
                // An exception thrown by the load is caught here, attached to the Error result and
                // traced.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GeLocalDASAreaOidDictionary  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Builds the same kind of map keyed by DASGruppe OID, taking each group's Area_OID from
        /// its AlarmSetup with no DASType filter. Groups without a matching AlarmSetup are left out
        /// by the inner join.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult GetGroupDASAreaOidDictionary(out Dictionary<long, long> groupDasAreaOidDictionary)
        {
            string tableNameDAS = UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe);
            string tableNameAlarmSetup = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);

            string _sql = "SELECT " + tableNameDAS + ".OID, " + tableNameAlarmSetup + ".Area_OID FROM " +
                            tableNameDAS + " INNER JOIN " + tableNameAlarmSetup + " ON " +
                            tableNameDAS + ".Alarmsetup_OID = " + tableNameAlarmSetup + ".OID";

            groupDasAreaOidDictionary = new Dictionary<long, long>();

            UniLockDBResult dbResult;
            try
            {
                dbResult = LoadDictionaryFromDatabase(groupDasAreaOidDictionary, _sql);

                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetGroupDASAreaOidDictionary  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, _sql);
                }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetGroupDASAreaOidDictionary  Exception  {0}", e.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Lists KPunkter that use the given Sikkerhedsniveau timetable. With includeIndirect
        /// false, any KPunkt whose Sikkerhedsniveautidstabel_OID matches is returned. With true,
        /// the direct match also needs TidsstyretSikkerhedsNiveauAktiv 'True', and KPunkter are
        /// added whose active SecurityTimetableExtended row of FunctionType 3 names this OID as
        /// OtherSecurityTimetable_OID.
        /// </summary>
        public Syvoto.UniLock.Common.Types.UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_KPunkter(out dbOIDDictionary sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter, long oid, bool includeIndirect)
        {
            UniLockDBResult dbResult;
            string objectDebugLogMessage = string.Format("(LoadSikkerhedsniveauTidsTabelUsers_KPunkter - OID: {0}", oid);
            DbDataReader dr = null;

            sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter = new dbOIDDictionary();
            try
            {
                if (oid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_KPunkter  {0}  OID",
                                                    ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                StringBuilder sql = new StringBuilder();
                if (includeIndirect)
                {
                    sql.Append("SELECT cp.OID, cp.Navn ");
                    sql.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + " AS cp ");
                    // The LEFT JOIN keeps KPunkter with no extended row, so they can still qualify
                    // through the direct condition. A KPunkt with several extended rows produces
                    // several result rows.
                    sql.Append("LEFT JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.SecurityTimetableExtended) + " AS ste ");
                    sql.Append("ON cp.Sikkerhedsniveautidstabel_OID = ste.SecurityTimetable_OID ");
                    sql.Append("WHERE (cp.TidsstyretSikkerhedsNiveauAktiv = 'True' ");
                    sql.Append(string.Format("AND cp.Sikkerhedsniveautidstabel_OID = {0}) ", oid));
                    sql.Append("OR (ste.Active = 'True' ");
                    sql.Append("AND ste.FunctionType = 3 ");
                    sql.Append(string.Format("AND ste.OtherSecurityTimetable_OID = {0})", oid));
                }
                else
                {
                    // This branch does not look at TidsstyretSikkerhedsNiveauAktiv and uses
                    // DISTINCT to return each matching KPunkt once.
                    sql.Append("SELECT DISTINCT cp.OID, cp.Navn ");
                    sql.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.KPunkt) + " AS cp ");
                    sql.Append(string.Format("WHERE cp.Sikkerhedsniveautidstabel_OID = {0} ", oid));
                }

                try
                {
                    dbResult = ExecuteReader(out dr, DatabaseType.SQLServer, sql.ToString(), objectDebugLogMessage);

                    if (dbResult == UniLockDBResult.OK)
                    {
                        while (dr.Read())
                        {
                            uint tempOid = 0;
                            string tempName = null;

                            if (!dr.IsDBNull(0))
                                tempOid = (uint)dr.GetInt32(0);

                            if (!dr.IsDBNull(1))
                                tempName = dr.GetString(1);

                            if (tempOid != 0 && tempName != null)
                                sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter.Elements[tempOid] = tempName;
                        }
                    }
                }
                finally
                {
                    CloseReader(dr);
                }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_KPunkter  Exception  {0}", e.Message);
            }
            return dbResult;
        }
        #endregion

        /// <summary>
        /// Load Data exchanges (Import/Export) that uses/used the shared exception period in the input.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">OID of the shared exception period.</param>
        /// <param name="exchangeType">Import or export.</param>
        /// <param name="usedByDataExchange">OUT: Collection of Data exchanges and their OIDs.</param>
        public UniLockDBResult LoadDataExchangesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange)
        {
            // A zero OID returns EmptyResultSet here, not Error as in most other loaders, so
            // callers see no usages rather than a failure.
            usedByDataExchange = new dbOIDDictionary();
            if (sharedExceptionPeriodOid == 0)
                return UniLockDBResult.EmptyResultSet;

            // The filter is passed as a column-name-to-value map, SubObject_OID equal to the
            // period OID, and GetSqlDataExchangesUsingObject returns the SQL for the chosen
            // exchange type.
            string _sql = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.DataExchangeSubObject, new Dictionary<string, object>() { { "SubObject_OID", sharedExceptionPeriodOid } });
            // The already-created dictionary is passed by ref to ReadDataExchangeUsingObject,
            // whose status is returned unchanged.
            return ReadDataExchangeUsingObject(sharedExceptionPeriodOid, exchangeType, _sql, ref usedByDataExchange);
        }

        /// <summary>
        /// Load persons using the shared exception period in the input.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">OID of the shared exception period.</param>
        /// <param name="usedByPersons">OUT: Collection of persons and their OIDs.</param>
        public UniLockDBResult LoadPersonsUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByPersons)
        {
            UniLockDBResult dbResult;
            string objectDebugLogMessage = string.Format("(LoadPersonsUsingSharedExceptionPeriod - OID: {0}", sharedExceptionPeriodOid);
            DbDataReader dr = null;

            usedByPersons = new dbOIDDictionary();
            if (sharedExceptionPeriodOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonsUsingSharedExceptionPeriod  {0}  OID",
                                                ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string tablePerson = UTDatabase.TableNameFromType(UniLockObjectType.Person);
            // UserProfile rows hold SharedExceptionPeriod_OID and link to their person through
            // Person_OID.
            string tablePersonalSetup = UTDatabase.TableNameFromType(UniLockObjectType.UserProfile); // person extension data
            // Every placeholder except 7 resolves to one of the two table names. Rows come back
            // ordered by the person's Navn.
            string _sql = string.Format("SELECT DISTINCT {0}.OID, {1}.Navn FROM {2} INNER JOIN {3} ON {4}.OID={5}.Person_OID WHERE {6}.SharedExceptionPeriod_OID={7} ORDER BY {8}.Navn",
                    tablePerson, tablePerson, tablePerson, tablePersonalSetup, tablePerson, tablePersonalSetup, tablePersonalSetup, sharedExceptionPeriodOid, tablePerson);

            try
            {
                dbResult = ExecuteReader(out dr, DatabaseType.SQLServer, _sql, objectDebugLogMessage);

                if (dbResult == UniLockDBResult.OK)
                {
                    // Columns are found by name on each row. If OID is not found, the OID stays 0
                    // and the row is skipped. If Navn is not found, the empty string remains,
                    // passes the null check, and the person is added with an empty name.
                    int columnIndex = -1;
                    while (dr.Read())
                    {
                        uint tempOid = 0;
                        string tempName = string.Empty;

                        if (TryGetColumnOrdinal(dr, "OID", out columnIndex))
                            tempOid = (uint)dr.GetInt32(columnIndex);

                        if (TryGetColumnOrdinal(dr, "Navn", out columnIndex))
                            tempName = dr.GetString(columnIndex);

                        if (tempOid != 0 && tempName != null)
                            usedByPersons.Elements.Add(tempOid, tempName);
                    }
                }
            }
            catch (Exception e)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonsUsingSharedExceptionPeriod  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(dr);
            }
            return dbResult;
        }
    }
}
