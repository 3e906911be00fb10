using System;
using System.Collections.Generic;
using System.Data.Common;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// The implementations
    /// </summary>
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {

        #region Load used by

        #region Load used by global group

        /// <summary>
        /// Attempts to Load the used by.
        /// </summary>
        /// <param name="tidstabelUsedByOIDDictionaryKPunkter">The t Bel system used by ObjID dictionary K punkter.</param>
        /// <param name="oid">The timetable oid.</param>
        /// <returns></returns>
        public UniLockDBResult LoadTidsTabelUsers_KPunkter(out dbOIDDictionary tidstabelUsedByOIDDictionaryKPunkter, long oid)
        {
            //Declaration Section
            UniLockDBResult returnValue = UniLockDBResult.Error;
            // The trace prefix carries the OID so that log lines from each query below can be
            // traced back to the timetable asked about.
            string tracePrefix = $"(LoadTidsTabelUsers_KPunkter - OID: {oid}";
            DbDataReader rdr = null;

            List<string> sqlCommandTextList = new List<string>(4);
            //Initializations Section
            tidstabelUsedByOIDDictionaryKPunkter = new dbOIDDictionary();

            //Function Code
            try
            {
                // OID zero is rejected before any query runs. The caller still gets an empty
                // dictionary, not null, because the out parameter was set just above.
                if (oid == 0)
                {
                    //Failed - error
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_KPunkter  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // Timetables used by: Controlpoint

                // OvervaagningsKPunkt
                sqlCommandTextList.Add($"SELECT DISTINCT OID,Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} WHERE OvervaagningsTidstabel_OID={oid}");

                // TidsstyringsKPunkter
                sqlCommandTextList.Add($"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.TidsstyringsKPunkt)} ON {UTDatabase.TableNameFromType(UniLockObjectType.TidsstyringsKPunkt)}.KPunkt_OID={UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.TidsstyringsKPunkt)}.TidsstyringsTidstabel_OID={oid}");

                // LogKontrolpunkter
                sqlCommandTextList.Add($"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.LogKPunkt)} ON {UTDatabase.TableNameFromType(UniLockObjectType.LogKPunkt)}.KPunkt_OID={UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.LogKPunkt)}.LogTidstabel_OID={oid}");

                // Log setup contains logging for timetable
                sqlCommandTextList.Add($"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Navn FROM LogOpsaetninger_Tidstabeller INNER JOIN ({UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning)} ON {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.LogOpsaetning_OID={UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning)}.OID) ON LogOpsaetninger_Tidstabeller.LogOpsaetninger_OID={UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning)}.OID WHERE LogOpsaetninger_Tidstabeller.Tidstabel_OID={oid}");

                // Alarm setup uses the timetable for working hours or backstop
                // Make sure, that only outgoing controlpoints reference a timetable
                sqlCommandTextList.Add($"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Navn FROM " +
                                        $"{UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)} " +
                                        $"ON {UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.OID={UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID " +
                                        $"INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.UTKTrin)} ON " +
                                        $"{UTDatabase.TableNameFromType(UniLockObjectType.UTKTrin)}.KPunkt_OID={UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID " +
                                        $"WHERE ({UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.ArbejdstidTidstabel_OID={oid} OR {UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.BagstopperTidstabel_OID={oid}) " +
                                        $"AND {UTDatabase.TableNameFromType(UniLockObjectType.UTKTrin)}.DASType={(int)DASType.Udgaaende}");

                // Each query finds control points that use the timetable in a different way. All
                // results go into one dictionary. The value returned is the result of the last
                // query executed, so a failed earlier query shows only in its trace.
                foreach (string sqlCommandText in sqlCommandTextList)
                {
                    // This inner try/finally closes each reader before the next query opens a new
                    // one. Without it, only the last reader would be closed.
                    try
                    {
                        // A query that does not return OK skips reading and moves on to the next
                        // query. The rows already collected are kept.
                        returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, sqlCommandText, tracePrefix);
                        if (returnValue == UniLockDBResult.OK)
                        {
                            //Iterate
                            while (rdr.Read())
                            {
                                //Local declaration section
                                UInt32 dbOID = 0;
                                string dbNavn = null;

                                //Initializations
                                if (!rdr.IsDBNull(0)) dbOID = (UInt32)rdr.GetInt32(0);
                                if (!rdr.IsDBNull(1)) dbNavn = rdr.GetString(1);

                                //Add to the General Group User Dictionary
                                //Make sure that both dbOID and Navn are != null
                                //Make sure that GroupUser is NOT in the dictionary
                                if (dbOID != 0 && (dbNavn != null) && !tidstabelUsedByOIDDictionaryKPunkter.Elements.ContainsKey(dbOID))
                                {
                                    tidstabelUsedByOIDDictionaryKPunkter.Elements.Add(dbOID, dbNavn);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // CloseReader runs whether the read succeeded or threw. The exception then
                        // still reaches the outer catch and is stored on the result.
                        CloseReader(rdr);
                    }
                }

            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                // The exception is attached to the returned result so the caller can inspect it.
                // The dictionary keeps whatever rows were added before the failure.
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_KPunkter  Exception  {0}", e.Message);
            }

            //Done
            return returnValue;
        }

        /// <summary>
        /// Loads the timetables used by global groups.
        /// </summary>
        /// <param name="tidstabelUsedByDASGrupper">The used by dictionary.</param>
        /// <param name="oid">The timetable oid.</param>
        /// <returns></returns>
        public UniLockDBResult LoadTidsTabelUsers_DASGrupper(out dbOIDDictionary tidstabelUsedByDASGrupper, long oid)
        {
            //Declaration Section
            UniLockDBResult returnValue;
            string TracePrefix = $"(LoadTidsTabelUsers_DASGrupper - OID: {oid}";
            // The reader is declared outside the try so that the finally block below can close it
            // on every path.
            DbDataReader rdr = null;

            //Initialisations
            tidstabelUsedByDASGrupper = new dbOIDDictionary();

            // OID zero returns Error straight away, with an empty dictionary and without touching
            // the database.
            if (oid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_DASGrupper  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }



            // A DAS group is listed when its alarm setup uses the timetable as either the
            // working-hours or the backstop timetable. DISTINCT keeps the group to one row when
            // both columns point at the same timetable.
            string SQLQuery = $"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)} INNER JOIN ({UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)} ON ({UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.ArbejdstidTidstabel_OID={UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID OR {UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.BagstopperTidstabel_OID={UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID) ) ON {UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup)}.OID={UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)}.AlarmSetup_OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID={oid}";

            //Excecute Sql
            try
            {
                // Only an OK result is read. Any other result is returned as is, with an empty
                // dictionary.
                returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, SQLQuery, TracePrefix);
                if (returnValue == UniLockDBResult.OK)
                {
                    //Iterate
                    while (rdr.Read())
                    {
                        //Default values
                        uint dbOID = 0;
                        string dbNavn = null;

                        //Get Default record values from the currently read record
                        if (!rdr.IsDBNull(0)) dbOID = (uint)rdr.GetInt32(0);
                        // Plain Add is used here. A repeated OID with a different name would
                        // throw, be caught below, and turn the whole call into Error.
                        if (!rdr.IsDBNull(1)) dbNavn = rdr.GetString(1);

                        //Make sure that both poID and pcNavn are != null
                        if (dbOID != 0 && (dbNavn != null))
                        {
                            //Add to the Dictionary
                            tidstabelUsedByDASGrupper.Elements.Add(dbOID, dbNavn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_DASGrupper  Exception  {0}", e.Message);
            }
            finally
            {
                // The reader is closed after the catch block has run, so a failed read still
                // releases it.
                CloseReader(rdr);
            }

            //Done
            return returnValue;
        }

        #endregion

        #region Load System Used By

        /// <summary>
        /// Load all the timetables that is used by other
        /// objects in the system.
        /// </summary>
        /// <param name="tidstabelUsedByTidstabel">The timetable used by timetable.</param>
        /// <param name="oid">The timetable oid.</param>
        /// <returns></returns>
        public UniLockDBResult LoadTidsTabelUsers_Tidstabeller(out dbOIDDictionary tidstabelUsedByTidstabel, long oid)
        {
            //Declaration Section
            UniLockDBResult returnValue;
            // Same pattern as the DAS group load: validate the OID, run one query, fill the
            // dictionary, close the reader in finally.
            string TracePrefix = $"(LoadTidsTabelUsers_Tidstabeller - OID: {oid}";
            DbDataReader rdr = null;

            //Initialisations
            tidstabelUsedByTidstabel = new dbOIDDictionary();

            // OID zero is refused, and an empty dictionary is returned together with Error.
            if (oid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_Tidstabeller  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // Lists timetables that have a Sublink1 row whose Funktion column equals the given
            // OID. This is how one timetable refers to another here.
            string SQLQuery = $"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)} ON {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID={UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Tidstabel_OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Funktion={oid}";

            //Excecute Sql
            try
            {
                // The reader result decides whether rows are read at all. A non-OK result leaves
                // the dictionary empty.
                returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, SQLQuery, TracePrefix);
                if (returnValue == UniLockDBResult.OK)
                {
                    //Iterate
                    while (rdr.Read())
                    {
                        //Default values
                        uint dbOID = 0;
                        string dbNavn = null;

                        //Get Default record values from the currently read record
                        if (!rdr.IsDBNull(0)) dbOID = (uint)rdr.GetInt32(0);
                        // Rows with a null name are skipped by the check below, so they never
                        // reach the dictionary.
                        if (!rdr.IsDBNull(1)) dbNavn = rdr.GetString(1);

                        //Make sure that both poID and pcNavn are != null
                        if (dbOID != 0 && (dbNavn != null))
                        {
                            //Add to the Dictionary
                            tidstabelUsedByTidstabel.Elements.Add(dbOID, dbNavn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTidsTabelUsers_Tidstabeller  Exception  {0}", e.Message);
            }
            finally
            {
                // CloseReader runs on every path, including the exception path.
                CloseReader(rdr);
            }

            //Done
            return returnValue;
        }

        /// <summary>
        /// Loads the areas users for the timetable with the specified OID.
        /// </summary>
        /// <param name="areasUsingTimeTable">The areas using time table.</param>
        /// <param name="timetableOid">The timetable oid.</param>
        /// <returns></returns>
        public UniLockDBResult LoadTidsTabelUsers_Area(out dbOIDDictionary areasUsingTimeTable, long timetableOid)
        {
            // Unlike the other loads, this one does no zero check. The OID goes straight into the
            // query, and rows with MaximumStayTimeTable_OID equal to it are loaded.
            var query = $"SELECT OID,Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.Area)} where MaximumStayTimeTable_OID = {timetableOid}";

            areasUsingTimeTable = new dbOIDDictionary();
            // The result of LoadDictionaryFromDatabase is passed back unchanged. Any exception it
            // raises is not caught here.
            var result = LoadDictionaryFromDatabase(areasUsingTimeTable, query);

            return result;
        }

        /// <summary>
        /// Loads an ObjID dictionary, which contains a set of all the
        /// controlpoints, that are using the Area with the ObjID
        /// specified with the paramter areaOid.
        /// 
        /// This will only load the controlpoints that is used by 
        /// DAS groups using the Area.
        /// </summary>
        /// <param name="areaOid">The Area OID.</param>
        /// <param name="usedByControlpoints">The used by Dictionary</param>
        /// <returns></returns>
        public UniLockDBResult LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints)
        {
            // Prepare - out variable
            usedByControlpoints = new dbOIDDictionary();

            // Validate OID
            if (areaOid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDasGroupsUsingArea  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                // An area OID of zero is refused before building the query. The trace text names
                // LoadDasGroupsUsingArea.
                return UniLockDBResult.Error;
            }

            // Default Query
            string KPunktTable = UTDatabase.TableNameFromType(UniLockObjectType.KPunkt);
            string UTKTrinTable = UTDatabase.TableNameFromType(UniLockObjectType.UTKTrin);
            string AlarmSetupTable = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
            // The alarm setup row shares its OID with the control point, so the join is on
            // KPunkt.OID. Only control points with an outgoing UTKTrin row are included. There is
            // no DISTINCT, so one point can come back once per matching UTKTrin row.
            string SQLQuery = $"SELECT {KPunktTable}.OID, {KPunktTable}.Navn " +
                $"FROM {KPunktTable} " +
                $"INNER JOIN {UTKTrinTable} ON {KPunktTable}.OID = {UTKTrinTable}.KPunkt_OID " +
                $"INNER JOIN {AlarmSetupTable} ON {KPunktTable}.OID = {AlarmSetupTable}.OID " +
                $"WHERE({UTKTrinTable}.DASType = {(int)DASType.Udgaaende}) AND(AlarmSetup.Area_OID = {areaOid})";

            // Filling and error handling happen in LoadDictionaryFromDatabase. This method adds no
            // catch.
            var result = LoadDictionaryFromDatabase(usedByControlpoints, SQLQuery);

            return result;
        }

        /// <summary>
        /// Loads an ObjID dictionary, which contains a set of all the
        /// DAS groups, that are using the Area with the ObjID
        /// specified with the paramter areaOid.
        /// </summary>
        /// <param name="areaOid">The Area OID.</param>
        /// <param name="usedByDas">The used by Dictionary</param>
        /// <returns></returns>
        public UniLockDBResult LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas)
        {
            // Prepare - out variable
            usedByDas = new dbOIDDictionary();

            // Validate OID
            if (areaOid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDasGroupsUsingArea  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                // An area OID of zero returns Error with an empty dictionary.
                return UniLockDBResult.Error;
            }

            // Default Query
            string DASGRoupTable = UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe);
            string AlarmSetupTable = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
            // A DAS group belongs to an area through its alarm setup. Groups without an alarm
            // setup drop out because of the inner join.
            string SQLQuery = $"SELECT {DASGRoupTable}.OID, {DASGRoupTable}.Navn " +
                $"FROM {DASGRoupTable} " +
                $"INNER JOIN {AlarmSetupTable} ON {DASGRoupTable}.Alarmsetup_OID = {AlarmSetupTable}.OID " +
                $"WHERE({AlarmSetupTable}.Area_OID = {areaOid})";

            // The result is passed through unchanged. Exceptions are not caught in this method.
            var result = LoadDictionaryFromDatabase(usedByDas, SQLQuery);

            return result;
        }

        #endregion

        #region DAS AreaOid Dictionary

        /// <summary>
        /// Gets the local DAS Area Oid Dictionary.
        /// 
        /// This Dictionary consist of all DAS OID references and the Area OID they
        /// are positioned within.
        /// </summary>
        /// <param name="localDasAreaOidDictionary">The local dictionary.</param>
        /// <returns></returns>
        public UniLockDBResult GeLocalDASAreaOidDictionary(out Dictionary<long, long> localDasAreaOidDictionary)
        {
            // Default Query
            string KPunktTable = UTDatabase.TableNameFromType(UniLockObjectType.KPunkt);
            string UTKTrinTable = UTDatabase.TableNameFromType(UniLockObjectType.UTKTrin);
            string AlarmSetupTable = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
            // Maps each control point with an outgoing UTKTrin row to the Area_OID of its alarm
            // setup, which shares the control point's OID. Points with several outgoing UTKTrin
            // rows yield one row each.
            string SQLQuery = $"SELECT {KPunktTable}.OID, {AlarmSetupTable}.Area_OID " +
                              $"FROM {KPunktTable} " +
                              $"INNER JOIN {UTKTrinTable} ON {KPunktTable}.OID = {UTKTrinTable}.KPunkt_OID " +
                              $"INNER JOIN {AlarmSetupTable} ON {KPunktTable}.OID = {AlarmSetupTable}.OID " +
                              $"WHERE {UTKTrinTable}.DASType = {(int)DASType.Udgaaende}";

            //  Create dictionary in order to receive the data from the below called method
            localDasAreaOidDictionary = new Dictionary<long, long>();

            //  tell the results we already have no result
            UniLockDBResult result = UniLockDBResult.Error;

            // Load the Dictionary with data from the database
            try
            {
                // The dictionary is keyed by control point OID, with the area OID as value.
                result = LoadDictionaryFromDatabase(localDasAreaOidDictionary, SQLQuery);
                // A non-OK result is traced together with the query text, then returned to the
                // caller.
                if (result != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GeLocalDASAreaOidDictionary  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, SQLQuery);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the load are turned into Error, with the exception attached. The
                // partly filled dictionary is still handed out.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GeLocalDASAreaOidDictionary  Exception  {0}", e.Message);
            }

            return result;
        }

        /// <summary>
        /// Loads the Area Oid Dictionary for the Global Groups.
        /// 
        /// This Dictionary consist of all the Global group alarm OID references and the
        /// Area OID they are positioned within.
        /// </summary>
        /// <param name="groupDasAreaOidDictionary">The local dictionary.</param>
        /// <returns></returns>
        public UniLockDBResult GetGroupDASAreaOidDictionary(out Dictionary<long, long> groupDasAreaOidDictionary)
        {
            // Default Query
            string DASGRoupTable = UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe);
            string AlarmSetupTable = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
            // Maps every DAS group with an alarm setup to that setup's Area_OID. Groups without an
            // alarm setup are left out by the inner join.
            string SQLQuery = $"SELECT {DASGRoupTable}.OID, {AlarmSetupTable}.Area_OID " +
                              $"FROM {DASGRoupTable} " +
                              $"INNER JOIN {AlarmSetupTable} ON {DASGRoupTable}.Alarmsetup_OID = {AlarmSetupTable}.OID";

            //  Create dictionary in order to receive the data from the below called method
            groupDasAreaOidDictionary = new Dictionary<long, long>();

            //  tell the results we already have no result
            UniLockDBResult result = UniLockDBResult.Error;

            // Load the Dictionary with data from the database
            try
            {
                // Keys are DAS group OIDs and values are area OIDs.
                result = LoadDictionaryFromDatabase(groupDasAreaOidDictionary, SQLQuery);
                if (result != UniLockDBResult.OK)
                {
                    // The query text is logged on a non-OK result so the failing statement can be
                    // seen in the trace.
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetGroupDASAreaOidDictionary  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, SQLQuery);
                }
            }
            catch (Exception e)
            {
                // An exception becomes Error with the exception attached, and the dictionary may
                // hold partial data.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetGroupDASAreaOidDictionary  Exception  {0}", e.Message);
            }

            return result;
        }

        #endregion

        #region Security Level Timetables

        /// <summary>
        /// Load controlpoints using the security level timetable.
        /// </summary>
        /// <param name="sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter">The security level timetable s ys used by ObjID dictionary K punkter.</param>
        /// <param name="oid">The timetable oid.</param>
        /// <param name="includeIndirect">If set to <c>true</c> include indirect usages.</param>
        /// <returns></returns>
        public UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_KPunkter(out dbOIDDictionary sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter, long oid, bool includeIndirect)
        {
            //Declaration Section
            UniLockDBResult returnValue;
            // The trace prefix uses a different spelling from the method name. Search traces by
            // this text.
            string TracePrefix = $"(LoadSikkerhedsniveauTidsTabelUsers_KPunkter - OID: {oid}";
            DbDataReader rdr = null;

            //Initializations Section
            sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter = new dbOIDDictionary();

            // Query
            string SQLQuery;


            //Function Code
            try
            {
                // OID zero returns Error before any query is built. The check sits inside the try,
                // but it does not throw.
                if (oid == 0)
                {
                    //Failed - error
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_KPunkter  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // The indirect query also takes in control points linked through a Sublink1 row
                // whose Funktion is this OID. Only active links and active time-controlled
                // security levels count.
                if (includeIndirect)
                {
                    // Indirect users consists of UDK's and IDK's using a security level assigned to a security level timetable
                    SQLQuery = $"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.OID, {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} LEFT JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)} ON {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.SikkerhedsniveauTidstabel_OID = {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Tidstabel_OID WHERE ({UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.Sikkerhedsniveautidstabel_OID={oid} AND {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)}.TidsstyretSikkerhedsNiveauAktiv='True') OR ({UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Funktion={oid} AND {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Aktiv='True')";
                }
                else
                {
                    // The direct query matches on the column alone and does not look at the
                    // TidsstyretSikkerhedsNiveauAktiv flag, unlike the indirect branch.
                    SQLQuery = $"SELECT DISTINCT OID,Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.KPunkt)} WHERE SikkerhedsniveauTidstabel_OID={oid}";
                }



                //Try to read from DB
                try
                {
                    // The same reader and closing pattern is used for both branches.
                    returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, SQLQuery, TracePrefix);
                    if (returnValue == UniLockDBResult.OK)
                    {
                        //Iterate
                        while (rdr.Read())
                        {
                            //Local declaration section
                            uint dbOID = 0;
                            string dbNavn = null;

                            //Initializations
                            if (!rdr.IsDBNull(0)) dbOID = (uint)rdr.GetInt32(0);
                            if (!rdr.IsDBNull(1)) dbNavn = rdr.GetString(1);

                            //Add to the General Group User Dictionary
                            //Make sure that both dbOID and Navn are != null
                            if (dbOID != 0 && (dbNavn != null))
                            {
                                // The indexer overwrites instead of adding, so an OID that appears
                                // twice cannot throw. The last name read wins.
                                sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter.Elements[dbOID] = dbNavn;
                            }
                        }
                    }
                }
                finally
                {
                    // The reader is closed before control leaves for the outer catch.
                    CloseReader(rdr);
                }

                
            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_KPunkter  Exception  {0}", e.Message);
            }

            //Done
            return returnValue;
        }

        /// <summary>
        /// Load level security timetables used by level security timetables
        /// </summary>
        /// <param name="sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller">The security level timetable s ys used security level timetable dictionary.</param>
        /// <param name="oid">The timetable oid.</param>
        /// <returns></returns>
        public UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller(out dbOIDDictionary sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller, long oid)
        {
            //Declaration Section
            UniLockDBResult returnValue;
            // Same validate, query, fill and close pattern as the other single-query loads.
            string TracePrefix = $"(LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller - OID: {oid}";
            DbDataReader rdr = null;

            //Initialisations
            sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller = new dbOIDDictionary();

            // OID zero returns Error with an empty dictionary.
            if (oid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // Security levels are joined on Sublink1.Tidstabel_OID and filtered by Funktion equal
            // to the given OID.
            string SQLQuery = $"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.Sikkerhedsniveau)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.Sikkerhedsniveau)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.Sikkerhedsniveau)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)} ON {UTDatabase.TableNameFromType(UniLockObjectType.Sikkerhedsniveau)}.OID={UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Tidstabel_OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Funktion={oid}";

            //Excecute Sql
            try
            {
                // Only an OK result is read.
                returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, SQLQuery, TracePrefix);
                if (returnValue == UniLockDBResult.OK)
                {
                    //Iterate
                    while (rdr.Read())
                    {
                        //Default values
                        uint dbOID = 0;
                        string dbNavn = null;

                        //Get Default record values from the currently read record
                        if (!rdr.IsDBNull(0)) dbOID = (uint)rdr.GetInt32(0);
                        // Plain Add is used, so a repeated OID would throw and the call would
                        // report Error.
                        if (!rdr.IsDBNull(1)) dbNavn = rdr.GetString(1);

                        //Make sure that both poID and pcNavn are != null
                        if (dbOID != 0 && (dbNavn != null))
                        {
                            //Add to the Dictionary
                            sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller.Elements.Add(dbOID, dbNavn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller  Exception  {0}", e.Message);
            }
            finally
            {
                // CloseReader runs on every path.
                CloseReader(rdr);
            }

            //Done
            return returnValue;
        }

        #endregion

        /// <summary>
        /// Loads the timetables which are using a shared exception period.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">The Shared Exception period Oid.</param>
        /// <param name="usedByTimetables">The used by dictionary.</param>
        /// <returns></returns>
        public UniLockDBResult LoadTimetablesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByTimetables)
        {
            //Declaration Section
            UniLockDBResult returnValue;
            // Same pattern as the other single-query loads, but columns are looked up by name.
            string TracePrefix = $"(LoadTimetablesUsingSharedExceptionPeriod - OID: {sharedExceptionPeriodOid}";
            DbDataReader rdr = null;

            //Initialisations
            usedByTimetables = new dbOIDDictionary();

            // A period OID of zero returns Error without querying.
            if (sharedExceptionPeriodOid == 0)
            {
                //Failed - error
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTimetablesUsingSharedExceptionPeriod  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // Lists timetables linked to the shared exception period through Sublink1.Periode_OID.
            // Rows come back ordered by name, which is the order they are added.
            var SQLQuery = $"SELECT DISTINCT {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID,{UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.Navn FROM {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)} ON {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.OID={UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Tidstabel_OID WHERE {UTDatabase.TableNameFromType(UniLockObjectType.Sublink1)}.Periode_OID={sharedExceptionPeriodOid} ORDER BY {UTDatabase.TableNameFromType(UniLockObjectType.Tidstabel)}.Navn";

            //Excecute Sql
            try
            {
                returnValue = ExecuteReader(out rdr, DatabaseType.ShiftService, SQLQuery, TracePrefix);
                if (returnValue == UniLockDBResult.OK)
                {
                    // Columns are looked up by name instead of by position, so the select list can
                    // be reordered without changing the reads.
                    var columnOrdinal = -1;
                    //Iterate
                    while (rdr.Read())
                    {
                        //Default values
                        uint dbOID = 0;
                        // The name starts as an empty string, not null. If the Navn column is not
                        // found, the row is still added with an empty name.
                        string dbNavn = string.Empty;

                        //Get Default record values from the currently read record
                        if (TryGetColumnOrdinal(rdr, "OID", out columnOrdinal)) dbOID = (uint) rdr.GetInt32(columnOrdinal);
                        // GetString is called only when the column exists. A DBNull value in it
                        // would throw and be caught below.
                        if (TryGetColumnOrdinal(rdr, "Navn", out columnOrdinal)) dbNavn = rdr.GetString(columnOrdinal);

                        //Make sure that both dbOID and Navn are != null
                        if (dbOID != 0 && dbNavn != null)
                        {
                            //Add to the Dictionary
                            usedByTimetables.Elements.Add(dbOID, dbNavn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Failed
                returnValue = UniLockDBResult.Error;
                returnValue.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadTimetablesUsingSharedExceptionPeriod  Exception  {0}", e.Message);
            }
            finally
            {
                // The reader is closed whether the read succeeded or failed.
                CloseReader(rdr);
            }

            // The dictionary may be partly filled when Error is returned after an exception.
            return returnValue;

        }

        #endregion

    }
}
