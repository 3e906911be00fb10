/*
 * Reads and writes control-point ("KPunkt") data in an MSSQL database. It stores alarm setups,
 * looks up and moves the list entry that ties a control point to a location, records firmware
 * version details, and resolves a control point's OID from its ID number. Key validity is decided
 * by CheckKeyValid and CheckCurrentGyldighed; FindPersonsAccessInfoForKPunkt uses them after it
 * loads every validity period and every active key owner into in-memory lookups. Log search
 * settings are stored per program setup OID and search type, and a save replaces all of their
 * parameters. Queries are built from table names given by UTDatabase.TableNameFromType and run
 * through the base-class helpers; many methods turn an exception into an Error result that carries
 * the exception and writes a trace line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.GlobalConstants;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;

/*
* DataManipulatorMssql er subclass til DataManipulatorMssqlBase hvor de specialiserede funktioner bliver
* samlet. Klassen implementerer gennem DataManipulatorMssqlBase interfacet IDataManipulator.
*/
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        /// <summary>
        /// Works as an upsert keyed on KPunkt_OID. It counts the alarm setup rows for the control
        /// point, updates them when there is at least one, and otherwise inserts a new row. A zero
        /// OID returns Error before any query is run.
        /// </summary>
        private UniLockDBResult SaveAlarmSetupForKPunkt(dbAlarmSetup alarmSetup, long kpunktOID)
        {
            UniLockDBResult result;
            // Only the final write receives this text, so the trace for that write names the
            // control point.
            String traceInfo = String.Format("(SaveAlarmSetupForKPunkt - OID: {0}", kpunktOID);
            try
            {
                // Zero is treated as an unset OID for every control point method in this class
                // that checks it.
                if (kpunktOID == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetupForKPunkt  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }
                Object value;
                String query = string.Format("SELECT COUNT(*) FROM {0} WHERE KPunkt_OID={1}"
                                                    , UTDatabase.TableNameFromType(UniLockObjectType.DBAlarmSetup)
                                                    , kpunktOID);
                // Only the scalar is used here, and the status this call returns is not kept. In
                // SQL Server COUNT(*) yields an int, and the cast on the next line depends on
                // that.
                ExecuteScalar(out value, DatabaseType.MsSql, query);
                // A count above zero means a row already exists, so it is updated in place. This
                // keeps a second alarm setup row from being added for the same control point.
                if ((int)value > 0)
                {
                    //we got a match so a record exists
                    query = string.Format("UPDATE {0} SET {1} WHERE {2}={3}"
                                                , UTDatabase.TableNameFromType(UniLockObjectType.DBAlarmSetup)
                                                , ValuelistFromType(UniLockObjectType.DBAlarmSetup, alarmSetup, UpdateOrInsert.UPDATE)
                                                , "KPunkt_OID"
                                                , kpunktOID);
                }
                else
                {
                    //no match in database so insert a new record
                    alarmSetup.KPunkt_OID = kpunktOID;
                    // ValuelistFromType builds both the column list and the values from
                    // alarmSetup, so KPunkt_OID must be set on the object, as it is just above,
                    // before this format call runs.
                    query = string.Format("INSERT INTO {0} {1}"
                                                , UTDatabase.TableNameFromType(UniLockObjectType.DBAlarmSetup)
                                                , ValuelistFromType(UniLockObjectType.DBAlarmSetup, alarmSetup, UpdateOrInsert.INSERT));
                }
                int rowsAffected;
                // The method returns the status of this write alone; rowsAffected is not looked
                // at.
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, query, traceInfo);
            }
            catch (Exception e)
            {
                // The caught exception is attached to the Error result that is returned, so the
                // caller can inspect it, and its message is traced.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAlarmSetupForKPunkt  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// The location is found as the list that holds the control point: the query reads ListeID
        /// from the list row whose Element_OID is this control point. MoveKPunktToLokalitet writes
        /// the same relation. lokalitetOID stays 0 for a zero input, for a failed query and for a
        /// null scalar.
        /// </summary>
        public UniLockDBResult FindLokalitetsOIDForKPunkt(long kpunktOID, out long lokalitetOID)
        {
            UniLockDBResult result;
            String traceInfo = String.Format("(FindLokalitetsOID - OID: {0}", kpunktOID);
            // This is assigned before the try so the out parameter has a value on every return
            // path, including the early return and the catch.
            lokalitetOID = 0;
            try
            {
                if (kpunktOID == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::FindLokalitetsOIDForKPunkt  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }
                Object value;
                String query = String.Format("SELECT {0}.ListeID FROM {0} WHERE {0}.Element_OID = {1}"
                                                    , UTDatabase.TableNameFromType(UniLockObjectType.DBListe)
                                                    , kpunktOID);
                result = ExecuteScalar(out value, DatabaseType.MsSql, query, traceInfo);
                if (result == UniLockDBResult.OK && value != null)
                {
                    // The scalar is unboxed as int, so the column must be an int. It is then
                    // widened to the long out value; a ListeID of 42 gives lokalitetOID 42.
                    lokalitetOID = (uint)(int)value;
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::FindLokalitetsOIDForKPunkt  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Validity periods count only when the license grants Gyldighedstyper; without that right
        /// every key is valid. With the right, only the At mode checks the periods, and every other
        /// mode returns true. For example, At with one period that covers the current time gives
        /// true, and At with only past periods gives false.
        /// </summary>
        public bool CheckKeyValid(ValidityValues validityControl, List<dbGyldighedsPeriode> validityPeriods)
        {
            bool isKeyValid;
            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Gyldighedstyper))
            {
                isKeyValid = true;
            }
            else if (validityControl == ValidityValues.At)
            {
                isKeyValid = CheckCurrentGyldighed(validityPeriods);
            }
            else
            {
                isKeyValid = true;
            }
            return isKeyValid;
        }


        /// <summary>
        /// Returns true when any period contains the current local time, with both ends inclusive.
        /// A period from 08:00 to 17:00 that is checked at exactly 17:00 counts as valid. A null
        /// list is accepted, but an empty list gives false because the loop never sets the flag.
        /// </summary>
        public bool CheckCurrentGyldighed(List<dbGyldighedsPeriode> validityPeriods)
        {
            // The time is read once so that every period is compared with the same instant.
            DateTime now = DateTime.Now;
            bool isKeyValid = false;
            if (validityPeriods == null)
            {
                isKeyValid = true; // If empty then accept key. Or we wouldn't be able to make programmed keys with the "A la Carte" type
            }
            else
            {
                foreach (dbGyldighedsPeriode dbGyldighed in validityPeriods)
                {
                    if (dbGyldighed.FromDateTime <= now && now <= dbGyldighed.ToDateTime)
                    {
                        isKeyValid = true;
                        break;
                    }
                }
            }
            return isKeyValid;
        }


        /// <summary>
        /// Counts the person OIDs in the join of persons, their access profile rows for this
        /// control point, and their key rows marked Aktiv. The count is not DISTINCT, so a person
        /// with two active keys counts twice. A zero OID returns Error with a count of 0.
        /// </summary>
        public UniLockDBResult GetPersonsWithActiveKeyAndAccessToControlpoint(long controlPointOid, out int personsWithAccess)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            personsWithAccess = 0;
            try
            {
                if (controlPointOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::GetPersonsWithActiveKeyAndAccessToControlpoint  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }
                String query = string.Format("SELECT Count({0}.OID) " +
                                            "FROM {0} INNER JOIN {1} ON {0}.OID = {1}.Person_OID INNER JOIN {2} ON {0}.OID = {2}.NoegleEjer_OID " +
                                            "WHERE {1}.KPunkt_OID = {3} AND {2}.Aktiv = 'True'"
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBPerson)
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBAdgangsProfil)
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBNoegle)
                                            , controlPointOid);
                Object value;
                ExecuteScalar(out value, DatabaseType.MsSql, query);
                // Only an int scalar updates the count. Any other value leaves it at 0 and the
                // result stays OK, because the status returned by ExecuteScalar is not used.
                if (value is int)
                    personsWithAccess = (int)value;
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::GetPersonsWithActiveKeyAndAccessToControlpoint  Exception  {0}", e.Message);
            }
            return result;
        }


        public UniLockDBResult LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons, ref List<PersonAccess> personAccess, ref List<KeyAccess> keyAccess)
        {
            numberOfPersons = 0;
            return UniLockDBResult.OK;

        }


        /// <summary>
        /// Adds data to the caller's already filled list instead of querying persons.
        /// controlPointOid is only checked for zero and used in trace text. The method loads
        /// timetable names, all validity periods grouped by person, and all owners of active keys.
        /// It then sets Timetable_Name, KeyActive and KeyValid on each entry. A null list throws on
        /// the Count read, and the outer catch turns that into Error.
        /// </summary>
        public UniLockDBResult FindPersonsAccessInfoForKPunkt(long controlPointOid, bool limitOnPersons, out int personsAccessInfoCount, ref List<dbPersonsAccessInfo> personsAccessInfo)
        {
            String traceInfo = String.Format("(FindPersonsAccessInfoForKPunkt - OID: {0}", controlPointOid);
            UniLockDBResult result;
            DbDataReader reader = null;
            Dictionary<long, List<dbGyldighedsPeriode>> validityDictionary = new Dictionary<long, List<dbGyldighedsPeriode>>();
            personsAccessInfoCount = 0;
            try
            {
                if (controlPointOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::FindPersonsAccessInfoForKPunkt  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }
                // The count is the size of the list as it was passed in. It is set before the
                // limit check, so the caller still learns the size when the list is dropped.
                personsAccessInfoCount = personsAccessInfo.Count;
                // When limiting is on and there are more than 500 entries, the caller's list
                // reference is set to null through ref and OK is returned. For example, 501
                // entries give a null list with a count of 501, while exactly 500 entries are
                // still processed.
                if (limitOnPersons && personsAccessInfoCount > 500)
                {
                    personsAccessInfo = null;
                    return UniLockDBResult.OK;
                }

                Dictionary<long, string> timetableDictionary = new Dictionary<long, string>();
                // Maps timetable OID to name for the lookup in the loop below.
                InitializeTimetableArray(ref timetableDictionary);
                //læs gyldighedsperioder i DBGyldighedsperiode (Fromdate og todate) ind i Array for hver person
                String query = string.Format("SELECT * FROM {0}"
                                                    , UTDatabase.TableNameFromType(UniLockObjectType.DBGyldighedsPeriode));
                try
                {
                    // Reads the whole validity period table, not only the rows for this control
                    // point. The columns are read by position: 0 is the person OID, 1 is the start
                    // and 2 is the end.
                    result = ExecuteReader(out reader, DatabaseType.MsSql, query, traceInfo);
                    if (result == UniLockDBResult.OK)
                    {
                        while (reader.Read())
                        {
                            uint personOid = (uint)reader.GetInt32(0);
                            // An existing list is reused, so several periods for the same person
                            // collect under one key. Two rows for person 7 give a list of two
                            // periods under key 7.
                            List<dbGyldighedsPeriode> validity = validityDictionary.ContainsKey(personOid) ? validityDictionary[personOid] : new List<dbGyldighedsPeriode>();
                            dbGyldighedsPeriode dbValidity = new dbGyldighedsPeriode
                            {
                                FromDateTime = reader.GetSafeSQLDateTime(1),
                                ToDateTime = reader.GetSafeSQLDateTime(2, true)
                            };
                            validity.Add(dbValidity);
                            validityDictionary[personOid] = validity;
                        }
                    }
                }
                finally
                {
                    // Closed in a finally block so the reader is released even when reading
                    // throws, and before the same variable is reused for the key query.
                    CloseReader(reader);
                }

                //læs alle aktive nøgler
                HashSet<long> activeKeys = new HashSet<long>();
                // Only the owners of active keys are read. The HashSet keeps a person with several
                // active keys in it only once.
                query = string.Format("SELECT NoegleEjer_OID FROM {0} WHERE Aktiv='true'"
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBNoegle));
                try
                {
                    result = ExecuteReader(out reader, DatabaseType.MsSql, query, traceInfo);
                    if (result == UniLockDBResult.OK)
                    {
                        while (reader.Read())
                        {
                            uint personOid = (uint)reader.GetInt32(0);
                            activeKeys.Add(personOid);
                        }
                    }
                }
                finally
                {
                    CloseReader(reader);
                }
                // The enrichment is gated on the status of the key query, and that status is also
                // the method's result unless an exception occurs.
                if (result == UniLockDBResult.OK)
                {
                    foreach (dbPersonsAccessInfo accessInfo in personsAccessInfo)
                    {
                        // TryGetValue writes directly into the entry's field. When the timetable
                        // OID is unknown, the placeholder text replaces the default value it
                        // leaves there.
                        if (!timetableDictionary.TryGetValue(accessInfo.Timetable_OID, out accessInfo.Timetable_Name))
                        {
                            accessInfo.Timetable_Name = "<Ukendt tidstabel>";
                        }
                        accessInfo.KeyActive = activeKeys.Contains(accessInfo.Person_OID);
                        // Abs is always valid, False is always invalid, and At depends on the
                        // periods. Any other value leaves KeyValid as the caller set it.
                        if (accessInfo.ValidityControl == ValidityValues.Abs) //Absolute time
                        {
                            accessInfo.KeyValid = true;
                        }
                        else if (accessInfo.ValidityControl == ValidityValues.False) //No validity
                        {
                            accessInfo.KeyValid = false;
                        }
                        else if (accessInfo.ValidityControl == ValidityValues.At) //At(Determined by a temporary valid period) 
                        {
                            // Under At, a person with no period rows is invalid. This differs from
                            // CheckCurrentGyldighed, which accepts a null list, although
                            // CheckKeyValid still returns true when the license lacks
                            // Gyldighedstyper.
                            if (validityDictionary.ContainsKey(accessInfo.Person_OID))
                            {
                                // Temporary time restricted key, determined by validity period valid from and to date
                                List<dbGyldighedsPeriode> v = validityDictionary[accessInfo.Person_OID];
                                accessInfo.KeyValid = CheckKeyValid(accessInfo.ValidityControl, v);
                            }
                            else
                            {
                                accessInfo.KeyValid = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::FindPersonsAccessInfoForKPunkt  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Deletes every list row whose Element_OID is the control point, then saves one new entry
        /// that pairs the new location with it. After a successful call FindLokalitetsOIDForKPunkt
        /// returns newLokalitetOid. The delete must run first, or it would remove the new entry
        /// too; its return value is not used, and the result is that of the save.
        /// </summary>
        public UniLockDBResult MoveKPunktToLokalitet(long kpunktOID, long newLokalitetOid)
        {
            UniLockDBResult result;
            try
            {
                DeleteBaseTypeObjects(UniLockObjectType.DBListe, "Element_OID", kpunktOID);
                result = SaveListElement(new dbListe(newLokalitetOid, kpunktOID));
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::MoveKPunktToLokalitet  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Loads the control point, overwrites its four LS10 fields and saves it again. When the
        /// load fails, or the loaded object is not a dbKPunkt, the load status is returned and
        /// nothing is written.
        /// </summary>
        public UniLockDBResult SaveKPunktVersionInfo(long oid, ushort softwareNumber, byte version, DateTime revision, byte palVersion)
        {
            UniLockDBResult result;
            try
            {
                dbBaseTypeDOM bt;
                result = LoadDomObject(out bt, oid, UniLockObjectType.DBKPunkt);
                if (result == UniLockDBResult.OK && bt is dbKPunkt)
                {
                    dbKPunkt cp = bt as dbKPunkt;
                    cp.LS10SoftwareNr = softwareNumber;
                    cp.LS10Version = version;
                    cp.LS10Revision = revision;
                    cp.LS10PalVersion = palVersion;
                    // When bit 128 of palVersion is set, both the key table size and the reserved
                    // key count become 65000; otherwise they keep their stored values. For
                    // example, 0x85 sets them, and 0x05 leaves them unchanged.
                    if ((palVersion & 128) != 0) //if KPB ID our command table is large
                        cp.NoegleTabelStoerrelse = cp.AntalNoeglerReserveret = 65000;
                    long foundOid;  //throw away
                    // The OID that the save reports back is not used.
                    result = SaveDomObject(cp, UniLockObjectType.DBKPunkt, out foundOid, false);
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveKPunktVersionInfo  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Finds the control point's OID from its IDNummer and takes the first matching row. When
        /// no row matches, it falls back to controlPoint.OID if that is not zero. For example,
        /// IDNummer 17 with no row and controlPoint.OID 5 gives 5 and OK. A null control point or
        /// an IDNummer of 0 returns Error with OID 0.
        /// </summary>
        public UniLockDBResult FindKPunktFromLID(dbKPunkt controlPoint, out long controlPointOid)
        {
            controlPointOid = 0;
            UniLockDBResult result;
            DbDataReader reader = null;
            try
            {
                if (controlPoint == null || controlPoint.IDNummer == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  {0}  LID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }
                string traceInfo = String.Format("(FindKPunktFromLID - LID: {0}", controlPoint.IDNummer);
                String query = string.Format("SELECT OID FROM {0} WHERE IDNummer={1}"
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBKPunkt)
                                            , controlPoint.IDNummer);
                try
                {
                    result = ExecuteReader(out reader, DatabaseType.MsSql, query, traceInfo);
                    // If the resultset contains at least one row
                    if (result == UniLockDBResult.OK && reader.Read())
                    {
                        // The column is read as int, passed through uint and widened to the long
                        // out value.
                        controlPointOid = (uint)reader.GetInt32(0);
                    }
                }
                catch (Exception e)
                {
                    result = UniLockDBResult.Error;
                    result.Exception = e;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  Exception  {0}", e.Message);
                }
                finally
                {
                    // This finally block also runs after the inner catch, so the reader is always
                    // closed. The fallback below can then fill the OID even when the result is
                    // Error.
                    CloseReader(reader);
                    // If the control point isn't known in the database the OID is 0, by checking that both the LID and OID are != 0 
                    // we can be sure that the LID isn't missing, as well as that the control point is known in the database 
                    if (controlPointOid == 0 && controlPoint.OID != 0)
                    {
                        controlPointOid = controlPoint.OID;
                    }
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Collects the OID and Navn of every area that has a boundary row referencing this control
        /// point, into a new dictionary filled by the base class loader.
        /// </summary>
        public UniLockDBResult LoadAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint)
        {
            string areaTableName = UTDatabase.TableNameFromType(UniLockObjectType.DBOmraade);
            string boundaryTableName = UTDatabase.TableNameFromType(UniLockObjectType.DBAreaBoundary);
            string queryString = string.Format("SELECT {0}.OID, {0}.Navn FROM {0} INNER JOIN AreaBoundary on {0}.OID = {1}.Area_OID WHERE {1}.KPunkt_OID = {2}", areaTableName, boundaryTableName, controlPointOid);
            areasUsingControlPoint = new dbOIDDictionary();

            return base.LoadDictionaryFromDatabase(areasUsingControlPoint, queryString);
        }


        /// <summary>
        /// Sets HentNoegleKodeFraKPunkt_OID to the given control point. The update has no WHERE
        /// clause, so every settings row is changed, and LoadIndstillingsOmgivelse reads the first
        /// one. No zero check is made on kpunktOID.
        /// </summary>
        public UniLockDBResult ChangeKeycodeKPunkt(long kpunktOID)
        {
            // Starts as Error, so the method returns Error unless the update reaches the point
            // where its status is assigned.
            UniLockDBResult result = UniLockDBResult.Error;
            string traceInfo = string.Format("(RemoveKPunktFromIndstillingsOmgivelse - OID: {0}", kpunktOID);
            try
            {
                try
                {
                    //save new reference - Always update since there should already be a record when changing keycode
                    string query = string.Format("UPDATE {0} SET HentNoegleKodeFraKPunkt_OID={1}"
                                            , UTDatabase.TableNameFromType(UniLockObjectType.DBIndstillingsOmgivelse)
                                            , kpunktOID);
                    int rowsAffected;
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, query, traceInfo);
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::ChangeKeycodeKPunkt  Exception  {0}", e.Message);
            }
            return result;
        }

        /// <summary>
        /// Loads every settings object and hands back the first one. The out value is null when
        /// there are none or when the first is not a dbIndstillingsOmgivelse. The load status is
        /// returned unchanged.
        /// </summary>
        public UniLockDBResult LoadIndstillingsOmgivelse(out dbIndstillingsOmgivelse indstillingsOmgivelse)
        {
            indstillingsOmgivelse = null;
            List<dbBaseTypeDOM> indstillingsOmgivelseList;
            UniLockDBResult result = LoadAllDomObjects(out indstillingsOmgivelseList, UniLockObjectType.DBIndstillingsOmgivelse);
            // The null-conditional makes a null list compare as false, so a null list also gives a
            // null out value.
            if (indstillingsOmgivelseList?.Count > 0)
            {
                indstillingsOmgivelse = indstillingsOmgivelseList[0] as dbIndstillingsOmgivelse;
            }

            return result;
        }

        /// <summary>
        /// Returns EmptyResultSet with an empty list, and leaves logSearch unchanged, when
        /// LoadProgramSetupOid reports no program setup. Otherwise it finds the log search row by
        /// program setup OID and type, replaces the caller's object with the stored row when one
        /// exists, and then loads that search's parameters by LogSearchOid.
        /// </summary>
        public UniLockDBResult LoadLogSearchParameters(ref dbLogSoegning logSearch, out List<dbLogSoegeParameter> logSearchParameters, dbProgramSetup programSetup)
        {
            UniLockDBResult result = UniLockDBResult.EmptyResultSet;
            logSearchParameters = new List<dbLogSoegeParameter>();
            if (LoadProgramSetupOid(programSetup))
            {
                UniLockObjectType uniLockObjectType = UniLockObjectType.DBLogSoegning;
                // The caller's object is given the program setup OID before the query, because the
                // query reads it from there.
                logSearch.ProgramSetupOid = programSetup.OID;
                string sql = string.Format("SELECT * FROM {0} WHERE ProgramSetupOID={1} AND Type={2}"
                                                , UTDatabase.TableNameFromType(uniLockObjectType)
                                                , logSearch.ProgramSetupOid
                                                , (int)logSearch.Type);
                List<dbBaseType> baseTypes;
                result = ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.MsSql, uniLockObjectType, sql);
                if (result.IsOk && baseTypes.Count > 0 && baseTypes[0] is dbLogSoegning)
                {
                    // The caller's reference is replaced, so from here every field, including the
                    // OID used in the next query, comes from the stored row.
                    logSearch = baseTypes[0] as dbLogSoegning;
                    result = UniLockDBResult.OK;
                }
                if (result.IsOk)
                {
                    uniLockObjectType = UniLockObjectType.DBLogSoegeParameter;
                    sql = string.Format("SELECT * FROM {0} WHERE LogsoegningOID={1}"
                                            , UTDatabase.TableNameFromType(uniLockObjectType)
                                            , logSearch.LogSearchOid);
                    result = ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.MsSql, uniLockObjectType, sql);
                    if (result.IsOk)
                    {
                        foreach (dbBaseType baseType in baseTypes)
                        {
                            // The type check skips any created object that is not a search
                            // parameter.
                            if (baseType is dbLogSoegeParameter)
                            {
                                dbLogSoegeParameter logSearchParameter = baseType as dbLogSoegeParameter;
                                logSearchParameters.Add(logSearchParameter);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the program setup first to get its OID, and returns Error with nothing else
        /// written if that fails. The log search row is then stored per program setup OID and type:
        /// an existing row keeps its OID and only Navn is updated, while a new row gets its OID
        /// from GetNextOid and is inserted. Last, the stored parameters are replaced by the list
        /// that was passed in.
        /// </summary>
        public UniLockDBResult SaveLogSearchParameters(dbProgramSetup programSetup, dbLogSoegning logSearch, List<dbLogSoegeParameter> logSearchParameters)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            try
            {
                long programSetupOid;
                if (SaveProgramSetup(out programSetupOid, programSetup).IsOk)
                {
                    logSearch.ProgramSetupOid = programSetupOid;
                    UniLockObjectType uniLockObjectType = UniLockObjectType.DBLogSoegning;
                    string traceInfo = string.Format("SaveLogSearchParameters - Name:{0}, ProgramSetupOID: {1}, Type:{2}", logSearch.Navn, logSearch.ProgramSetupOid, logSearch.Type);
                    bool objectExist;
                    result = SpecializedObjectExist(logSearch, uniLockObjectType, out objectExist);
                    if (result.IsOk)
                    {
                        string sql;
                        int rowsAffected;
                        if (objectExist)
                        {
                            sql = string.Format("SELECT * FROM {0} WHERE ProgramSetupOID={1} AND Type={2}"
                                                    , UTDatabase.TableNameFromType(uniLockObjectType)
                                                    , logSearch.ProgramSetupOid
                                                    , (int)logSearch.Type);
                            List<dbBaseType> baseTypes;
                            result = ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.MsSql, uniLockObjectType, sql, traceInfo);
                            if (result.IsOk)
                            {
                                if (baseTypes.Count > 0)
                                {
                                    dbLogSoegning existingLogSearch = baseTypes[0] as dbLogSoegning;
                                    if (existingLogSearch != null)
                                    {
                                        logSearch.LogSearchOid = existingLogSearch.LogSearchOid;
                                    }
                                }
                                // Single quotes are doubled for the SQL literal, so a name of it's
                                // becomes 'it''s'. A null Navn is formatted as an empty string.
                                sql = string.Format("UPDATE {0} SET Navn='{1}' WHERE OID={2}"
                                                        , UTDatabase.TableNameFromType(uniLockObjectType)
                                                        , logSearch.Navn?.Replace("'", "''")
                                                        , logSearch.LogSearchOid);
                                result = ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, sql, traceInfo);
                            }
                        }
                        else
                        {
                            long oid;
                            // When no OID can be allocated, nothing is inserted and the result
                            // keeps the status of the existence check.
                            if (GetNextOid(out oid, uniLockObjectType).IsOk)
                            {
                                logSearch.LogSearchOid = oid;
                                sql = string.Format("INSERT INTO {0} {1}"
                                                        , UTDatabase.TableNameFromType(uniLockObjectType)
                                                        , ValuelistFromType(uniLockObjectType, logSearch, UpdateOrInsert.INSERT));
                                result = ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, sql, traceInfo);
                            }
                        }
                        // Parameters are written only once a log search OID is known. The delete
                        // and then the inserts make the stored set equal to the list passed in;
                        // for example, three stored and two passed leaves two. The delete's status
                        // is ignored.
                        if (logSearch.LogSearchOid != 0)
                        {
                            uniLockObjectType = UniLockObjectType.DBLogSoegeParameter;
                            sql = string.Format("DELETE FROM {0} WHERE LogsoegningOID={1}"
                                                    , UTDatabase.TableNameFromType(uniLockObjectType)
                                                    , logSearch.LogSearchOid);
                            ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, sql, traceInfo);
                            foreach (dbLogSoegeParameter logSearchParameter in logSearchParameters)
                            {
                                logSearchParameter.LogSearchOid = logSearch.LogSearchOid;
                                sql = string.Format("INSERT INTO {0} {1}"
                                                        , UTDatabase.TableNameFromType(uniLockObjectType)
                                                        , ValuelistFromType(UniLockObjectType.DBLogSoegeParameter, logSearchParameter, UpdateOrInsert.INSERT));
                                // The format {0:x8} writes the OID as eight hexadecimal digits, so
                                // 255 becomes 000000ff.
                                traceInfo = string.Format("Save log search params, LogSoegning_OID={0:x8} ", logSearchParameter.LogSearchOid);
                                result = ExecuteNonQuery(out rowsAffected, DatabaseType.MsSql, sql, traceInfo);
                                if (!result.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the other catches, this one does not reassign the status. It stays Error
                // if the throw came before any step set it; otherwise it is the status of the last
                // completed step, with the exception attached.
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLogSearchParameters  Exception  {0}", e.Message);
            }
            return result;
        }


        /// <summary>
        /// Hands the lookup to the person manipulator: the persons that use timetable oid are
        /// returned in the dictionary.
        /// </summary>
        public UniLockDBResult LoadTidsTabelUsers_Personer(out dbOIDDictionary tidstabelUsedByOIDDictionaryPersoner, long oid)
        {
            return m_PersonManipulator.LoadPersonsUsingTimeTable(oid, out tidstabelUsedByOIDDictionaryPersoner);
        }


        /// <summary>
        /// Hands the lookup to the group manipulator: the person groups that use timetable oid are
        /// returned in the dictionary.
        /// </summary>
        public UniLockDBResult LoadTidsTabelUsers_PersonGrupper(out dbOIDDictionary tidstabelUsedByOIDDictionaryPersonGrupper, long oid)
        {
            return m_GroupManipulator.LoadGroupsUsingTimeTable(oid, out tidstabelUsedByOIDDictionaryPersonGrupper);
        }
    }
}
