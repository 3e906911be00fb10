/*
 * Persists and reads configuration held in the metadata database: log setups with two keyed side
 * tables, the input and output setups of a control point, DAS groups with their parent and child
 * chains and the control points that use them, and alarm setups whose per-control-point values
 * override a base record. Each method builds SQL or calls the shared DOM object helpers, stops at
 * the first result that is not OK and returns that result as a UniLockDBResult. Out parameters are
 * assigned before any database work, so an early failure leaves them null, zero, empty or a
 * default object. Several methods catch exceptions, store them on the returned result and trace
 * them. The alarm-setup save and load pair rely on the base alarm setup row sharing the control
 * point's OID.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Transactions;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataAccess;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// Denne klasse indeholder alle DB-operationer der hører ind under operationer med resultater
    /// </summary>
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {
        #region LogOpsaetninger
        /// <summary>
        ///     Gemmer et LogOpsætning i databasen
        /// </summary>
        /// <param name="logSetup">LogOpsætning til persistering</param>
        /// <param name="timeTables">TimeTables der hører til LogOpsætningen</param>
        /// <param name="forholdsOrdreDictionary">OperationOrders der hører til LogOpsætningen</param>
        /// <param name="oid">Gemt objekts OID værdi</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult SaveLogOpsaetning(dbLogOpsaetning logSetup, Dictionary<UInt16, Int64> timeTables, Dictionary<UInt16, Int64> forholdsOrdreDictionary, out Int64 oid)
        {
            // Starts as Error so the null-argument exit below returns a failure; every later step
            // overwrites it.
            var dbResult = UniLockDBResult.Error;
            // Label passed to ExecuteNonQuery for tracing; it is rebuilt for each inserted row
            // below with OID, key and value so a failing row can be identified.
            var operation = string.Format("(SaveLogOpsaetningComplete):{0}", logSetup != null ? logSetup.Navn : null);
            oid = 0;

            // Any null argument stops the method before the database is touched, with oid left at
            // 0.
            if (logSetup == null || timeTables == null || forholdsOrdreDictionary == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLogOpsaetning  {0}", ULServerStringResources.DataLayerManagerType_Trace9);
                return dbResult;
            }

            try
            {
                // The main record is saved first because the OID it returns is the key under which
                // the two side tables are written.
                dbResult = SaveDomObject(logSetup, UniLockObjectType.LogOpsaetning, out oid, replaceVersionInfo: false);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;
                // Copies the returned OID onto the object so the statements below and the caller
                // both see the saved key.
                logSetup.OID = oid;

                // Removes every existing time-table row for this setup so the inserts below
                // replace the stored set instead of adding to it; saving the same dictionaries
                // twice gives the same rows.
                var sql = string.Format("DELETE FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={0}", logSetup.OID);
                int nRowsAffected;
                dbResult = ExecuteNonQuery(out nRowsAffected, DatabaseType.MetaData, sql, operation);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;

                // The operation-order rows are replaced the same way, by deleting before
                // inserting.
                sql = string.Format("DELETE FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={0}", logSetup.OID);
                dbResult = ExecuteNonQuery(out nRowsAffected, DatabaseType.MetaData, sql, operation);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;

                // Each pair becomes one row of (setup OID, key, value) in column order; e.g. OID
                // 42 with entry {3, 17} gives INSERT INTO LogOpsaetninger_Tidstabeller VALUES
                // (42,3,17). LoadLogOpsaetning reads the key from column 1 and the value from
                // column 2, so this order must hold. The first failing insert returns at once, and
                // later entries are not written.
                foreach (var kvp in timeTables)
                {
                    operation = string.Format("(SaveLogOpsaetningComplete:LogOpsaetninger_Tidstabeller) {0}/{1}/{2}", logSetup.OID, kvp.Key, kvp.Value);
                    sql = string.Format("INSERT INTO LogOpsaetninger_Tidstabeller VALUES ({0},{1},{2})", logSetup.OID, kvp.Key, kvp.Value);
                    dbResult = ExecuteNonQuery(out nRowsAffected, DatabaseType.MetaData, sql, operation);
                    if (dbResult != UniLockDBResult.OK)
                        return dbResult;
                }

                // Written the same way as the time tables; an empty dictionary leaves this table
                // with no rows for the setup.
                foreach (var kvp in forholdsOrdreDictionary)
                {
                    operation = string.Format("(SaveLogOpsaetningComplete:LogOpsaetninger_Forholdsordrer) {0}/{1}/{2}", logSetup.OID, kvp.Key, kvp.Value);
                    sql = string.Format("INSERT INTO LogOpsaetninger_Forholdsordrer VALUES ({0},{1},{2})", logSetup.OID, kvp.Key, kvp.Value);
                    dbResult = ExecuteNonQuery(out nRowsAffected, DatabaseType.MetaData, sql, operation);
                    if (dbResult != UniLockDBResult.OK)
                        return dbResult;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from the helpers, becomes an Error result
                // that carries the exception.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLogOpsaetning  Exception  {0}", ex.Message);
            }

            return dbResult;
        }

        /// <summary>
        ///     Henter et LogOpsætning fra databasen incl TimeTables og OperationOrders
        /// </summary>
        /// <param name="logOid">OID for det LogOpwsætningsobjekt der skal hentes</param>
        /// <param name="logSetup">Det LogOpsætningsobjekt som hentningen retunerer</param>
        /// <param name="timeTables">Det TimeTables der hører til LogOpsætningen som hentningen retunerer</param>
        /// <param name="operationOrders">Det OperationOrders der hører til LogOpsætningen som hentningen retunerer</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadLogOpsaetning(long logOid, out dbLogOpsaetning logSetup, out Dictionary<UInt16, Int64> timeTables, out Dictionary<UInt16, Int64> operationOrders)
        {
            // The outputs are set first so callers get a null setup and empty dictionaries when an
            // early check or the object load fails.
            logSetup = null;
            timeTables = new Dictionary<UInt16, Int64>();
            operationOrders = new Dictionary<UInt16, Int64>();

            UniLockDBResult dbResult;

            try
            {
                // OID 0 is treated as no object and rejected.
                if (logOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLogOpsaetning  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                dbBaseTypeDOM domObject;
                dbResult = LoadDomObject(out domObject, logOid, UniLockObjectType.LogOpsaetning);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;
                // The as cast yields null instead of throwing if the loaded object has another
                // type, and the result stays OK in that case.
                logSetup = domObject as dbLogOpsaetning;

                // When the connection provider is not started, the side tables are skipped and the
                // method returns the OK from the object load with both dictionaries empty.
                if (DatabaseConnectionProvider.IsStarted)
                {
                    //Hent defineret TimeTables
                    using (var connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.MetaData))
                    {
                        connection.Open();

                        using (var command = connection.CreateCommand())
                        {
                            // Column 0 holds the setup OID written first by the insert; column 1
                            // is read as the 16-bit key and column 2 as the 32-bit value, which
                            // matches the insert order in SaveLogOpsaetning.
                            var operation = string.Format("SELECT * FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={0}", logOid);
                            command.CommandText = operation;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The casts turn the signed column values into unsigned ones,
                                    // and the UInt32 value widens to Int64 when it is added. A
                                    // duplicate key among the rows makes Add throw, which ends in
                                    // the Error branch below.
                                    var index = (UInt16)reader.GetInt16(1);
                                    var value = (UInt32)reader.GetInt32(2);
                                    timeTables.Add(index, value);
                                }
                            }

                            // The first reader has been disposed by this point, so the same
                            // command and connection can run the second query.
                            operation = string.Format("SELECT * FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={0}", logOid);
                            command.CommandText = operation;
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    var index = (UInt16)reader.GetInt16(1);
                                    var value = (UInt32)reader.GetInt32(2);
                                    operationOrders.Add(index, value);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception after the object load replaces its OK with Error, but logSetup and
                // any entries already read stay set.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLogOpsaetning  Exception  {0}", ex.Message);
            }

            return dbResult;
        }

        /// <summary>
        ///     Sletter et LogOpsætning fra databasen med TimeTables og OperationOrders
        /// </summary>
        /// <param name="logSetupOid">OID på det LogOpsætningsobjekt som skal slettes</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult DeleteLogOpsaetning(long logSetupOid)
        {
            UniLockDBResult dbResult;
            string operation;
            // Label passed to every ExecuteNonQuery call below for tracing.
            var stationName = string.Format("(DeleteLogOpsaetning - OID: {0}", logSetupOid);

            try
            {
                // OID 0 is rejected before any delete is issued.
                if (logSetupOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteLogOpsaetning  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                //Slet tilhørende TimeTables
                operation = string.Format("DELETE FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={0}", logSetupOid);
                int n;
                // Link rows are removed before the main row so none are left referring to a
                // deleted setup. Each step ends the method on a non-OK result, and rows removed by
                // earlier steps stay deleted.
                dbResult = ExecuteNonQuery(out n, DatabaseType.MetaData, operation, stationName);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;

                //Slet tilhørende OperationOrders
                operation = string.Format("DELETE FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={0}", logSetupOid);
                dbResult = ExecuteNonQuery(out n, DatabaseType.MetaData, operation, stationName);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;

                //Slet selve objektet
                operation = string.Format("DELETE FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(UniLockObjectType.LogOpsaetning), logSetupOid);
                // The affected-row count in n is not checked, so a missing main row is not treated
                // as an error here; the outcome depends only on the result from ExecuteNonQuery.
                dbResult = ExecuteNonQuery(out n, DatabaseType.MetaData, operation, stationName);
                if (dbResult != UniLockDBResult.OK)
                    return dbResult;
            }
            catch (Exception ex)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteLogOpsaetning  Exception  {0}", ex.Message);
            }

            return dbResult;
        }
        #endregion

        #region KPunktInput

        /// <summary>
        /// retrieves inputs of a Kpunkt object
        /// </summary>
        /// <param name="controlPointoid">Kpunkt oid</param>
        /// <param name="inputSetup">output list of inputs</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadAllInputOpsaetningerForKPunkt(long controlPointoid, out List<dbInputOpsaetning> inputSetup)
        {
            // Sets only the list's initial capacity; any number of loaded inputs is accepted.
            const int totalNumberOfInputs = 8;
            inputSetup = new List<dbInputOpsaetning>(totalNumberOfInputs);

            List<dbBaseTypeDOM> result;
            // The filter text goes to LoadAllDomObjects as a condition on the control point's OID,
            // e.g. KPunkt_OID = 7.
            UniLockDBResult dbResult = LoadAllDomObjects(out result, UniLockObjectType.InputOpsaetning, string.Format("KPunkt_OID = {0}", controlPointoid));
            if (dbResult == UniLockDBResult.OK)
                foreach (dbBaseTypeDOM o in result)
                    inputSetup.Add(o as dbInputOpsaetning);
            return dbResult;
        }
        #endregion

        #region KPunktOutput

        ///<summary>
        /// Retrives Output setup for a ControlPoint
        /// </summary>
        /// <param name="controlPointOid">OID for kontrolpunktet man vil hente udgangsopsætningerne for</param>
        /// <param name="outputSetup">Udgangsopsætningerne for kontrolpunktet man vil hente</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadAllOutputOpsaetningerForKPunkt(long controlPointOid, out List<dbOutputOpsaetning> outputSetup)
        {
            // Sets only the initial capacity; when the load succeeds, the list is replaced by a
            // new sorted list.
            const int totalNumberOfOutputs = 11;
            outputSetup = new List<dbOutputOpsaetning>(totalNumberOfOutputs);

            List<dbBaseTypeDOM> result;
            UniLockDBResult dbResult = LoadAllDomObjects(out result, UniLockObjectType.OutputOpsaetning, string.Format("KPunkt_OID = {0}", controlPointOid));
            if (dbResult == UniLockDBResult.OK)
                outputSetup = result.Cast<dbOutputOpsaetning>().OrderBy(n => n.Udgang).ToList();

            return dbResult;

        }
        #endregion

        #region KPunktDASGrupper
        /// <summary>
        ///     Henter et DAS-gruppeobjekt fra databasen
        /// </summary>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadDASGroup(long dasGroupOid, out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup)
        {
            dasGroup = null;
            alarmSetup = null;

            dbBaseTypeDOM dom;
            // The group is loaded first because it supplies the OID of its alarm setup.
            UniLockDBResult dbResult = LoadDomObject(out dom, dasGroupOid, UniLockObjectType.DASGroup);
            if (dbResult == UniLockDBResult.OK)
            {
                // A direct cast, so an object of the wrong type throws instead of yielding null.
                dasGroup = (dbDASGroup)dom;

                // If this second load fails, dasGroup is still returned set, alarmSetup stays
                // null, and the failing result is returned.
                dbResult = LoadDomObject(out dom, dasGroup.AlarmSetupOID, UniLockObjectType.AlarmSetup);
                if (dbResult == UniLockDBResult.OK)
                    alarmSetup = (dbAlarmSetup)dom;
            }
            return dbResult;
        }

        /// <summary>
        ///     Hent alle Das-grupper der er defineret
        /// </summary>
        /// <returns>Liste af DAS-grupper</returns>
        public UniLockDBResult LoadAllDASGroups(out List<dbDASGroup> dasGroups)
        {
            dasGroups = new List<dbDASGroup>();

            List<dbBaseTypeDOM> result;
            // No filter is passed, so every DAS group is loaded; Cast throws on any object of
            // another type.
            UniLockDBResult dbResult = LoadAllDomObjects(out result, UniLockObjectType.DASGroup);
            if (dbResult == UniLockDBResult.OK)
                dasGroups.AddRange(result.Cast<dbDASGroup>());
            return dbResult;
        }

        /// <summary>
        /// Builds the effective alarm setup of a control point. The override row is read first from
        /// the per-control-point table and, if present, its values are laid over the base alarm
        /// setup stored under the control point's OID. The out value starts as a new default
        /// object, and callers get that object with an OK result when no override row exists.
        /// Exceptions are not caught here; the finally only closes the reader.
        /// </summary>
        public UniLockDBResult LoadAlarmSetupForKPunkt(long controlPointOid, out dbAlarmSetup alarmSetup)
        {
            UniLockDBResult dbResult;
            var operation = string.Format("(LoadAlarmSetupForKPunkt - OID: {0}", controlPointOid);
            const string format = "SELECT * FROM {0} WHERE KPunkt_OID = {1}";
            DbDataReader reader = null;
            alarmSetup = new dbAlarmSetup();

            try
            {
                string operationOnDpunkt = string.Format(format, UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetupOverKPunktSetup), controlPointOid);
                dbResult = ExecuteReader(out reader, DatabaseType.MetaData, operationOnDpunkt, operation);
                // Only the first row is used; any further row for the same control point is
                // ignored.
                if (dbResult == UniLockDBResult.OK && reader.Read())
                {
                    dbBaseType o;
                    CreateObjectFromRow(out o, reader, UniLockObjectType.AlarmSetupOverKPunktSetup);
                    var alarmSetupOverKpunkt = (dbAlarmSetup)o;

                    dbBaseTypeDOM domObject;
                    // The base record is looked up by the control point's OID, which matches the
                    // way SaveAlarmSetup stores it under that OID.
                    dbResult = LoadDomObject(out domObject, controlPointOid, UniLockObjectType.AlarmSetup);
                    if (dbResult == UniLockDBResult.OK)
                    {
                        // Values from the override row win. If the base load fails, the default
                        // object is kept and the failing result is returned.
                        alarmSetup = MergeAlarmSetupWithKPunktAlarmSetup((dbAlarmSetup)domObject, alarmSetupOverKpunkt);
                    }
                }
            }
            finally
            {
                // Runs even when an exception propagates, so the reader is not left open.
                CloseReader(reader);
            }
            return dbResult;
        }

        /// <summary>
        /// Copies the control-point-specific alarm fields from kpunktAlarmSetup onto alarmSetup and
        /// returns alarmSetup itself, so the first argument is changed in place. Fields not copied
        /// keep their base values. When one argument is null the other is returned unchanged, and
        /// when both are null the result is null.
        /// </summary>
        public dbAlarmSetup MergeAlarmSetupWithKPunktAlarmSetup(dbAlarmSetup alarmSetup, dbAlarmSetup kpunktAlarmSetup)
        {
            //If both are null or only one, return early.
            if (alarmSetup == null && kpunktAlarmSetup == null)
                return null;

            if (alarmSetup == null)
                return kpunktAlarmSetup;

            if (kpunktAlarmSetup == null)
                return alarmSetup;

            alarmSetup.UdlaeserFunktion = kpunktAlarmSetup.UdlaeserFunktion;

            // Flags and their values are copied in pairs, so an enabled flag comes with the
            // override's own value and not the base record's.
            alarmSetup.TilbagemeldingIndgangAktiv = kpunktAlarmSetup.TilbagemeldingIndgangAktiv;
            alarmSetup.TilbagemeldingIndgang = kpunktAlarmSetup.TilbagemeldingIndgang;

            alarmSetup.AlarmUdgangAktiv = kpunktAlarmSetup.AlarmUdgangAktiv;
            alarmSetup.AlarmUdgang = kpunktAlarmSetup.AlarmUdgang;
            alarmSetup.PreAlarmUdgangAktiv = kpunktAlarmSetup.PreAlarmUdgangAktiv;
            alarmSetup.PreAlarmUdgang = kpunktAlarmSetup.PreAlarmUdgang;

            alarmSetup.ForsinketOplaasningAktiv = kpunktAlarmSetup.ForsinketOplaasningAktiv;
            alarmSetup.ForsinketOplaasningstid = kpunktAlarmSetup.ForsinketOplaasningstid;

            alarmSetup.StjernetalTotalTilkoblingAktiv = kpunktAlarmSetup.StjernetalTotalTilkoblingAktiv;
            alarmSetup.StjernetalTotalTilkobling = kpunktAlarmSetup.StjernetalTotalTilkobling;

            // The DAS type and group OID are taken together; LoadDASUsersKPunkter filters on these
            // same two columns in the override table.
            alarmSetup.DASType = kpunktAlarmSetup.DASType;
            alarmSetup.DASGruppe_OID = kpunktAlarmSetup.DASGruppe_OID;

            alarmSetup.GulLysdiodeStatus = kpunktAlarmSetup.GulLysdiodeStatus;

            return alarmSetup;
        }

        /// <summary>
        ///     Henter alle de kontrolpunktet hvor denne DASGruppe er viceversa
        /// </summary>
        /// <param name="dasUsedByKPunkter">Resultatet af operationen</param>
        /// <param name="dasGroupOid">DASGruppens OID</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadDASUsersKPunkter(out List<dbBaseTypeName> dasUsedByKPunkter, long dasGroupOid)
        {
            UniLockDBResult dbResult;
            var operation = string.Format("(LoadDASUsers_DASGrupper - OID: {0}", dasGroupOid);
            DbDataReader reader = null;
            dasUsedByKPunkter = new List<dbBaseTypeName>();

            // OID 0 is rejected before any query runs.
            if (dasGroupOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDASUsersKPunkter  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            // Joins station rows to the per-control-point alarm override table and keeps the
            // control points whose override names this DAS group with DASType 2. DISTINCT removes
            // repeated stations, and the rows are sorted by name.
            var operation2 = string.Format("SELECT DISTINCT {0}.OID,{0}.Navn FROM {0} INNER JOIN {1} ON {0}.OID={1}.KPunkt_OID WHERE ({1}.DASGruppe_OID={2} AND {1}.DASType=2) ORDER BY {0}.Navn",
                UTDatabase.TableNameFromType(UniLockObjectType.Station), UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetupOverKPunktSetup), dasGroupOid);

            try
            {
                dbResult = ExecuteReader(out reader, DatabaseType.MetaData, operation2, operation);

                if (dbResult == UniLockDBResult.OK)
                    while (reader.Read())
                    {
                        var name = new dbBaseTypeName();
                        // These defaults mark a field as missing. A row is kept only when both
                        // columns are non-null and the OID is nonzero.
                        name.OID = 0;
                        name.Navn = null;

                        if (reader.IsDBNull(0) == false)
                            name.OID = (UInt32)reader.GetInt32(0);
                        if (reader.IsDBNull(1) == false)
                            name.Navn = reader.GetString(1);

                        if (name.OID != 0 && name.Navn != null)
                            dasUsedByKPunkter.Add(name);
                    }
            }
            catch (Exception ex)
            {
                // An exception while reading keeps the entries already added to the list.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDASUsersKPunkter  Exception  {0}", ex.Message);
            }
            finally
            {
                CloseReader(reader);
            }

            return dbResult;
        }

        /// <summary>
        ///     Henter alle de DAS-grupper der er over/under en DAS-gruppe
        /// </summary>
        /// <param name="underDAS">True = under ellers over</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadAllOverUnderDAS(long dasGroupOid, bool underDAS, out List<dbBaseTypeName> dasUsees)
        {
            dasUsees = new List<dbBaseTypeName>();
            UniLockDBResult dbResult;
            DbDataReader reader = null;

            try
            {
                var operation = string.Format("(LoadOverDAS - OID: {0}", dasGroupOid);

                // Recursive CTE: the anchor selects the given group, and each recursion step joins
                // DASGruppe to the rows found so far. With underDAS the join follows children,
                // whose OverDAS_OID equals a found OID, down to every descendant; otherwise it
                // follows each found row's OverDAS_OID up to the top ancestor.
                var query = new StringBuilder("with cte as ( ");
                query.AppendFormat("SELECT OID, OverDAS_OID, Navn FROM DASGruppe WHERE OID={0} ", dasGroupOid);
                query.AppendLine("UNION ALL ");
                query.AppendLine("SELECT DASGruppe.OID, DASGruppe.OverDAS_OID, DASGruppe.Navn ");
                query.AppendLine("FROM DASGruppe INNER JOIN cte ");
                if (underDAS)
                    query.AppendLine("ON DASGruppe.OverDAS_OID=cte.OID) ");
                else
                    query.AppendLine("ON DASGruppe.OID=cte.OverDAS_OID) ");
                // The anchor group itself is part of this result and is removed in the read loop
                // below.
                query.AppendLine("SELECT OID, Navn FROM cte");

                // A cycle in OverDAS_OID keeps the recursion running until SQL Server's recursion
                // limit raises an error, which ends in the Error branch.
                dbResult = ExecuteReader(out reader, DatabaseType.MetaData, query.ToString(), operation);
                if (dbResult == UniLockDBResult.OK)
                    while (reader.Read())
                        if ((UInt32)reader.GetInt32(0) != dasGroupOid)
                        {
                            var name = new dbBaseTypeName();
                            name.OID = (UInt32)reader.GetInt32(0);
                            name.Navn = reader.GetString(1);
                            dasUsees.Add(name);
                        }
            }
            catch (Exception ex)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllOverUnderDAS  Exception  {0}", ex.Message);
            }
            finally
            {
                CloseReader(reader);
            }

            return dbResult;
        }

        /// <summary>
        ///     Henter en DAS_gruppes over og under DAS_grupper
        /// </summary>
        /// <param name="oid">DAS_gruppens OID</param>
        /// <param name="overDAS">Henter DAS_gruppens over DAS-grupper</param>
        /// <param name="underDAS">Henter DAS-gruppens under DAS-grupper</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadDASUsersDASGrupper(long oid, out List<dbBaseTypeName> overDAS, out List<dbBaseTypeName> underDAS)
        {
            // Both lists are created first so a rejected OID or a failed lookup still returns
            // empty lists.
            overDAS = new List<dbBaseTypeName>();
            underDAS = new List<dbBaseTypeName>();

            if (oid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDASUsersDASGrupper  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            List<dbBaseTypeName> results;
            // Ancestors are fetched first; if that fails, the method returns before looking for
            // descendants.
            var dbResult = LoadAllOverUnderDAS(oid, false, out results);
            if (dbResult != UniLockDBResult.OK)
                return dbResult;
            overDAS.AddRange(results);

            // If the descendant lookup fails, overDAS keeps its entries, underDAS stays empty and
            // the failing result is returned.
            dbResult = LoadAllOverUnderDAS(oid, true, out results);
            if (dbResult == UniLockDBResult.OK)
                underDAS.AddRange(results);

            return dbResult;
        }
        #endregion

        #region KPunktAlarmSetup

        /// <summary>
        ///     Gemmer AlarmOpsætning for Dørautomatopsætning eller Nødlukningsopsætning og DASGruppeoversigt
        /// </summary>
        /// <param name="alarmSetup">AlarmOpsætning der gemmes i DB</param>
        /// <param name="controlPointOid">Det KPunktobjekt der skal gemmes data for</param>
        /// <param name="oid">Gemt objekts OID værdi</param>
        /// <returns>OK/Error</returns>
        public UniLockDBResult SaveAlarmSetup(dbAlarmSetup alarmSetup, long controlPointOid, out Int64 oid)
        {
            // Stays Error unless every save that is attempted succeeds.
            UniLockDBResult dbResult = UniLockDBResult.Error;
            oid = 0;

            try
            {
                // When a control point is given, the alarm setup takes its OID so that
                // LoadAlarmSetupForKPunkt can find the base record by the control point's OID.
                if (controlPointOid != 0)
                    alarmSetup.OID = controlPointOid;

                //Gem selve AlarmSetup objektet
                var dbResult1 = SaveDomObject(alarmSetup, UniLockObjectType.AlarmSetup, out oid, replaceVersionInfo: false);
                // The OID returned by the save replaces the one set above, whatever the save
                // result.
                alarmSetup.OID = oid;
                var result = dbResult1 == UniLockDBResult.OK;
                if (!result)
                    SyvotoTrace.Tracer.TraceInformation("DataLayerManager::SaveAlarmSetup  Persist AlarmSetup");

                //Gem AlarmSetup i AlarmSetupOverKPunktSetup tabellen, hvis der er angivet et kontrolpunkt
                UniLockDBResult dbResult2 = UniLockDBResult.OK;
                // With control point OID 0 only the base record is saved, and dbResult2 stays OK.
                if (controlPointOid != 0)
                {
                    dbResult2 = SaveAlarmSetupForKPunkt(alarmSetup, controlPointOid);
                    // result stays true only if every save that was attempted succeeded.
                    result &= dbResult2 == UniLockDBResult.OK;
                }

                if (result)
                    dbResult = UniLockDBResult.OK;

                // Each failed step is traced separately. The {1:x8} format writes the OID as eight
                // hex digits, e.g. 255 becomes 000000ff.
                if (result != true)
                {
                    if (dbResult1 != UniLockDBResult.OK)
                    {
                        var message = string.Format("{0} - SaveResultFromEdit_AlarmSetup->SaveDOMObject(...) : EditAlarmSetup.OID={1:x8} ", "Fejl under persistering af objekt", alarmSetup.OID);
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  {0}", message);
                    }
                    if (dbResult2 != UniLockDBResult.OK)
                    {
                        var message = string.Format("{0} - SaveResultFromEdit_AlarmSetup->SaveAlarmSetupForKPunkt(...) : KPunktOID={1:x8}", "Fejl under persistering af objekt", controlPointOid);
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  {0}", message);
                    }
                }
            }
            catch (TransactionAbortedException ex)
            {
                // A transaction abort from System.Transactions is traced under its own label and
                // otherwise handled like any other exception.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  TransactionAbortedException  {0}", ex.Message);
            }
            catch (Exception ex)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  Exception  {0}", ex.Message);
            }

            return dbResult;
        }
        #endregion
    }
}
