/*
 * Reads and writes the DAS alarm setup of a KPunkt, and answers related lookups, all against MSSQL
 * through the base class's ExecuteReader, ExecuteScalar and ExecuteNonQuery helpers. An alarm
 * setup is kept in two places: a DOM object of type KPunktDefaultDASSetup stored under the KPunkt
 * OID, and a row in the KPunktDASSetup table keyed by KPunkt_OID. Loading merges the row onto the
 * DOM object, and saving writes the DOM object first and then the row. Other methods list the
 * KPunkter and DASGruppe rows tied to a DAS group, count or annotate persons with access to a
 * KPunkt, store firmware version data through the Controlpoint manipulator, and map an IDNummer to
 * a KPunkt OID. Most methods catch exceptions and return UniLockDBResult.Error with the exception
 * attached and a trace line, and each reader is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using Z.EntityFramework.Plus;
using System.Transactions;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using ADC = Syvoto.UniLock.Common.Types.DataContracts.DAO;
using UTD = Syvoto.UniLock.Common.CommonClassLib.UTDatabase;
using UTN = Syvoto.SharedLibrary.Tracing.SyvotoTrace;
using ULV = Syvoto.UniLock.Common.Types.DataContracts.Enums.UpdateOrInsert;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods;
using Syvoto.UniLock.Common.Interfaces;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        #region DAS properties
        /// <summary>
        /// Builds the effective alarm setup for one KPunkt by reading its KPunktDASSetup row and
        /// then laying that row over the KPunktDefaultDASSetup DOM object loaded under the same
        /// OID. The out value starts as an empty dbAlarmSetup, so the caller never receives null.
        /// If the query succeeds but finds no row, the empty setup is returned with OK. If the DOM
        /// load fails, the empty setup is returned with the DOM load's result. There is no catch
        /// block here, so exceptions from row mapping or casts reach the caller after the reader is
        /// closed.
        /// </summary>
        public UniLockDBResult LoadAlarmSetupForKPunkt(long controlPointOid, out dbAlarmSetup alarmSetup)
        {
            string loggedOnPerson = string.Format("(LoadAlarmSetupForKPunkt - OID: {0}", controlPointOid);

            UniLockDBResult result;

            string queryText = String.Format("SELECT * FROM {0} WHERE KPunkt_OID = {1}", UTD.TableNameFromType(UniLockObjectType.KPunktDASSetup), controlPointOid);
            DbDataReader reader = null;

            alarmSetup = new dbAlarmSetup();

            try
            {
                result = ExecuteReader(out reader, DatabaseType.Mssql, queryText, loggedOnPerson);

                // Read is only called when ExecuteReader reported OK, and only the first row is
                // used.
                if (result == UniLockDBResult.OK && (reader.Read() == true))
                {
                    dbBaseType alarmSetupTmp;
                    CreateObjectFromRow(out alarmSetupTmp, reader, UniLockObjectType.KPunktDASSetup);

                    dbAlarmSetup baseAlarmSetup = (dbAlarmSetup)alarmSetupTmp;

                    dbBaseTypeDOM alarmSetupTmp2;
                    // The DOM object is looked up by the KPunkt OID because SaveAlarmSetup sets
                    // the setup's OID to that value before calling SaveDomObject.
                    result = LoadDomObject(out alarmSetupTmp2, controlPointOid, UniLockObjectType.KPunktDefaultDASSetup);

                    if (result == UniLockDBResult.OK)
                    {
                        // The DOM default is passed first, so the fields listed in the merge come
                        // from the table row and every other field keeps the DOM object's value.
                        alarmSetup = MergeAlarmSetupWithKPunktAlarmSetup((dbAlarmSetup) alarmSetupTmp2, baseAlarmSetup);
                    }
                }
            }
            finally
            {
                CloseReader(reader);
            }

            return result;
        }

        /// <summary>
        /// Returns the first argument after overwriting the fields listed below with the values
        /// from kpunktAlarmSetup; no new object is created, so the caller's alarmSetup instance is
        /// changed. A null argument makes the other argument the result, and two nulls give null. A
        /// field stored in the KPunktDASSetup row has no effect on a loaded setup unless it is also
        /// copied here.
        /// </summary>
        public dbAlarmSetup MergeAlarmSetupWithKPunktAlarmSetup(dbAlarmSetup alarmSetup, dbAlarmSetup kpunktAlarmSetup)
        {
            if(alarmSetup == null && kpunktAlarmSetup == null) { return null; }

            if(alarmSetup == null) { return kpunktAlarmSetup; }

            if(kpunktAlarmSetup == null) { return alarmSetup; }

            // Everything from here to GulLysdiodeStatus is taken from the table row. This covers
            // the inputs, outputs, delays, DASType and the DASGruppe_OID link.
            alarmSetup.UdlaeserFunktion = kpunktAlarmSetup.UdlaeserFunktion;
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

            alarmSetup.DASType = kpunktAlarmSetup.DASType;
            alarmSetup.DASGruppe_OID = kpunktAlarmSetup.DASGruppe_OID;

            alarmSetup.GulLysdiodeStatus = kpunktAlarmSetup.GulLysdiodeStatus;

            return alarmSetup;
        }


        /// <summary>
        /// Lists the id and name of each KPunkt whose KPunktDASSetup row points at the given DAS
        /// group with DASType = 2. DISTINCT removes duplicate KPunkter, and the result is sorted by
        /// Navn. An OID of 0 is rejected with Error before any query runs. The out list is created
        /// first, so it is empty rather than null on any failure.
        /// </summary>
        public UniLockDBResult LoadDASUsersKPunkter(out List<dbBaseTypeName> dasUsedByKPunkter, long dasGroupOid)
        {
            string LoggedOnPerson = String.Format("(LoadDASUsers_DASGrupper - OID: {0}", dasGroupOid);

            UniLockDBResult Result;

            DbDataReader Reader = null;

            dasUsedByKPunkter = new List<dbBaseTypeName>();

            if (dasGroupOid == 0)
            {
                UTN.Tracer.TraceError("DataLayerManager::LoadDASUsersKPunkter  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string QueryText = String.Format(
                    "SELECT DISTINCT {0}.OID,{0}.Navn " +
                    "FROM {0} INNER JOIN {1} ON {0}.OID={1}.KPunkt_OID " +
                    "WHERE ({1}.DASGruppe_OID={2} AND {1}.DASType=2) " +
                    "ORDER BY {0}.Navn",
                    UTD.TableNameFromType(UniLockObjectType.KPunkt),
                    UTD.TableNameFromType(UniLockObjectType.KPunktDASSetup),
                    dasGroupOid);
            try
            {
                Result = ExecuteReader(out Reader, DatabaseType.Mssql, QueryText, LoggedOnPerson);

                if (Result == UniLockDBResult.OK)
                {
                    while (Reader.Read() == true)
                    {
                        dbBaseTypeName element = new dbBaseTypeName();

                        // Starts from zero and null so that a column containing NULL leaves its
                        // marker value, and the check below can then drop the row.
                        element.OID = 0;
                        element.ObjectName = null;

                        if (Reader.IsDBNull(0) == false)
                        {
                            element.OID = (uint)Reader.GetInt32(0);
                        }

                        if (Reader.IsDBNull(1) == false)
                        {
                            element.ObjectName = Reader.GetString(1);
                        }

                        // Rows with a NULL or zero OID, or a NULL name, are skipped instead of
                        // being returned half filled.
                        if (element.OID != 0 && element.ObjectName != null)
                        {
                            dasUsedByKPunkter.Add(element);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Result = UniLockDBResult.Error;
                Result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::LoadDASUsersKPunkter  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(Reader);
            }

            return Result;
        }

        /// <summary>
        /// Collects every DASGruppe above or below the given group by using a recursive CTE that
        /// follows OverDAS_OID. The anchor row is the group itself. With underDAS true, each step
        /// adds the rows whose OverDAS_OID equals an OID already found (children). With underDAS
        /// false, each step adds the row whose OID equals a found row's OverDAS_OID (parents). For
        /// a chain where C.OverDAS_OID is B and B.OverDAS_OID is A, starting at B gives A for false
        /// and C for true. This method has no zero check on the OID, unlike its caller.
        /// </summary>
        public UniLockDBResult LoadAllOverUnderDAS( long dasGroupOid, bool underDAS,
                                                    out List<dbBaseTypeName> dasUsees)
        {
            dasUsees = new List<dbBaseTypeName>();

            UniLockDBResult Result;

            DbDataReader Reader = null;

            try
            {
                string LoggedOnPerson = String.Format("(LoadOverDAS - OID: {0}", dasGroupOid);

                var QueryText = new StringBuilder();

                QueryText.Append("with cte as ( ");
                QueryText.AppendFormat("SELECT OID, OverDAS_OID, Navn FROM DASGruppe WHERE OID={0} ", dasGroupOid);
                QueryText.AppendLine("UNION ALL ");
                QueryText.AppendLine("SELECT DASGruppe.OID, DASGruppe.OverDAS_OID, DASGruppe.Navn ");
                QueryText.AppendLine("FROM DASGruppe INNER JOIN cte ");
                // This clause is the only difference between the two directions: it decides
                // whether the join walks down to children or up to the parent.
                if (underDAS)
                {
                    QueryText.AppendLine("ON DASGruppe.OverDAS_OID=cte.OID) ");
                }
                else
                {
                    QueryText.AppendLine("ON DASGruppe.OID=cte.OverDAS_OID) ");
                }
                QueryText.AppendLine("SELECT OID, Navn FROM cte");

                Result = ExecuteReader(out Reader, DatabaseType.Mssql, QueryText.ToString(), LoggedOnPerson);

                if (Result == UniLockDBResult.OK)
                {
                    while (Reader.Read() == true)
                    {
                        // The anchor row is always in the CTE output, so it is filtered out here
                        // to leave only other groups.
                        if ((uint)Reader.GetInt32(0) != dasGroupOid) // Exclude self
                        {
                            dbBaseTypeName element = new dbBaseTypeName();

                            element.OID = (uint)Reader.GetInt32(0);
                            element.ObjectName = Reader.GetString(1);
                            dasUsees.Add(element);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Result = UniLockDBResult.Error;
                Result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::LoadAllOverUnderDAS  Exception  {0}", e.Message);
            }
            finally
            {
                CloseReader(Reader);
            }

            return Result;
        }

        /// <summary>
        /// Fills both directions for one DAS group through two LoadAllOverUnderDAS calls. Both out
        /// lists are created up front and are never null. An OID of 0 returns Error with both lists
        /// empty.
        /// </summary>
        public UniLockDBResult LoadDASUsersDASGrupper(long oid, 
                                                      out List<dbBaseTypeName> overDAS, 
                                                      out List<dbBaseTypeName> underDAS)
        {
            overDAS = new List<dbBaseTypeName>();
            underDAS = new List<dbBaseTypeName>();

            if (oid == 0)
            {
                UTN.Tracer.TraceError("DataLayerManager::LoadDASUsersDASGrupper  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            List<dbBaseTypeName> tmpList;
            UniLockDBResult result = LoadAllOverUnderDAS(oid, false, out tmpList);

            // If the upward walk fails, the method returns before the downward walk, leaving both
            // lists empty.
            if (result != UniLockDBResult.OK)
            {
                return result;
            }

            overDAS.AddRange(tmpList);

            // If only the downward walk fails, overDAS stays filled while underDAS stays empty,
            // and the error result is returned.
            result = LoadAllOverUnderDAS(oid, true, out tmpList);

            if (result == UniLockDBResult.OK)
            {
                underDAS.AddRange(tmpList);
            }

            return result;
        }

        /// <summary>
        /// Saves an alarm setup in two steps. First the KPunktDefaultDASSetup DOM object is saved,
        /// and its OID is returned through oid. Then, only when controlPointOid is non-zero, the
        /// KPunktDASSetup row is written. The second step runs even if the first failed. The result
        /// is OK only when every step that ran succeeded. The passed object is changed: its OID is
        /// reassigned, and TilbagemeldingAktiv may be cleared.
        /// </summary>
        public UniLockDBResult SaveAlarmSetup(dbAlarmSetup alarmSetup,
                                              long controlPointOid,
                                              out long oid)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            // Starts as OK so that, when controlPointOid is 0 and no row is written, only the DOM
            // save decides success.
            UniLockDBResult result2 = UniLockDBResult.OK;

            bool success = true;

            oid = 0;

            try
            {
                if (controlPointOid != 0)
                {
                    // Sets the setup's OID to the KPunkt OID, so SaveDomObject receives the same
                    // key that LoadAlarmSetupForKPunkt later passes to LoadDomObject.
                    alarmSetup.OID = controlPointOid;
                }

                //  Hack to prevent alarm setup indicating output when DAS is turned off output option
                if (alarmSetup.DASType == DASType.DAS_NONE && !alarmSetup.TilbagemeldingIndgangAktiv)
                {
                    // Turn off outputs
                    alarmSetup.TilbagemeldingAktiv = false;
                }

                UniLockDBResult result1 = SaveDomObject(alarmSetup, UniLockObjectType.KPunktDefaultDASSetup, out oid);

                // The OID now holds whatever SaveDomObject returned, including 0 on failure. The
                // row save and the error text below use this value.
                alarmSetup.OID = oid;

                success &= result1 == UniLockDBResult.OK;
                // Only an information line is traced here. The detailed error lines are written
                // further down, once both steps are done.
                if (!success)
                {
                    UTN.Tracer.TraceInformation("DataLayerManager::SaveAlarmSetup  Persist AlarmSetup");
                }

                if (controlPointOid != 0)
                {
                    result2 = SaveAlarmSetupForKPunkt(alarmSetup, controlPointOid);

                    success &= result2 == UniLockDBResult.OK;
                }

                // Result starts as Error and is switched to OK only here, so any path that skips
                // this line reports Error.
                if (success)
                {
                    result = UniLockDBResult.OK;
                }

                if (!success)
                {
                    string errorMsg;
                    // Each failed step gets its own trace line, with its OID written as eight hex
                    // digits.
                    if (result1 != UniLockDBResult.OK)
                    {
                        errorMsg = string.Format("{0} - SaveResultFromEdit_AlarmSetup->SaveDOMObject(...) : EditAlarmSetup.OID={1:x8} ", "Fejl under persistering af objekt", alarmSetup.OID);
                        UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  {0}", errorMsg);
                    }

                    if (result2 != UniLockDBResult.OK)
                    {
                        errorMsg = string.Format("{0} - SaveResultFromEdit_AlarmSetup->SaveAlarmSetupForKPunkt(...) : KPunktOID={1:x8}", "Fejl under persistering af objekt", controlPointOid);
                        UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  {0}", errorMsg);
                    }
                }
            }
            catch (TransactionAbortedException e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  TransactionAbortedException  {0}", e.Message);
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetup  Exception  {0}", e.Message);
            }

            return result;
        }

        #endregion

        #region DAS specific other methods
        /// <summary>
        /// Writes the KPunktDASSetup row for one KPunkt as an update-or-insert. It counts the
        /// existing rows for KPunkt_OID, runs an UPDATE when at least one exists and an INSERT
        /// otherwise. ValuelistFromType builds either the SET clause or the column and value list
        /// from the setup. An OID of 0 is rejected with Error. The scalar call's own result is not
        /// checked, so a null or non-int count fails at the cast and is reported as Error by the
        /// catch.
        /// </summary>
        UniLockDBResult SaveAlarmSetupForKPunkt(dbAlarmSetup alarmSetup, long kpunktOID)
        {
            UniLockDBResult Result;

            string LoggedOnPerson = String.Format("(SaveAlarmSetupForKPunkt - OID: {0}", kpunktOID);

            try
            {
                if (kpunktOID == 0)
                {
                    UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetupForKPunkt  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                object result;
                string CmdText = String.Format("SELECT COUNT(*) FROM {0} WHERE KPunkt_OID={1}", UTD.TableNameFromType(UniLockObjectType.KPunktDASSetup), kpunktOID);

                ExecuteScalar(out result, DatabaseType.Mssql, CmdText);

                // COUNT(*) comes back boxed as an int, so it is unboxed directly. With a count of
                // 1 or more, every row with that KPunkt_OID is updated.
                if ((int)result > 0)
                {
                    CmdText = String.Format("UPDATE {0} SET {1} WHERE {2}={3}",
                                                UTD.TableNameFromType(UniLockObjectType.KPunktDASSetup),
                                                ValuelistFromType(UniLockObjectType.KPunktDASSetup, alarmSetup, ULV.Update),
                                                "KPunkt_OID",
                                                kpunktOID);
                }
                else
                {
                    // The foreign key is set on the object only on the insert path, so that the
                    // INSERT value list carries the KPunkt link.
                    alarmSetup.KPunkt_OID = kpunktOID;

                    CmdText = String.Format("INSERT INTO {0} {1}",
                                                UTD.TableNameFromType(UniLockObjectType.KPunktDASSetup),
                                                ValuelistFromType(UniLockObjectType.KPunktDASSetup, alarmSetup, ULV.Insert));
                }

                int recordsAffected;
                Result = ExecuteNonQuery(out recordsAffected, DatabaseType.Mssql, CmdText, LoggedOnPerson);
            }
            catch (Exception e)
            {
                Result = UniLockDBResult.Error;
                Result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::SaveAlarmSetupForKPunkt  Exception  {0}", e.Message);
            }

            return Result;
        }

        /// <summary>
        /// Counts joined rows in which a Person has a NoegleTildeling for the given KPunkt and a
        /// BrugerProfil with Aktiv = 'True' as key owner. COUNT counts join rows, not distinct
        /// persons, so a person with two matching profiles or two grants for the KPunkt is counted
        /// twice. An OID of 0 returns Error.
        /// </summary>
        public UniLockDBResult GetPersonsWithActiveKeyAndAccessToControlpoint(long controlPointOid, out int personsWithAccess)
        {
            UniLockDBResult Result = UniLockDBResult.OK;
            personsWithAccess = 0;
            try
            {
                if(controlPointOid == 0)
                {
                    UTN.Tracer.TraceError("DataLayerManager::GetPersonsWithActiveKeyAndAccessToControlpoint  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                string CmdText = $"SELECT Count({UTD.TableNameFromType(UniLockObjectType.Person)}.OID) " +
                                 $"FROM {UTD.TableNameFromType(UniLockObjectType.Person)} " +
                                 $"INNER JOIN {UTD.TableNameFromType(UniLockObjectType.NoegleTildeling)} " +
                                 $"ON {UTD.TableNameFromType(UniLockObjectType.Person)}.OID = {UTD.TableNameFromType(UniLockObjectType.NoegleTildeling)}.Person_OID " +
                                 $"INNER JOIN {UTD.TableNameFromType(UniLockObjectType.BrugerProfil)} " +
                                 $"ON {UTD.TableNameFromType(UniLockObjectType.Person)}.OID = {UTD.TableNameFromType(UniLockObjectType.BrugerProfil)}.NoegleEjer_OID " +
                                 $"WHERE {UTD.TableNameFromType(UniLockObjectType.NoegleTildeling)}.KPunkt_OID = {controlPointOid} AND {UTD.TableNameFromType(UniLockObjectType.BrugerProfil)}.Aktiv = 'True'";

                object Result1;
                ExecuteScalar(out Result1, DatabaseType.Mssql, CmdText);
                // The scalar call's result code is ignored. If the value is not an int, the count
                // stays 0 while the method still returns OK.
                if (Result1 is int)
                {
                    personsWithAccess = (int)Result1;
                }
            }
            catch (Exception e)
            {
                Result = UniLockDBResult.Error;
                Result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::GetPersonsWithActiveKeyAndAccessToControlpoint  Exception  {0}", e.Message);
            }

            return Result;
        }

        public UniLockDBResult LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons, ref List<PersonAccess> personAccess, ref List<KeyAccess> keyAccess)
        {
            numberOfPersons = 0;
            return UniLockDBResult.OK;
        }
        #endregion

        #region DAS data methodes
        /// <summary>
        /// Does not query the access list itself. It annotates the entries the caller already
        /// placed in personsAccessInfo and returns their count. When limitOnPersons is set and
        /// there are more than 500 entries, the caller's list reference is set to null and OK is
        /// returned without annotation. Otherwise it loads all NoegleEjerGyldighed rows, then the
        /// owners of active BrugerProfil rows, then the timetable names. From these it sets
        /// Timetable_Name, KeyActive and KeyValid on each entry. controlPointOid is only checked
        /// for zero and used in the log label. A null list throws at Count, which the outer catch
        /// reports as Error.
        /// </summary>
        public UniLockDBResult FindPersonsAccessInfoForKPunkt(long controlPointOid, bool limitOnPersons, out int personsAccessInfoCount, ref List<dbPersonsAccessInfo> personsAccessInfo)
        {
            UniLockDBResult Result;

            string LoggedOnPerson = String.Format("(FindPersonsAccessInfoForKPunkt - OID: {0}", controlPointOid);

            DbDataReader Reader = null;
            
            Dictionary<long, List<dbGyldighedsPeriode>>  validityDictionary = new Dictionary<long, List<dbGyldighedsPeriode>>();

            personsAccessInfoCount = 0;

            try
            {
                if(controlPointOid == 0)
                {
                    UTN.Tracer.TraceError("DataLayerManager::FindPersonsAccessInfoForKPunkt  {0}  KpunktOID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                // The count is taken before the limit check, so the caller still learns the size
                // when the list is dropped.
                personsAccessInfoCount = personsAccessInfo.Count;

                if (limitOnPersons && personsAccessInfoCount > 500)
                {
                    personsAccessInfo = null;
                    return UniLockDBResult.OK;
                }


                // Reads the whole validity table at once instead of once per person. Column 0 is
                // the person OID, and columns 1 and 2 are the from and to times.
                string QueryText = "SELECT * FROM " + UTD.TableNameFromType(UniLockObjectType.NoegleEjerGyldighed);

                try
                {
                    Result = ExecuteReader(out Reader, DatabaseType.Mssql, QueryText, LoggedOnPerson);

                    if (Result == UniLockDBResult.OK)
                    {
                        while (Reader.Read())
                        {
                            uint personOid = (uint)Reader.GetInt32(0);
                            // Periods are grouped by person. For example, two rows for person 7
                            // end up as a single list of two dbGyldighedsPeriode entries under key
                            // 7.
                            List<dbGyldighedsPeriode> validityInfo = validityDictionary.ContainsKey(personOid) ? validityDictionary[personOid] : new List<dbGyldighedsPeriode>();

                            dbGyldighedsPeriode row = new dbGyldighedsPeriode()
                            {
                                FromDateTime = Reader.GetSafeSQLDateTime(1),
                                ToDateTime = Reader.GetSafeSQLDateTime(2, true)
                            };

                            validityInfo.Add(row);
                            validityDictionary[personOid] = validityInfo;
                        }
                    }
                }
                finally
                {
                    CloseReader(Reader);
                }


                // Holds the owner OID of every active BrugerProfil, so each entry's KeyActive
                // becomes a single set lookup.
                HashSet<long> personsWithValidActiveKey = new HashSet<long>();

                QueryText = "SELECT NoegleEjer_OID FROM " + UTD.TableNameFromType(UniLockObjectType.BrugerProfil) + " WHERE Aktiv='true'";

                try
                {
                    Result = ExecuteReader(out Reader, DatabaseType.Mssql, QueryText, LoggedOnPerson);

                    if (Result == UniLockDBResult.OK)
                    {
                        while (Reader.Read())
                        {
                            uint personOid = (uint)Reader.GetInt32(0);
                            personsWithValidActiveKey.Add(personOid);
                        }
                    }
                }
                finally
                {
                    CloseReader(Reader);
                }

                // Result now reflects only the second query, so a failed validity query still lets
                // annotation run with an empty validity dictionary.
                if (Result == UniLockDBResult.OK)
                {

                    dbOIDDictionary items;

                    m_TimetableRepository.GetOidDictionary(out items);

                    foreach (var accessInfo in personsAccessInfo)
                    {
                        // TryGetValue writes straight into the entry's Timetable_Name field. On a
                        // miss it writes the default value, which the next line replaces with a
                        // fixed placeholder name.
                        if (!items.Elements.TryGetValue(accessInfo.Timetable_OID, out accessInfo.Timetable_Name))
                        {
                            accessInfo.Timetable_Name = "<Ukendt tidstabel>";
                        }

                        accessInfo.KeyActive = personsWithValidActiveKey.Contains(accessInfo.Person_OID);

                        List<dbGyldighedsPeriode> validityInfo;

                        // A person with no validity rows gets null here, and that null is passed
                        // on to CheckValid together with the entry's ValidityControl.
                        validityDictionary.TryGetValue(accessInfo.Person_OID, out validityInfo);

                        accessInfo.KeyValid = ValidityPeriodCalculator.CheckValid(accessInfo.ValidityControl, validityInfo);
                    }
                }
            }
            catch (Exception e)
            {
                Result = UniLockDBResult.Error;
                Result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::FindPersonsAccessInfoForKPunkt  Exception  {0}", e.Message);
            }

            return Result;
        }
        #endregion

        #region DAS methods

        /// <summary>
        /// Loads the complete controlpoint through the Controlpoint manipulator, overwrites its
        /// LS10 software number, version, revision and PalVersion, and saves every loaded part back
        /// under a session for the system operator and the built-in operator group. When the load
        /// fails nothing is saved and the load result is returned.
        /// </summary>
        public UniLockDBResult SaveControlPointVersionInfo(long oid, UInt16 softwareNumber, byte version, DateTime revision, byte palVersion)
        {
            UniLockDBResult result;

            try
            {
                IControlpointManipulator crud = ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Controlpoint;

                dbKPunkt kPunkt;
                dbLogOpsaetning logOpsaetning;
                Dictionary<UInt16, long> binifier;
                Dictionary<UInt16, long> binifierro;
                dbAlarmSetup alarmSetup;
                List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetups;

                result = crud.Load(out kPunkt, out logOpsaetning, out binifier, out binifierro, out alarmSetup, out forcedSecurityLevelSetups, oid);
                
                if (result == UniLockDBResult.OK)
                {
                    kPunkt.LS10SoftwareNr = softwareNumber;
                    kPunkt.LS10Version = version;
                    kPunkt.LS10Revision = revision;
                    kPunkt.LS10PalVersion = palVersion;

                    //  Bit 7 is set then Pal Prog. 2^24 Users
                    if ((palVersion & 0x80) != 0)
                    {
                        kPunkt.AntalNoeglerReserveret = 65000;
                    }

                    result = crud.Save(kPunkt, logOpsaetning, binifier, binifierro, alarmSetup, forcedSecurityLevelSetups,
                        new dbSessionInfo(Common.CommonClassLib.Operators.SystemOperator.Instance, Common.CommonClassLib.Operators.BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULServer));
                }
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                UTN.Tracer.TraceError("DataLayerManager::SaveKPunktVersionInfo  Exception  {0}", e.Message);
            }

            return result;
        }

        /// <summary>
        /// Finds a KPunkt's OID from its IDNummer, using the first matching row. A null
        /// controlPoint or an IDNummer of 0 returns Error before any query runs. When no row
        /// matches, the result stays OK with OID 0, unless the fallback below supplies the object's
        /// own OID.
        /// </summary>
        public UniLockDBResult FindKPunktFromLID(dbKPunkt controlPoint, out long controlPointOid)
        {
            UniLockDBResult result;

            controlPointOid = 0;

            DbDataReader reader = null;

            try
            {
                if (controlPoint == null || controlPoint.IDNummer == 0)
                {
                    UTN.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  {0}  LID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                string loggedOnPerson = String.Format("(FindKPunktFromLID - LID: {0}", controlPoint.IDNummer);

                string queryText = String.Format("SELECT OID FROM {0} WHERE IDNummer={1}",
                                                   UTD.TableNameFromType(UniLockObjectType.KPunkt),
                                                   controlPoint.IDNummer);

                try
                {
                    result = ExecuteReader(out reader, DatabaseType.Mssql, queryText, loggedOnPerson);

                    if (result == UniLockDBResult.OK && reader.Read())
                    {
                        // The Int32 column is read through uint before being widened to the long
                        // out value.
                        controlPointOid = (uint)reader.GetInt32(0);
                    }
                }
                catch (Exception e)
                {
                    result = UniLockDBResult.Error;
                    result.Exception = e;
                    UTN.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  Exception  {0}", e.Message);
                }
                finally
                {
                    CloseReader(reader);

                    // if kpOid not found and controlpoint has OID then use that OID (used when upgrading live system)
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
                UTN.Tracer.TraceError("DataLayerManager::FindKPunktFromLID  Exception  {0}", e.Message);
            }

            return result;
        }
        #endregion
    }
}
